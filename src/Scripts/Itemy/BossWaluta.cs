using UnityEngine;
using System;
using LevelGui;

namespace Itemy
{
	public class BossWaluta : MonoBehaviour
	{
		public bool GenerujLosowaWartosc;													//! czy generowac wartosc losowy przedzial x, y to eleent wektora
		public int IloscWaluty = 1;															//! Ilosc waluty generowana w wypadku niegenerowania wartosci na wartosc  losowa
		public Vector2 Wartosc = Vector2.zero;												//! Przedzial wartosci losowany na losowa wartosc
		public KomunikatGUI Komunikat;														//! Komunikat pojawiajacy sie na ekranie a tym zloto
		
		
		//! WAyswietla komunikat na ekranie
		private void WyswietlKomunikat(int wartosc)
		{
			if (Komunikat != null) {
				LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString(Komunikat.Komunikat) + " +" + wartosc.ToString(), Komunikat.TextCueID, this.transform.position, Komunikat.Kolor);
			}
		}
		
		//! Use this for initialization
		private void Start () 
		{
			if (!GenerujLosowaWartosc) {
				PlayerProfile.Instance.StatystykiGracza.IloscWalutyBosa += IloscWaluty;
				AchievementsSystem.Instance.NauczAchievement("licznik_zdobyta_boss_waluta", IloscWaluty);
				WyswietlKomunikat(IloscWaluty);
			}
			else {
				int xm = (int)Wartosc.x;
				int ym = (int)Wartosc.y;
				
				int val = UnityEngine.Random.Range(xm , ym);
				PlayerProfile.Instance.StatystykiGracza.IloscWalutyBosa += val;
				AchievementsSystem.Instance.NauczAchievement("licznik_zdobyta_boss_waluta", val);
				WyswietlKomunikat(val);
			}
			
		    ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
		}
	}
}
