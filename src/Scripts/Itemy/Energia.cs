/*
 * Adds energy to the player's profile as soon as the object starts, then removes the object
 * through the pool manager without pooling. The gain is either the flat Wartosc or a share of the
 * energy maximum, and both paths cap the result at that maximum. The gained amount is shown as an
 * on-screen text cue when Komunikat is set.
 */
using UnityEngine;


using LevelGui;

namespace Itemy
{
	public class Energia : MonoBehaviour
	{
		public int Wartosc;																//! wartosc ile doda many
		public bool WartoscProcentowa;													//! czy wartosc procentowa
		
		/* komunikat wyswietlany na ekranie jak player to zdobedzie */
		public KomunikatGUI Komunikat;
		
		//! WAyswietla komunikat na ekranie
		private void WyswietlKomunikat(int wartosc)
		{
			if (Komunikat != null) {
				LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString(Komunikat.Komunikat) + " +" + wartosc.ToString(), Komunikat.TextCueID, this.transform.position, Komunikat.Kolor);
			}
		}
		
		//! Dodaje mane bez zwracania uwagi na procenty
		private void ZwiekszEnergieNormalnie()
		{
			int akt = PlayerProfile.Instance.StatystykiGracza.IloscEnergi;
			akt += Wartosc;
			
			// Clamps to the maximum energy, which is a float truncated to int before the
			// comparison.
			if (akt > (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Energia.FixedWartosc) {
				akt = (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Energia.FixedWartosc;
			}
			
			PlayerProfile.Instance.StatystykiGracza.IloscEnergi = akt;
			
			// Shows the configured Wartosc, not the amount actually added after the cap; e.g.
			// energy 90 of max 100 plus Wartosc 20 stores 100 but displays +20.
			WyswietlKomunikat(Wartosc);
		}
		
		private void ZwiekszEnergieProcentowo()
		{
			float cmax = PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Energia.FixedWartosc;
			// The amount GameHelper derives from the maximum and Wartosc is truncated to int, so
			// any fraction is lost before adding and displaying.
			int wzas = (int)GameHelper.WartoscProcentowaZLiczby(cmax, Wartosc);
			
			int aktwzas = PlayerProfile.Instance.StatystykiGracza.IloscEnergi;
			aktwzas += wzas;
			if (aktwzas > (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Energia.FixedWartosc) {
				aktwzas = (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Energia.FixedWartosc;
			}
			
			PlayerProfile.Instance.StatystykiGracza.IloscEnergi = aktwzas;
			WyswietlKomunikat(wzas);
		}
		
		//! Use this for initialization
		private void Start ()
		{
			if (!WartoscProcentowa) {
				ZwiekszEnergieNormalnie();
			}
			else {
				ZwiekszEnergieProcentowo();
			}
			
			// Runs right after the single grant, so the pickup has no effect beyond this one Start
			// call.
			ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
		}
	}
}
