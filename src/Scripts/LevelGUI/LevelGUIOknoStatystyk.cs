/*
 * Shows the player's stats in four sections. Labels are built once in Awake from localization
 * keys, and values are rebuilt every frame in Update from PlayerProfile's stats, so the window
 * tracks live changes while open. Each section's Text pair is written only when that section's
 * reference is assigned. The scroll bar is set to the top in OnEnable and again on the first
 * Update after it.
 */
using UnityEngine;

namespace LevelGui
{
	public class LevelGUIOknoStatystyk : MonoBehaviour
	{
		public LevelGUIOknoStatystykCue Podstawowe;
		public LevelGUIOknoStatystykCue Atak;
		public LevelGUIOknoStatystykCue Obrona;
		public LevelGUIOknoStatystykCue Dodatkowe;

		public UnityEngine.UI.Scrollbar Scroll;

		/// <summary>
		/// Starts true so the first Update also resets the scroll bar.
		/// </summary>
		bool ResetScroll = true;

		private string Gt(string _t)
		{
			return LangMenager.Instance.GetLangString(_t);
		}

		private void PodstawoweText()
		{
			string Tekst = string.Empty;

			Tekst += Gt("g_stats_level_hp") + "\n";
			Tekst += Gt("g_stats_level_mana") + "\n";
			Tekst += Gt("g_stats_level_szybkosc") + "\n";
			Tekst += Gt("g_stats_level_regeneracjaenergi") + "\n";
			Tekst += Gt("g_stats_level_mana_steal");

			if(Podstawowe != null)
			{
				Podstawowe.Opis.text = Tekst;
			}
		}

		private void PodstawoweWartosc()
		{
			PlayerStatistic SG = PlayerProfile.Instance.StatystykiGracza.StatystykiGracza;
			string Tekst = string.Empty;

			// The mana-steal row adds the passive stat to the equipped small spell's own
			// KradziezEnergi when its item object has a PlayerBoolt, for example 2 + 3 = 5. Each
			// step is null-checked, so an empty slot leaves only the passive value.
			float WampPasyw = SG.KradziezEnergi.FixedWartosc;

			if(PlayerControler.Instance.AktywneItemy.CzarMaly.Item != null)
			{
				GameObject OB = PlayerControler.Instance.AktywneItemy.CzarMaly.Item.Obiket_Itemu;

				if(OB != null)
				{
					PlayerBoolt SC = OB.GetComponent<PlayerBoolt>();

					if(SC != null)
					{
						WampPasyw += SC.KradziezEnergi;
					}
				}
			}

			// Values use default float ToString, with no rounding or fixed decimals.
			Tekst += SG.Zycie.FixedWartosc.ToString() + "\n";
			Tekst += SG.Energia.FixedWartosc.ToString() + "\n";
			Tekst += SG.Szybkosc.FixedWartosc.ToString() + "\n";
			Tekst += SG.RegeneracjaEnergi.FixedWartosc.ToString() + "\n";
			Tekst += WampPasyw.ToString();

			if(Podstawowe != null)
			{
				Podstawowe.Wartosci.text = Tekst;
			}
		}

		private void AtakText()
		{
			string Tekst = string.Empty;

			// Nine label rows. They pair by position with the nine value rows in AtakWartosc.
			Tekst += Gt("g_stats_level_obrazeniapociskmaly") + "\n";
			Tekst += Gt("g_stats_level_obrazeniapociskduzy") + "\n";
			Tekst += Gt("g_stats_level_dystans_pocisk_maly") + "\n";
			Tekst += Gt("g_stats_level_dystans_pocisk_duzy") + "\n";
			Tekst += Gt("g_stats_level_crit_chance") + "\n";
			Tekst += Gt("g_stats_level_crit") + "\n";
			Tekst += Gt("g_stats_level_koszt_pd") + "\n";
			Tekst += Gt("") + "\n";
			Tekst += Gt("g_stats_level_cd_ksiega");

			if(Atak != null)
			{
				Atak.Opis.text = Tekst;
			}
		}

		private void AtakWartosc()
		{
			PlayerStatistic SG = PlayerProfile.Instance.StatystykiGracza.StatystykiGracza;
			string Tekst = string.Empty;

			// Unit suffixes (%, m, s) go on the values. The labels carry none.
			Tekst += SG.ObrazeniaPociskMaly.FixedWartosc.ToString() + "%\n";
			Tekst += SG.ObrazeniaPociskDuzy.FixedWartosc.ToString() + "%\n";
			Tekst += SG.DystansPociskMaly.FixedWartosc.ToString() + "m\n";
			Tekst += SG.DystansPociskDuzy.FixedWartosc.ToString() + "m\n";
			Tekst += SG.SzansaNaKrytyczne.FixedWartosc.ToString() + "%\n";
			Tekst += SG.ObrazeniaKrytyczne.FixedWartosc.ToString() + "%\n";
			Tekst += SG.KosztEnergiPociskuzy.FixedWartosc.ToString() + "\n";
			Tekst += SG.ColdownPociskMaly.FixedWartosc.ToString() + "s\n";
			Tekst += SG.ColdownElementUzywalny.FixedWartosc.ToString() + "s";

			if(Atak != null)
			{
				Atak.Wartosci.text = Tekst;
			}
		}

		private void ObronaText()
		{
			string Tekst = string.Empty;

			Tekst += Gt("g_stats_level_szansanaunik") + "\n";
			Tekst += Gt("g_stats_level_armor") + "\n";
			Tekst += Gt("g_stats_level_redukcjaobrazen") + "\n";
			Tekst += Gt("g_stats_level_redukcjaobrazenobszarowych");

			if(Obrona != null)
			{
				Obrona.Opis.text = Tekst;
			}
		}

		private void ObronaWartosc()
		{
			PlayerStatistic SG = PlayerProfile.Instance.StatystykiGracza.StatystykiGracza;
			string Tekst = string.Empty;

			Tekst += SG.SzansaNaUnik.FixedWartosc.ToString() + "%\n";
			Tekst += SG.Pancerz.FixedWartosc.ToString() + "\n";
			Tekst += SG.RedukcjaObrazen.FixedWartosc.ToString() + "%\n";
			Tekst += SG.RedukcjaObrazenObszarowych.FixedWartosc.ToString() + "%";

			if(Obrona != null)
			{
				Obrona.Wartosci.text = Tekst;
			}
		}

		private void DodatkoweText()
		{
			string Tekst = string.Empty;

			Tekst += Gt("g_stats_level_szansa_naitemymagiczne") + "\n";
			Tekst += Gt("g_stats_level_szansanaitemzycia") + "\n";
			Tekst += Gt("g_stats_level_redukcjakosztukupna");

			if(Dodatkowe != null)
			{
				Dodatkowe.Opis.text = Tekst;
			}
		}

		private void DodatkoweWartosc()
		{
			PlayerStatistic SG = PlayerProfile.Instance.StatystykiGracza.StatystykiGracza;
			string Tekst = string.Empty;

			Tekst += SG.MagicFind.FixedWartosc.ToString() + "%\n";
			Tekst += SG.MagicFindItemuZycia.FixedWartosc.ToString() + "%\n";
			Tekst += SG.RedukcjaKosztuKupna.FixedWartosc.ToString() + "%";

			if(Dodatkowe != null)
			{
				Dodatkowe.Wartosci.text = Tekst;
			}
		}

		// Use this for initialization
		void Awake ()
		{
			// Awake runs once, so the labels are not rebuilt later and keep the language they were
			// built in.
			ResetScroll = true;

			PodstawoweText();
			AtakText();
			ObronaText();
			DodatkoweText();

		}

		void OnEnable()
		{
			// Scroll has no null check and must be assigned. It is set here and flagged so Update
			// sets it again one frame later.
			ResetScroll = true;
			Scroll.value = 1.0f;
		}
		
		// Update is called once per frame
		void Update ()
		{
			if(ResetScroll == true)
			{
				Scroll.value = 1.0f;
				ResetScroll = false;
			}

			// Rebuilds all value strings every frame while the window is active.
			PodstawoweWartosc();
			AtakWartosc();
			ObronaWartosc();
			DodatkoweWartosc();
		}
	}
}
