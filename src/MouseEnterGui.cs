using UnityEngine;
using System.Collections.Generic;

namespace LevelGui
{
	// Wylapuje zdarzenia myszy nad danym slotem w przestrzeni Gui i pokazuje opis przedmiotu
	public class MouseEnterGui : MonoBehaviour
	{
		// Obecnie wyposazone przedmioty gracza
		private ActivePlayerItems ItemyGracza=null;
		// Rodzaj slotu, na jego podstawie wybierany jest przedmiot
		public ETypSlotu TypSlotuItemu;
		public int Index=0;
		// Zwraca przedmiot przypisany do slotu
		public GameItem ZnajdzItem()
		{
			switch(TypSlotuItemu)
			{
				case ETypSlotu.MalyPocisk:
				return ItemyGracza.CzarMaly.Item;
				case ETypSlotu.DuzyPocisk:
				return ItemyGracza.CzarDuzy.Item;
				case ETypSlotu.Mikstura:
				return ItemyGracza.ItemUzywalnyRaz.Item;
				case ETypSlotu.Ksiega:
				return ItemyGracza.ItemUzywalnyCD.Item;
				case ETypSlotu.Plecak:
				return SzykajPlecak();
				case ETypSlotu.Glowa:
				return ItemyGracza.Glowa.Item;
				case ETypSlotu.Nogi:
				return ItemyGracza.Buty.Item;
				case ETypSlotu.Peleryna:
				return ItemyGracza.Peleryna.Item;
				case ETypSlotu.Zbroja:
				return ItemyGracza.Zbroja.Item;
				case ETypSlotu.BuffGracza:
				return SzukajBufu();
				case ETypSlotu.Pety:
				return SzukajPety();
				case ETypSlotu.SkilPasywny:
				return ItemyGracza.SkilPasywny.Item;
			}
			return null;
		}
		
		// Zwraca peta gracza o indeksie slotu
		public GameItem SzukajPety()
		{
			if(Index<ItemyGracza.Pety.Count)
			{
				return ItemyGracza.Pety[Index].Item;
			}
			return null;
		}
		
		// Szuka w plecaku itemu o indeksie slotu
		public GameItem SzykajPlecak()
		{
			if(Index<ItemyGracza.Plecak.Count)
			{
				return ItemyGracza.Plecak[Index].Item;	
			}
			return null;
		}
		
		// Szuka wsrod bufow gracza buffa o indeksie slotu
		public GameItem SzukajBufu()
		{
			List<MixtureBar> Lista=LevelGUI.Instance.PasekBufow;
			if(Index<Lista.Count)
			{
				if(Lista[Index].Item!=null)return Lista[Index].Item;
				else return null;
			}
			return null;
		}
		
		private void Start()
		{
			ItemyGracza=PlayerControler.Instance.AktywneItemy;
		}
		
		// Mysz opuscila slot, ukrywa opis przedmiotu
		private void OnMouseExit()
		{
			LevelGUI.Instance.ShowajTooltipItemu();
		}

		// Mysz weszla nad slot, wyswietla opis przedmiotu poza walka z bossem
		private void OnMouseEnter()
		{
			if(!PlayerControler.Instance.IsBossFight)
			{
				LevelGUI.Instance.WyswietlTooltipItemu(ZnajdzItem());
			}
		}
		
	}
}
