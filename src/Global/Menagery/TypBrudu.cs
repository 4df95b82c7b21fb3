using System;
using UnityEngine;

namespace Specjalne
{
	/// <summary>
	/// Brud (krew) zostawiany przez potwora/bosa przy trafieniu albo smierci: szansa, zestaw (BloodMenager.ZestawyBrudu),
	/// spawner (BloodMenager.BrudSpawners), warstwa sortowania i skala wzgledem wielkosci potwora
	/// </summary>
	[Serializable]
	public class TypBrudu
	{
		public float SzansaNaSpawnBrudu = 100f; // procent
		public int ZestawBrudu = 0;
		public int TypBrudSpawnera = 0;
		public ESortingLayer WarstwaBrudu = ESortingLayer.Krew;
		[Tooltip("TRUE - brud znika po czasie")]
		public bool NiszPoczasie = false;
		[Tooltip("Skala brudu na jednostke szerokosci potwora")]
		public float Skala = 1f;

		//Skala brudu dla potwora o podanej szerokosci
		public float CalculateScale(float _Szerokosc)
		{
			return _Szerokosc * Skala;
		}
	}
}
