/*
 * Fills a statistics window with four sections of localized labels and values read from
 * achievement counters, and moves its scroll bar back to the top after each enable. The Instance
 * property finds an existing component in the scene, or else instantiates the
 * "Globalne/GUI_Statystyki" prefab from Resources and takes this component from the object
 * referenced by its GUI_CanvasObject. OnEnable rebuilds every section once, so the numbers are a
 * snapshot taken when the window opens, not a live view. Each section builds two strings, labels
 * and values, so that line N of one sits beside line N of the other. The back handler hides the
 * window and shows the menu.
 */
using UnityEngine;

namespace LevelGui
{
	public class LevelGUIOknoStatAchiecements : MonoBehaviour
	{
		/// <summary>
		/// Cached singleton; it stays null until Instance is first read.
		/// </summary>
		static private LevelGUIOknoStatAchiecements ObiectInstance;

		public UnityEngine.UI.Scrollbar PasekPrzewijania;

		public LevelGUIOknoStatystykCue Czasy;
		public LevelGUIOknoStatystykCue Inne;
		public LevelGUIOknoStatystykCue Smierci;
		public LevelGUIOknoStatystykCue Bestie;

		public GameObject Menu;
		public GameObject MainObject;

		/// <summary>
		/// Set in OnEnable and cleared by the next Update, so the scroll bar is written on the
		/// first frame after enabling rather than inside OnEnable itself.
		/// </summary>
		bool ZresetujPasek;

		static public LevelGUIOknoStatAchiecements Instance
		{
			get
			{
				// Unity's overloaded == also reports a destroyed object as null, so a destroyed
				// instance is looked up or created again.
				if(LevelGUIOknoStatAchiecements.ObiectInstance == null)
				{
					LevelGUIOknoStatAchiecements.ObiectInstance = FindObjectOfType<LevelGUIOknoStatAchiecements>();

					if(LevelGUIOknoStatAchiecements.ObiectInstance == null)
					{
						GameObject Ob = Resources.Load<GameObject>("Globalne/GUI_Statystyki");

						// The spawned root must carry a GUI_CanvasObject whose Obiekt holds this
						// component. If the root has no GUI_CanvasObject, GetComponent returns
						// null and reading Obiekt throws a NullReferenceException.
						LevelGUIOknoStatAchiecements.ObiectInstance = ObjectPoolManager.CreatePooled(Ob, Vector3.zero, Quaternion.identity, EPoolOptions.DontUsePool).GetComponent<GUI_CanvasObject>().Obiekt.GetComponent<LevelGUIOknoStatAchiecements>();
						Ob.transform.name = "GUI_Statystyki";
					}
				}

				return LevelGUIOknoStatAchiecements.ObiectInstance;
			}
		}

		/// <summary>
		/// Cg floors the achievement's float counter to an int, for example 125.9 becomes 125. A
		/// missing achievement is reported through GameDebug.ThrowException, and the method returns
		/// 0 if that call returns.
		/// </summary>
		private int Cg(string _Ach)
		{
			GameAchievement Result = AchievementsSystem.Instance.GetAchievement(_Ach);

			if(Result != null)
			{
				return Mathf.FloorToInt(Result.LicznikFloat);
			}
			else
			{
				GameDebug.ThrowException("LevelGUIOknoStatAchievements: Achievement null: "  + _Ach);
				return 0;
			}
		}

		/// <summary>
		/// Av returns the achievement's integer BierzacaWartosc unchanged and handles a missing
		/// achievement the same way as Cg.
		/// </summary>
		private int Av(string _Ach)
		{
			GameAchievement Result = AchievementsSystem.Instance.GetAchievement(_Ach);

			if(Result != null)
			{
				return Result.BierzacaWartosc;
			}
			else
			{
				GameDebug.ThrowException("LevelGUIOknoStatAchievements: Achievement null: "  + _Ach);
				return 0;
			}
		}

		/// <summary>
		/// Gt looks up a localization key and returns the text for the current language.
		/// </summary>
		private string Gt(string _t)
		{
			return LangMenager.Instance.GetLangString(_t);
		}

		/// <summary>
		/// SetActive that ignores a null reference, so an unassigned inspector field is skipped
		/// rather than throwing.
		/// </summary>
		private void AktywujSekcje(GameObject _Ob, bool _Parametr)
		{
			if(_Ob == null)
			{
				return;
			}
			else
			{
				_Ob.SetActive(_Parametr);
			}
		}

		private void CzasyGry()
		{
			string Opis = string.Empty;
			string Wartosci = string.Empty;

			int Czas_Las = Cg("czas_las");
			int Czas_Podziemia = Cg("czas_podziemia");
			int Czas_Bagna = Cg("czas_bagna");
			int Czas_Pustkowia = Cg("czas_pustkowia");
			int Czas_Cmentarz = Cg("czas_cmentarz");
			// The total adds only the five area times, for example 100+200+0+50+25 = 375, which is
			// passed to GameHelper.GetTime. The per-character times below are not part of it.
			int Calkowity_Czas = Czas_Las + Czas_Podziemia + Czas_Bagna + Czas_Pustkowia + Czas_Cmentarz;

			int Czas_Czarodzej = Cg("czas_postac_czarls");
			int Czas_Ogniomistrz = Cg("czas_postac_ogniomistrz");
			int Czas_Dziadek = Cg("czas_postac_dziadek");
			int Czas_Szkielet = Cg("czas_postac_szkielet");
			int Czas_Golem = Cg("czas_postac_golem");

			// The double newlines after the total and after the area block must match the ones in
			// Wartosci at 120 and 125, or labels and values fall out of line.
			Opis += Gt("g_sta_calkowity_czas") + "\n\n";
			Opis += Gt("g_sta_czas_las") + "\n";
			Opis += Gt("g_sta_czas_podziemia") + "\n";
			Opis += Gt("g_sta_czas_bagna") + "\n";
			Opis += Gt("g_sta_czas_pustkowia") + "\n";
			Opis += Gt("g_sta_czas_cmentarz") + "\n\n";
			Opis += Gt("g_sta_czasy_gry_czarls") + "\n";
			Opis += Gt("g_sta_czasy_gry_ogniomistrz") + "\n";
			Opis += Gt("g_sta_czasy_gry_dziadek") + "\n";
			Opis += Gt("g_sta_czasy_gry_szkielet") + "\n";
			Opis += Gt("g_sta_czasy_gry_golem");

			Wartosci += GameHelper.GetTime(Calkowity_Czas) + "\n\n";
			Wartosci += GameHelper.GetTime(Czas_Las) + "\n";
			Wartosci += GameHelper.GetTime(Czas_Podziemia) + "\n";
			Wartosci += GameHelper.GetTime(Czas_Bagna) + "\n";
			Wartosci += GameHelper.GetTime(Czas_Pustkowia) + "\n";
			Wartosci += GameHelper.GetTime(Czas_Cmentarz) + "\n\n";
			Wartosci += GameHelper.GetTime(Czas_Czarodzej) + "\n";
			Wartosci += GameHelper.GetTime(Czas_Ogniomistrz) + "\n";
			Wartosci += GameHelper.GetTime(Czas_Dziadek) + "\n";
			Wartosci += GameHelper.GetTime(Czas_Szkielet) + "\n";
			Wartosci += GameHelper.GetTime(Czas_Golem);

			// Czasy and its two Text fields have no null check, so they must be assigned.
			Czasy.Opis.text = Opis;
			Czasy.Wartosci.text = Wartosci;
		}

		private void TextyPostaci()
		{
			string Opis = string.Empty;
			string Wartosci = string.Empty;

			int Smierc_Czarodziej = Av("gracz_czars_smierc");
			int Smierc_Ogniomistrz = Av("gracz_ogniomistrz_smierc");
			int Smierc_Dziadek = Av("gracz_gandalf_smierc");
			int Smierc_Szkielet = Av("gracz_szkielet_smierc");
			int Smierc_Golem = Av("gracz_golem_smierc");
			// This total sums the five per-character death counters. The per-area counters that
			// follow are listed but not added in.
			int Smierc_Razem = Smierc_Czarodziej + Smierc_Ogniomistrz + Smierc_Dziadek + Smierc_Szkielet + Smierc_Golem;

			int Smierc_Las = Av("licznik_las_smierc");
			int Smierc_Dungeon = Av("licznik_podziemia_smierc");
			int Smierc_Bagna = Av("licznik_bagna_smierc");
			int Smierc_Pustkowia = Av("licznik_pustkowia_smierc");
			int Smierc_Cmentarz = Av("licznik_cmentarz_smierc");

			// Row order is total, blank line, five characters, blank line, five areas. It mirrors
			// Wartosci line for line.
			Opis += Gt("g_sta_smierc_ilosc") + "\n\n";
			Opis += Gt("g_sta_smierc_czarls") + "\n";
			Opis += Gt("g_sta_smierc_ognimistrz") + "\n";
			Opis += Gt("g_sta_smierc_dziedek") + "\n";
			Opis += Gt("g_sta_smierc_szkielet") + "\n";
			Opis += Gt("g_sta_smierc_golem") + "\n\n";
			Opis += Gt("g_sta_smierc_las") + "\n";
			Opis += Gt("g_sta_smierc_podziemia") + "\n";
			Opis += Gt("g_sta_smierc_bagna") + "\n";
			Opis += Gt("g_sta_smierc_pustkowia") + "\n";
			Opis += Gt("g_sta_smierc_cmentarz");

			Wartosci += Smierc_Razem.ToString() + "\n\n";
			Wartosci += Smierc_Czarodziej.ToString() + "\n";
			Wartosci += Smierc_Ogniomistrz.ToString() + "\n";
			Wartosci += Smierc_Dziadek.ToString() + "\n";
			Wartosci += Smierc_Szkielet.ToString() + "\n";
			Wartosci += Smierc_Golem.ToString() + "\n\n";
			Wartosci += Smierc_Las.ToString() + "\n";
			Wartosci += Smierc_Dungeon.ToString() + "\n";
			Wartosci += Smierc_Bagna.ToString() + "\n";
			Wartosci += Smierc_Pustkowia.ToString() + "\n";
			Wartosci += Smierc_Cmentarz.ToString();

			Smierci.Opis.text = Opis;
			Smierci.Wartosci.text = Wartosci;
		}

		private void TextyBesti()
		{
			string Opis = string.Empty;
			string Wartosci = string.Empty;

			int Zab_Potwory = Av("licznik_zabicie_potwora");
			int Zab_MiniBosy = Av("licznik_zabicia_mini_bosa");
			int Zab_Bosy = Av("licznik_zabicia_bosa");

			// Three kill totals, a blank line, then nine boss rows. Each boss label is paired by
			// position with the Av call in the same place at 207 to 215.
			Opis += Gt("g_sta_best_kil_mon") + "\n";
			Opis += Gt("g_sta_best_kil_mini_bosowie") + "\n";
			Opis += Gt("g_sta_best_kil_bosowie") + "\n\n";
			Opis += Gt("g_sta_best_boss_evil_tree") + "\n";
			Opis += Gt("g_sta_best_boss_mud_monster") + "\n";
			Opis += Gt("g_sta_best_boss_goblin_sapper") + "\n";
			Opis += Gt("g_sta_best_boss_rognar") + "\n";
			Opis += Gt("g_sta_best_boss_swamp_thing") + "\n";
			Opis += Gt("g_sta_best_boss_shaman") + "\n";
			Opis += Gt("g_sta_best_boss_flameclaw") + "\n";
			Opis += Gt("g_sta_best_boss_wind_titan") + "\n";
			Opis += Gt("g_sta_best_boss_razenroth");

			Wartosci += Zab_Potwory.ToString() + "\n";
			Wartosci += Zab_MiniBosy.ToString() + "\n";
			Wartosci += Zab_Bosy.ToString() + "\n\n";
			// The boss counters are read inline rather than stored first, so each row's key
			// appears only here.
			Wartosci += Av("bos_drzewiec_smierc").ToString() + "\n";
			Wartosci += Av("bos_toxyczny_smierc").ToString() + "\n";
			Wartosci += Av("bos_wybuchacz_smierc").ToString() + "\n";
			Wartosci += Av("bos_kemienny_golem_smierc").ToString() + "\n";
			Wartosci += Av("bos_bombel_man_smierc").ToString() + "\n";
			Wartosci += Av("bos_jajko_smierc").ToString() + "\n";
			Wartosci += Av("bos_armagedon_smierc").ToString() + "\n";
			Wartosci += Av("bos_wiatrak_smierc").ToString() + "\n";
			// The last value is appended as an int through string concatenation, which gives the
			// same text as ToString.
			Wartosci += Av("bos_razenroth_smierc");

			Bestie.Opis.text = Opis;
			Bestie.Wartosci.text = Wartosci;
		}

		private void TextyInne()
		{
			string Opis = string.Empty;
			string Wartosci = string.Empty;

			// Five rows. Each value line, including the last, ends in a newline, just as each
			// label line does.
			Opis += Gt("g_sta_inne_zloto") + "\n";
			Opis += Gt("g_sta_inne_krysztaly") + "\n";
			Opis += Gt("g_sta_inne_mikstury") + "\n";
			Opis += Gt("g_sta_inne_questy") + "\n";
			Opis += Gt("g_sta_inne_sklep") + "\n";

			Wartosci += Av("licznik_zdobyte_zloto").ToString() + "\n";
			Wartosci += Av("licznik_zdobyta_boss_waluta").ToString() + "\n";
			Wartosci += Av("licznik_uzycia_mikstur").ToString() + "\n";
			Wartosci += Av("licznik_ukonczonych_questow").ToString() + "\n";
			Wartosci += Av("licznik_kupionych_przedmiotow").ToString() + "\n";

			Inne.Opis.text = Opis;
			Inne.Wartosci.text = Wartosci;
		}

		private void UpdateTexts()
		{
			// Each method writes only its own section's two Text fields, so the call order does
			// not change the output.
			CzasyGry();
			TextyPostaci();
			TextyBesti();
			TextyInne();
		}

		void OnEnable()
		{
			// Runs on every enable, so reopening the window shows values read at that moment.
			UpdateTexts();

			ZresetujPasek = true;
		}

		// Use this for initialization
		void Start ()
		{

		}
		
		// Update is called once per frame
		void Update ()
		{
			// Resets the scroll bar to 1, the top, once per enable, then clears the flag.
			if(ZresetujPasek == true)
			{
				PasekPrzewijania.value = 1.0f;
				ZresetujPasek = false;
			}
		}

		public void Event_OnOptionBackClick()
		{
			// Hides this window and shows the menu, then plays the close sound. Unassigned
			// references are skipped.
			AktywujSekcje(this.MainObject,false);
			AktywujSekcje(this.Menu,true);
			GameSounds.PlayGlobalSound2D("gui_okno_close");
		}
	}
}
