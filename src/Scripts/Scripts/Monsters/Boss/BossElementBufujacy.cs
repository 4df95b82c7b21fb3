/*
 * A destructible element that applies its listed buffs and debuffs to the boss while it exists.
 * Awake finds the boss through a broadcast event and raises a global counter, and Start adds each
 * effect with this object as its source. Damage lowers Zycie, and at zero or below the object is
 * destroyed, while OnPrepareDestroy lowers the counter and removes the same effects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using LevelGui;


namespace Enemies
{
	public class BossElementBufujacy : MonoBehaviour
	{
		// Informacje do kopiowania sa przez inspektora
		
		public int Zycie; // Ilosc dmg jakie element zabiera bossowi
		public AudioClip DzwiekNiszczenia;
		[Tooltip("Wszytskie debufy i bufy jakie chcemy nalozyc na potwora")]
		public List<EnemyTypStatystyki> Debufy;
		
		// Prywatne i publiczne informacje
		
		[NonSerialized]
		public MonsterStatisticController Kontroler;
		
		private GameObject Boss;
		
		
		

		
		
		
		public void OnApplyDamage(Event_ApplyDmg _Dmg)
		{
			// Damage is truncated to an int, so 7.9 removes 7 points of Zycie.
			int dmg = (int) _Dmg.Obrazenia;
			
			if (_Dmg.IsCritical)
			{
				LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString("s_critical") + " " + dmg.ToString(), 2, transform.position, EGuiColorTextCue.CriticalZadany);
			}
			else
			{
				LevelGUI.Instance.WyswietlTextCue(dmg.ToString(), transform.position, EGuiColorTextCue.ObrazeniaZadane);
			}
			
			Zycie -= dmg;

			if (Zycie <= 0)
			{
				ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);
				GameSounds.PlaySound(DzwiekNiszczenia, transform.position, false);
			}
		}
		
		
		void OnPrepareDestroy()
		{
			GameGlobal.Licznik_BossElementBufujacy--;

			// The counter is decremented before these checks, so it stays balanced even when no
			// effects were added.
			if (Kontroler == null)
			{
				return;
			}
			
			if (Debufy == null)
			{
				return;
			}
			
			for (int a = 0; a < Debufy.Count; a++) 
			{
				Kontroler.RemoveDebuff(gameObject, Debufy[a]);
			}
		}
		
		
		void Awake()
		{
			Event_BossOnMap ev = new Event_BossOnMap();
			
			GameEvents.Broadcast("Event_IsBossOnMap", ev);
			
			// Boss stays null if no listener fills the event, and Start then adds nothing.
			Boss = ev.Boss;
			
			GameGlobal.Licznik_BossElementBufujacy++;
		}


		void Start()
		{
			if (Boss != null)
			{
				Kontroler = Boss.GetComponent<MonsterStatisticController>();
			}
			
			if (Kontroler == null)
			{
				return;
			}

			if (Debufy == null)
			{
				return;
			}
			
			for (int a = 0; a < Debufy.Count; a++) 
			{
				Kontroler.AddDebuf(gameObject, Debufy[a], Boss, Debufy[a].Effect);
			}
		}
	}
}
