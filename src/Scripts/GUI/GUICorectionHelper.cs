/*
 * Once at start, moves each listed RectTransform horizontally onto its anchors by setting the x of
 * its anchored position to zero while keeping y.
 */
using UnityEngine;
using System.Collections.Generic;
using Elementy;
using UnityEngine.UI;

namespace GameGUI
{
    public class GUICorectionHelper : MonoBehaviour
	{
        public List<RectTransform> PozycjeSlaiderow = new List<RectTransform>();

        void PaskiSlaiderow()
        {
            for (int i = 0; i < PozycjeSlaiderow.Count; i++)
            {
                // Vector2 is a struct, so the position is copied, edited, then assigned back.
                Vector2 v = PozycjeSlaiderow[i].anchoredPosition;
                v.x = 0f;
                PozycjeSlaiderow[i].anchoredPosition = v;
            }
        }
	// Use this for initialization
	void Start () 
	{
        PaskiSlaiderow();
	}
	



    void Update()
    {

    }
    } // public class GUICorectionHelper : MonoBehaviour

}
