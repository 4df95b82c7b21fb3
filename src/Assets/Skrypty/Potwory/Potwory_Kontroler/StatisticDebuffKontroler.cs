/*
 * Decides which statistic changes may reach an enemy and which debuff is applied. EnemyBuffFilter
 * checks a change first against per-statistic filter entries indexed by Initialize, then against
 * one blanket rule. EnemyDebufCue keeps one entry per source object. Only the entry with the
 * largest absolute value is applied to the enemy's CurrentEnemyStatistic at a time, and its effect
 * is woken. Every add or removal runs Relocate, which swaps the applied statistic and puts the
 * displaced effect to sleep when the strongest entry changes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Specjalne;

namespace Enemies
{
	[Serializable]
	public class EnemyBuffFilter
	{
		public bool BlokujWszytskieFiltry;

		public EEnemyLockStatistic RodzajBlokowania = EEnemyLockStatistic.Wszytskie;

		public bool Filtruj;
		public List<EnemyBuffFilterCue> Filtry = new List<EnemyBuffFilterCue>();

		/// <summary>
		/// This lookup stays empty until Initialize runs, and per-statistic filters are ignored
		/// until then.
		/// </summary>
		Dictionary<EEnemyStatistic, EnemyBuffFilterCue> DziennikFiltrow  = new Dictionary<EEnemyStatistic, EnemyBuffFilterCue>();

		public EnemyBuffFilter()
		{
			Filtruj = false;
			Filtry = new List<EnemyBuffFilterCue>();
			DziennikFiltrow = new Dictionary<EEnemyStatistic, EnemyBuffFilterCue>();
		}

		public void Initialize()
		{
			for(int i=0; i<Filtry.Count; i++)
			{
				// If two entries name the same statistic, the first one is kept and the later ones
				// are only logged.
				if(!DziennikFiltrow.ContainsKey(Filtry[i].BlokowanaStatystyka))
				{
					DziennikFiltrow.Add(Filtry[i].BlokowanaStatystyka, Filtry[i]);
				}
				else GameDebug.LogWarning("EnemyBuffFilter: Duplikat satystyki filtru - " + Filtry[i].BlokowanaStatystyka.ToString());

			}
		}
		
		public bool CanAddStatistic(EnemyTypStatystyki _Statystyka)
		{
			// With both switches off, nothing is blocked.
			if(!BlokujWszytskieFiltry && !Filtruj) return true;

			float StatOcena = _Statystyka.Wartosc;

			// For these types the sign is flipped before the checks; e.g. Fear with value 5 is
			// judged as -5, so Ujemne blocks it and Dodatnie lets it through.
			if(_Statystyka.Typ == EEnemyStatistic.OdstepAtaku || _Statystyka.Typ == EEnemyStatistic.OdstepAtakuAgresywny)
			{
				StatOcena = -StatOcena;
			}
			else if(_Statystyka.Typ == EEnemyStatistic.Fear || _Statystyka.Typ == EEnemyStatistic.Zamrozenie || _Statystyka.Typ == EEnemyStatistic.PlayerFriendly || _Statystyka.Typ == EEnemyStatistic.ZmniejszenieObrazen)
			{
				StatOcena = -StatOcena;
			}

			if(Filtruj)
			{
				EnemyBuffFilterCue TempFiltr = null;
				DziennikFiltrow.TryGetValue(_Statystyka.Typ, out TempFiltr);
				
				// A matching filter decides outright. A statistic with no filter, or a mode that
				// matches no case, falls through to the blanket rule.
				if(TempFiltr != null)
				{
					switch(TempFiltr.RodzajBlokowania)
					{
						case EEnemyLockStatistic.NieBlokuj: return true;
						case EEnemyLockStatistic.Wszytskie: return false;
						// A value of exactly zero passes both Ujemne and Dodatnie.
						case EEnemyLockStatistic.Ujemne: if(StatOcena < 0) return false; return true;
						case EEnemyLockStatistic.Dodatnie: if(StatOcena > 0) return false; return true;
					}
				}
			}

			if(BlokujWszytskieFiltry)
			{
				switch(RodzajBlokowania)
				{
					case EEnemyLockStatistic.NieBlokuj: return true;
					case EEnemyLockStatistic.Wszytskie: return false;
					case EEnemyLockStatistic.Ujemne: if(StatOcena < 0) return false; return true;
					case EEnemyLockStatistic.Dodatnie: if(StatOcena > 0) return false; return true;
				}
			}

			return true;
		}
	}

	[Serializable]
	public class EnemyBuffFilterCue
	{
		public EEnemyLockStatistic RodzajBlokowania;
		public string Nazwa = String.Empty;
		public EEnemyStatistic BlokowanaStatystyka = EEnemyStatistic.Fear;
	}

	[Serializable]
	public class EnemyTypStatystyki
	{
		public EstatystykaGraczaRodzaj Rozaj = EstatystykaGraczaRodzaj.BufyAktywne;
		public EEnemyStatistic Typ;
		public float Wartosc;

		public ParticleEffectBuffController Effect = null;

		/// <summary>
		/// The copy leaves Effect null, so it never shares the source's effect; the queue entry
		/// sets its own.
		/// </summary>
		public EnemyTypStatystyki(EnemyTypStatystyki _Statystyka)
		{
			Rozaj = _Statystyka.Rozaj;
			Typ = _Statystyka.Typ;
			Wartosc = _Statystyka.Wartosc;
			Effect = null;
		}
	}

	public class EnemyDebuffCueValue
	{
		public GameObject ObiektZucajacyDebufa;
		public EnemyTypStatystyki Statystyka;
		public ParticleEffectBuffController Effect;

		public EnemyDebuffCueValue(GameObject _Obiekt, EnemyTypStatystyki _Debuff)
		{
			ObiektZucajacyDebufa = _Obiekt;
			// The statistic is copied, so later changes to the caller's object leave the queued
			// value unchanged.
			Statystyka = new EnemyTypStatystyki(_Debuff);
		}
	}

	public class EnemyDebufCue
	{
		public EnemyDebuffCueValue ActiveDebuff;
		public List<EnemyDebuffCueValue> Debufy = new List<EnemyDebuffCueValue>();
		public CurrentEnemyStatistic EnemiesStatistic;

		public EnemyDebufCue(CurrentEnemyStatistic _Statystyki)
		{
			Debufy = new List<EnemyDebuffCueValue>();
			ActiveDebuff = null;
			EnemiesStatistic = _Statystyki;
		}

		public void AddDebuf(GameObject _Obiekt, EnemyTypStatystyki _Debuff, GameObject _Target, ParticleEffectBuffController _Effect)
		{
			// A source object holds at most one entry, so a second call from it is ignored even if
			// its value differs.
			if(DebuffExist(_Obiekt))
			{
				Debug.Log ("Istnieje");
				return;
			}
			EnemyDebuffCueValue Nowa = new EnemyDebuffCueValue(_Obiekt, _Debuff);

			// The effect is spawned on the target and parented to it. Without a target or an
			// effect, the entry shows nothing.
			if(_Target != null && _Effect != null)
			{
				Vector3 pozycja = _Target.transform.position;
				pozycja.z = 0;
				GameObject Nowy = ObjectPoolManager.CreatePooled(_Effect.gameObject, pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
				Nowy.transform.parent = _Target.transform;
				Nowa.Effect = Nowy.GetComponent<ParticleEffectBuffController>();
			}

			Debufy.Add(Nowa);
			Relocate();
		}
		void EnableEffect(EnemyDebuffCueValue _Val)
		{
			if(_Val.Effect == null)
				return;

			_Val.Effect.WakeUp();
		}

		void SleepEffect(EnemyDebuffCueValue _Val)
		{
			if(_Val.Effect == null)
				return;
			
			_Val.Effect.Sleep();
		}

		void DestroyEffect(EnemyDebuffCueValue _Val)
		{
			if(_Val.Effect == null)
				return;

			_Val.Effect.DestroyEffect();
		}

		void Relocate()
		{
			EnemyDebuffCueValue TempDebuf = null;
			float HighstValue = 0;

			if(Debufy.Count > 0)
			{
				TempDebuf = Debufy[0];
			}
			else 
			{ 
				return; 
			}

			// The entry with the largest absolute value wins. Ties keep the earlier entry because
			// the test is strictly greater; e.g. -8, 5, 8 selects -8.
			HighstValue = Mathf.Abs(TempDebuf.Statystyka.Wartosc);
			for(int i = 0; i<Debufy.Count; i++ )
			{
				float temp = Mathf.Abs(Debufy[i].Statystyka.Wartosc);
				if(temp > HighstValue)
				{
					TempDebuf = Debufy[i];
					HighstValue = temp;
				}
			}

			// The old statistic is removed before the new one is applied, so this queue never has
			// two applied at once. If the winner is unchanged, nothing is reapplied.
			if(ActiveDebuff == null)
			{
				ActiveDebuff = TempDebuf;
				EnemiesStatistic.PoluzStatystyke(ActiveDebuff.Statystyka);
				EnableEffect(TempDebuf);
			}
			else if(ActiveDebuff != TempDebuf)
			{
				SleepEffect(ActiveDebuff);

				EnemiesStatistic.ZdejmijStatystyke(ActiveDebuff.Statystyka);
				ActiveDebuff = TempDebuf;

				EnemiesStatistic.PoluzStatystyke(ActiveDebuff.Statystyka);
				EnableEffect(TempDebuf);
			}
		}

		public void UsunSmieci()
		{
			bool IsChanged = false;

			for(int i=0; i<Debufy.Count; i++)
			{
				EnemyDebuffCueValue Val = Debufy[i];

				// Unity's overloaded null test also treats a destroyed source object as null, so
				// the debuffs of dead casters are dropped here.
				if(Val.ObiektZucajacyDebufa == null)
				{
					// Removing the active entry also takes its statistic off the enemy and clears
					// ActiveDebuff, so the Relocate below applies the next strongest.
					if(Val == ActiveDebuff)
					{
						DestroyEffect(ActiveDebuff);
						EnemiesStatistic.ZdejmijStatystyke(ActiveDebuff.Statystyka);
						ActiveDebuff = null;
						Debufy.RemoveAt(i);
						// Stepping back keeps the loop on the element that slid into the removed
						// slot.
						i--;
						IsChanged = true;
					}
					else
					{
						DestroyEffect(Val);
						Debufy.RemoveAt(i);
						i--;
						IsChanged = true;
					}
				}
			}
			// Relocate runs once, after all removals.
			if(IsChanged)
				Relocate();
		}

		public void DeleteBuff(GameObject _Obiekt)
		{
			EnemyDebuffCueValue Temp = null;

			// Because AddDebuf rejects duplicates, the first match is the only entry from this
			// source.
			for(int i=0; i<Debufy.Count; i++)
			{
				if(Debufy[i].ObiektZucajacyDebufa == _Obiekt)
				{
					Temp = Debufy[i];
					break;
				}
			}
			
			if(Temp != null)
			{
				if(Temp == ActiveDebuff)
				{
					DestroyEffect(ActiveDebuff);
					EnemiesStatistic.ZdejmijStatystyke(ActiveDebuff.Statystyka);
					ActiveDebuff = null;
					Debufy.Remove(Temp);
				}
				else
				{
					DestroyEffect(Temp);
					Debufy.Remove(Temp);
				}
				Relocate();
			}
		}
		bool DebuffExist(GameObject _Obiekt)
		{
			bool Returned = false;
			// ActiveDebuff is always taken from Debufy and cleared when it is removed, so this
			// check only shortens the loop.
			if(ActiveDebuff != null && ActiveDebuff.ObiektZucajacyDebufa == _Obiekt)
				return true;

			for(int i = 0; i< Debufy.Count; i++)
			{
				if(Debufy[i].ObiektZucajacyDebufa == _Obiekt)
					return true;
			}
			return Returned;
		}
	}
}
