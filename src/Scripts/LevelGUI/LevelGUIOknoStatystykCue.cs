/*
 * Holds the pair of Text fields, labels column and values column, that the stat windows fill for
 * one section.
 */
using UnityEngine;

namespace LevelGui
{
	public class LevelGUIOknoStatystykCue : MonoBehaviour
	{
		public UnityEngine.UI.Text Opis;
		public UnityEngine.UI.Text Wartosci;

		// Use this for initialization
		void Start ()
		{

		}
	}
}
