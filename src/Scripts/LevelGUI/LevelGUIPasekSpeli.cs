/*
 * Draws the in-game bar: HP, mana and XP sliders, icons for the equipped spells and items,
 * cooldown or missing-energy sliders, and the key labels for the potion and book actions. Start
 * caches the player stats, the controller and the active-item set, which every Update method then
 * reads. HP, mana and XP cache the last values shown and skip the UI writes when nothing has
 * changed. The icon methods show a white sprite for an active slot and a fully transparent one
 * with no sprite otherwise.
 */
using UnityEngine;

namespace LevelGui
{
	public class LevelGUIPasekSpeli : MonoBehaviour
	{
		public UnityEngine.UI.Slider SliderHP;
		public UnityEngine.UI.Slider SliderMana;
		public UnityEngine.UI.Slider SliderXP;

		public UnityEngine.UI.Text HpValue;
		public UnityEngine.UI.Text ManaValue;

		public UnityEngine.UI.Image MalyPociskImage;
		public UnityEngine.UI.Image DuzyPociskImage;
		public UnityEngine.UI.Image PotionImage;
		public UnityEngine.UI.Image KsiazkaImage;
		public UnityEngine.UI.Slider DuzyPociskSliderCD;
		public UnityEngine.UI.Slider KsiazkaSliderCD;

		ActivePlayerItems Itemy;

		CurrentPlayerStats StatyGracza;
		PlayerControler Gracz;

		/// <summary>
		/// The -1 values make the first update differ from any non-negative stat, so the bars are
		/// always drawn once.
		/// </summary>
		int Cur_hp = -1;
		int Max_hp = -1;

		int Cur_man = -1;
		int Max_man = -1;

		int Cur_xp = -1;

		public UnityEngine.UI.Image SkilPasywny;


		public UnityEngine.UI.Text ControlPotion;
		public UnityEngine.UI.Text ControlBook;

		KeyCode ControlPotion_Key;
		KeyCode ControlBook_Key;

		GameInputDescription ControlPotion_Desc;
		GameInputDescription ControlBook_Desc;

		public void UpdatePaskaZycia()
		{
			int Cur = PlayerProfile.Instance.StatystykiGracza.IloscZycia;
			int Max = (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Zycie.FixedWartosc;

			// Redraws only when the current or maximum value changes. The Max value comes from the
			// stat's FixedWartosc cast to int.
			if(this.Cur_hp == Cur && this.Max_hp == Max)
			{
				return;
			}

			this.Cur_hp = Cur;
			this.Max_hp = Max;

			this.SliderHP.maxValue = (float)Max;
			this.SliderHP.value = (float)Cur;
			this.HpValue.text = Cur.ToString() + "/" + Max.ToString();
		}

		public void UpdatePaskaMany()
		{
			int Cur = PlayerProfile.Instance.StatystykiGracza.IloscEnergi;
			int Max = (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Energia.FixedWartosc;

			if(this.Cur_man == Cur && this.Max_man == Max)
			{
				return;
			}

			this.Cur_man = Cur;
			this.Max_man = Max;

			this.SliderMana.maxValue = (float)Max;
			this.SliderMana.value = (float)Cur;
			this.ManaValue.text = Cur.ToString() + "/" + Max.ToString();		
		}

		public void UpdatePaskaXp()
		{
			int Cur = TalentsMenager.Instance.XP;

			// Only XP is compared, so a change in ExpNaPoziom alone is not shown until XP also
			// changes.
			if(Cur == this.Cur_xp)
			{
				return;
			}

			this.Cur_xp = Cur;

			this.SliderXP.maxValue = (float)TalentsMenager.Instance.ExpNaPoziom;
			this.SliderXP.value = (float)TalentsMenager.Instance.XP;
		}

		private void UpdateMalyPocisk()
		{
			if(this.Itemy.CzarMaly.JestAktywny() == true)
			{
				this.MalyPociskImage.sprite = this.Itemy.CzarMaly.Item.InterfaceIcon;
				this.MalyPociskImage.color = Color.white;
			}
			else
			{
				this.MalyPociskImage.sprite = null;
				this.MalyPociskImage.color = Color.white * 0;
			}
		}

		private void UpdateDuzyPocisk()
		{
			if(this.Itemy.CzarDuzy.JestAktywny() == true)
			{
				this.DuzyPociskImage.sprite = this.Itemy.CzarDuzy.Item.InterfaceIcon;

				// The icon turns red when current energy is below the big spell's cost.
				if(this.StatyGracza.IloscEnergi >= (int)this.StatyGracza.StatystykiGracza.KosztEnergiPociskuzy.FixedWartosc)
				{
					this.DuzyPociskImage.color = Color.white;
				}
				else
				{
					this.DuzyPociskImage.color = Color.red;
				}
			}
			else
			{
				this.DuzyPociskImage.sprite = null;
				this.DuzyPociskImage.color = Color.white * 0;
			}

			int Man = (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Energia.FixedWartosc;
			int ManaGracza = this.StatyGracza.IloscEnergi;
			int KosztPocisku = (int)this.StatyGracza.StatystykiGracza.KosztEnergiPociskuzy.FixedWartosc;

			// The slider shows the energy still missing. For example, a cost of 30 with 12 energy
			// gives max 30 and value 18. It is hidden once energy reaches the cost.
			if(ManaGracza >= KosztPocisku)
			{
				this.DuzyPociskSliderCD.gameObject.SetActive(false);
			}
			else
			{
				this.DuzyPociskSliderCD.gameObject.SetActive(true);

				this.DuzyPociskSliderCD.maxValue = (float)KosztPocisku;
				this.DuzyPociskSliderCD.value = (float)Mathf.Abs(KosztPocisku - ManaGracza);
			}
		}

		public void UpdateSkilUzywalny()
		{
			if(this.Itemy.ItemUzywalnyRaz.JestAktywny() == true)
			{
				this.PotionImage.sprite = this.Itemy.ItemUzywalnyRaz.Item.InterfaceIcon;
				this.PotionImage.color = Color.white;
			}
			else
			{
				this.PotionImage.sprite = null;
				this.PotionImage.color = Color.white * 0;
			}
		}

		public void UpdateSkilPasywnego()
		{
			if(this.Itemy.SkilPasywny.JestAktywny() == true)
			{
				this.SkilPasywny.sprite = this.Itemy.SkilPasywny.Item.InterfaceIcon;
				this.SkilPasywny.color = Color.white;
			}
			else
			{
				this.SkilPasywny.sprite = null;
				this.SkilPasywny.color = Color.white * 0;
			}
		}

		public void UpdateSkilCD()
		{
			if(this.Itemy.ItemUzywalnyCD.JestAktywny() == true)
			{
				// Red while MogeUzycKsziegi is false, white when the book can be used.
				if(Gracz.MogeUzycKsziegi == true)
				{
					this.KsiazkaImage.color = Color.white;
				}
				else
				{
					this.KsiazkaImage.color = Color.red;
				}

				this.KsiazkaImage.sprite = this.Itemy.ItemUzywalnyCD.Item.InterfaceIcon;

			}
			else
			{
				this.KsiazkaImage.sprite = null;
				this.KsiazkaImage.color = Color.white * 0;
			}

			// This slider follows MogeUzycKsziegi whether or not a book item is active. With
			// CasKsiegiCD 10 and CzasKsiegi 4 it shows 6 of 10.
			if(Gracz.MogeUzycKsziegi == true)
			{
				this.KsiazkaSliderCD.gameObject.SetActive(false);
			}
			else
			{
				this.KsiazkaSliderCD.gameObject.SetActive(true);
	
				this.KsiazkaSliderCD.maxValue = Gracz.CasKsiegiCD;
				this.KsiazkaSliderCD.value = Gracz.CasKsiegiCD - Gracz.CzasKsiegi;
			}
		}

		/// <summary>
		/// The first call fetches the "Drink" and "Book" input descriptions and stores their keys.
		/// Later calls rewrite the labels only when a stored key differs from the description's
		/// current PositiveButton.
		/// </summary>
		void UpdateSterowania(bool _First)
		{
			if(_First == true)
			{

				ControlPotion_Desc = GameInputMenager.GetInputDescription("Drink");
				ControlBook_Desc = GameInputMenager.GetInputDescription("Book");

				ControlPotion.text = GameInputDescription.GetDisplayString(ControlPotion_Desc.PositiveButton);
				ControlBook.text = GameInputDescription.GetDisplayString(ControlBook_Desc.PositiveButton);

				ControlPotion_Key = ControlPotion_Desc.PositiveButton;
				ControlBook_Key = ControlBook_Desc.PositiveButton;
			}
			else
			{
				if(ControlPotion_Key != ControlPotion_Desc.PositiveButton || ControlBook_Key != ControlBook_Desc.PositiveButton)
				{
					ControlPotion.text = GameInputDescription.GetDisplayString(ControlPotion_Desc.PositiveButton);
					ControlBook.text = GameInputDescription.GetDisplayString(ControlBook_Desc.PositiveButton);

					ControlPotion_Key = ControlPotion_Desc.PositiveButton;
					ControlBook_Key = ControlBook_Desc.PositiveButton;
				}
			}
		}

		// Use this for initialization
		void Start ()
		{
			// These cached references are used by every Update method, so Start must run before
			// them, which Unity guarantees.
			this.StatyGracza = PlayerProfile.Instance.StatystykiGracza;
			this.Gracz = PlayerControler.Instance;
			this.Itemy = PlayerControler.Instance.AktywneItemy;

			this.UpdateSterowania(true);
		}
		
		// Update is called once per frame
		void Update ()
		{
			this.UpdatePaskaZycia();
			this.UpdatePaskaMany();
			this.UpdateMalyPocisk();
			this.UpdateDuzyPocisk();
			this.UpdateSkilUzywalny();
			this.UpdateSkilCD();
			this.UpdatePaskaXp();
			this.UpdateSkilPasywnego();

			// Checks every frame whether the key bindings have changed.
			this.UpdateSterowania(false);
		}
	}
}
