/*
 * Heals the player from an item in one of five modes, chosen by RodzajRegeneracji. Each frame,
 * Update advances two timers, then ObslugaRegeneracji calls the method for the current mode. All
 * modes share four pieces of state: the Aktywator window flag, the CurrentTime window timer, the
 * BierzacyCzasRegeneracji tick accumulator and the CzasGlobalnegoCD cooldown timer. Damage event
 * handlers subscribed in Awake set the Dostanie and Wampiryzm flags, and the damage-driven modes
 * consume those flags on a later Update. Every heal adds life through the player profile, spawns
 * effects and sound, and shows floating text.
 */
using UnityEngine;
using LevelGui;

namespace Itemy
{
	public class RegeneracjaZycia : MonoBehaviour 
	{
		public ETypRegeneracjiZycia RodzajRegeneracji;
		/// <summary>
		/// Length of a healing window in seconds, measured on CurrentTime from the moment the
		/// window opens.
		/// </summary>
		public float CzasRegeneracji=20;
		/// <summary>
		/// Seconds between heal ticks inside a window; in the StalaRegeneracja mode, the period of
		/// the endless heal.
		/// </summary>
		public float OdstepRegeneracji=5;
		public int IloscRegenerowanegoZycia=10;
		/// <summary>
		/// Makes the Czasowa, damage-chance and WampiryzmHP modes wait GlobalnyColdown seconds
		/// between windows. RegeneracjaPonizejWartosciHP always waits, whatever this is set to.
		/// </summary>
		public bool WlaczColdown;

		public int PrugHpGracza=40;
		public float SzansaProcentowa=20;
		public float SzansaNaWampiryzm=10;

		public GameObject []EfektyLeczenia;
		public AudioClip KlipLeczenia;
		public KomunikatGUI Komunikat;
		public float GlobalnyColdown = 60;

		/// <summary>
		/// True while a healing window is open.
		/// </summary>
		bool Aktywator;

		float CurrentTime;
		float BierzacyCzasRegeneracji;
		/// <summary>
		/// Seconds since the last window closed; it starts at 0, so the first window waits a full
		/// cooldown.
		/// </summary>
		float CzasGlobalnegoCD;

		CurrentPlayerStats GraczStaty;

		bool Dostanie ;
		bool Wampiryzm;

		void WyswietlKomunikat()
		{
			// The floating text is the localized message followed by " +" and the heal amount, for
			// example "... +10".
			if(Komunikat!=null)
			LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString(Komunikat.Komunikat)+" +"+IloscRegenerowanegoZycia.ToString(),Komunikat.TextCueID,transform.position,Komunikat.Kolor);
		}


		public void ObslugaRegeneracji()
		{
			switch(RodzajRegeneracji)
			{
			case ETypRegeneracjiZycia.Czasowa:
				RegeneracjaCzasowa();
				break;
			case ETypRegeneracjiZycia.PonizejWartosciHPGracza:
				RegeneracjaPonizejWartosciHP();
				break;
			case ETypRegeneracjiZycia.SzansaPrzyDostaniuObrazen:
				RegenerujPrzyDostaniuDMG();
				break;
			case ETypRegeneracjiZycia.WampiryzmHP:
				KradniecieZycia();
				break;
			case ETypRegeneracjiZycia.StalaRegeneracja:
				StalaRegeneracjaHp();
				break;
			}
		}

		void StalaRegeneracjaHp()
		{
			// With the defaults, this heals 10 HP every 5 seconds with no end. Resetting
			// CurrentTime restarts the interval.
			if(CurrentTime>= OdstepRegeneracji)
			{
				SpawnujEfekty();
				PlayerProfile.Instance.StatystykiGracza.DodajZycie(IloscRegenerowanegoZycia);
				WyswietlKomunikat();
				CurrentTime=0;

			}
		}

		void RegeneracjaCzasowa()
		{
			if(!WlaczColdown)
			{
				// With the defaults (20 s window, 5 s interval), the window gives up to four ticks
				// of 10 HP.
				if(CurrentTime<=CzasRegeneracji)
				{
			
					BierzacyCzasRegeneracji+=Time.deltaTime;
					if(BierzacyCzasRegeneracji>=OdstepRegeneracji)
					{
						SpawnujEfekty();
						PlayerProfile.Instance.StatystykiGracza.DodajZycie(IloscRegenerowanegoZycia);
						// Subtracting the interval, rather than zeroing, keeps the leftover frame
						// time, so ticks do not drift later.
						BierzacyCzasRegeneracji-=OdstepRegeneracji;

						WyswietlKomunikat();
					}
				}
				else
				{
					Aktywator = true;
				}
			}
			else
			{
				if(CzasGlobalnegoCD>=GlobalnyColdown)
				{
					if(CurrentTime<=CzasRegeneracji)
					{
						
						BierzacyCzasRegeneracji+=Time.deltaTime;
						if(BierzacyCzasRegeneracji>=OdstepRegeneracji)
						{
							SpawnujEfekty();
							PlayerProfile.Instance.StatystykiGracza.DodajZycie(IloscRegenerowanegoZycia);
							BierzacyCzasRegeneracji-=OdstepRegeneracji;
							WyswietlKomunikat();
						}
					}
					else
					{
						Aktywator = true;
						// Restarting the cooldown here makes the branch below zero the timers
						// every frame until it expires. The cycle is 60 s of waiting, then a 20 s
						// window.
						CzasGlobalnegoCD=0;
					}
				}
				else
				{
					// Holding the timers at zero during the cooldown means the next window starts
					// counting from the moment the cooldown ends.
					CurrentTime=0;
					BierzacyCzasRegeneracji=0;
					Aktywator=false;
				}

			}
		}


		void RegeneracjaPonizejWartosciHP()
		{
			if(CzasGlobalnegoCD>=GlobalnyColdown)
			{
				if(!Aktywator)
				{
				
					// Uses the stats cached in Awake. A window opens only when HP drops below the
					// threshold, for example 35 < 40, and only after the cooldown.
					if(GraczStaty.IloscZycia<PrugHpGracza)
					{
						Aktywator=true;
						CurrentTime=0;
						BierzacyCzasRegeneracji=0;
					}
					
				}
				
				
				if(Aktywator)
				{
					if(CurrentTime<=CzasRegeneracji)
					{
						
						BierzacyCzasRegeneracji+=Time.deltaTime;
						if(BierzacyCzasRegeneracji>=OdstepRegeneracji)
						{
							SpawnujEfekty();
							PlayerProfile.Instance.StatystykiGracza.DodajZycie(IloscRegenerowanegoZycia);
							BierzacyCzasRegeneracji-=OdstepRegeneracji;
							WyswietlKomunikat();
						}
					}
					else
					{
						Aktywator=false;
						CzasGlobalnegoCD=0;
					}
				}
			}
			else
			{
				// The Dostanie and Aktywator flags are left as they are here; only the timers are
				// held at zero.
				BierzacyCzasRegeneracji=0;
				CurrentTime=0;
			}
		}

		void RegenerujPrzyDostaniuDMG()
		{

			if(!WlaczColdown)
			{
		
			
				if(!Aktywator)
				{
					if(Dostanie)
					{
						CurrentTime=0;
						BierzacyCzasRegeneracji=0;
						// Each hit gives one roll against SzansaProcentowa, 20% by default. The
						// flag is cleared whether the roll wins or loses.
						bool Szansa = GameHelper.SzansaProcentowa(SzansaProcentowa);
						if(Szansa)
						{
							Aktywator=true;
						}
						Dostanie=false;
					}

				}
			
			
				if(Aktywator)
				{
					if(CurrentTime<=CzasRegeneracji)
					{
					
						BierzacyCzasRegeneracji+=Time.deltaTime;
						if(BierzacyCzasRegeneracji>=OdstepRegeneracji)
						{
							SpawnujEfekty();
							PlayerProfile.Instance.StatystykiGracza.DodajZycie(IloscRegenerowanegoZycia);
							BierzacyCzasRegeneracji-=OdstepRegeneracji;
							WyswietlKomunikat();
						}
					}
					else
					{
						Aktywator=false;
						// Clearing the flag throws away hits taken during the window, so they do
						// not start a new roll afterwards.
						Dostanie = false;
					}
				}
			}

			else
			{
				if(CzasGlobalnegoCD>=GlobalnyColdown)
				{
					if(!Aktywator)
					{
						// Dostanie is never cleared during the cooldown. A hit taken then is still
						// pending and gets its roll on the first frame after the cooldown ends.
						if(Dostanie)
						{
							CurrentTime=0;
							BierzacyCzasRegeneracji=0;
							bool Szansa = GameHelper.SzansaProcentowa(SzansaProcentowa);
							if(Szansa)
							{
								Aktywator=true;
							}
							Dostanie=false;
						}
						
					}
					
					
					if(Aktywator)
					{
						if(CurrentTime<=CzasRegeneracji)
						{
							
							BierzacyCzasRegeneracji+=Time.deltaTime;
							if(BierzacyCzasRegeneracji>=OdstepRegeneracji)
							{
								SpawnujEfekty();
								PlayerProfile.Instance.StatystykiGracza.DodajZycie(IloscRegenerowanegoZycia);
								BierzacyCzasRegeneracji-=OdstepRegeneracji;
								WyswietlKomunikat();
							}
						}
						else
						{
							Aktywator=false;
							CzasGlobalnegoCD=0;
							Dostanie=false;
						}
					}
				}
				
			}
		}

		void KradniecieZycia()
		{
			if(!WlaczColdown)
			{
				if(!Aktywator)
				{
					if(Wampiryzm)
					{
						CurrentTime=0;
						BierzacyCzasRegeneracji=0;
						// A winning roll opens the window. A losing roll drops the hit.
						bool Szansa = GameHelper.SzansaProcentowa(SzansaProcentowa);
						if(Szansa)
						{
							Aktywator=true;
						}
						else
						{
							Wampiryzm=false;
						}
					}
					
				}
				
				if(Aktywator)
				{
					if(CurrentTime<=CzasRegeneracji)
					{
						// Rolled on every frame of the window. A heal needs both a winning roll
						// and a hit still pending. The hit that opened the window is still pending
						// on the same frame, so it gets its own 10% roll at once.
						bool Szansa = GameHelper.SzansaProcentowa(SzansaNaWampiryzm);

						if(Szansa)
						{
							if(Wampiryzm)
							{
								SpawnujEfekty();
								PlayerProfile.Instance.StatystykiGracza.DodajZycie(IloscRegenerowanegoZycia);
								// Each hit can heal at most once; a losing roll also discards it.
								Wampiryzm=false;
								WyswietlKomunikat();
							}
						


						}
						else
						{
							Wampiryzm = false;
						}

					}
					else
					{
						Aktywator=false;
						Wampiryzm = false;
					}
				}
			}


			else
			{
				if(CzasGlobalnegoCD>=GlobalnyColdown)
				{
					if(!Aktywator)
					{
						if(Wampiryzm)
						{
							CurrentTime=0;
							BierzacyCzasRegeneracji=0;
							bool Szansa = GameHelper.SzansaProcentowa(SzansaProcentowa);
							if(Szansa)
							{
								Aktywator=true;
							}
							else
							{
								Wampiryzm=false;
							}
						}
						
					}
					
					if(Aktywator)
					{
						if(CurrentTime<=CzasRegeneracji)
						{
							bool Szansa = GameHelper.SzansaProcentowa(SzansaNaWampiryzm);
							
							if(Szansa)
							{
								if(Wampiryzm)
								{
									SpawnujEfekty();
									PlayerProfile.Instance.StatystykiGracza.DodajZycie(IloscRegenerowanegoZycia);
									Wampiryzm=false;
									WyswietlKomunikat();
								}
								
								
								
							}
							else
							{
								Wampiryzm = false;
							}
							
						}
						else
						{
							Aktywator=false;
							CzasGlobalnegoCD=0;
							Wampiryzm = false;
						}
					}
				}
				
				

			}
		}


		void SpawnujEfekty()
		{
			if(EfektyLeczenia !=null)
			if(EfektyLeczenia.Length>0)
			{
				for(int i=0;i<EfektyLeczenia.Length;i++)
				{
					// Creates each prefab outside the pool and moves it under this object's
					// parent, if there is one.
					GameObject obiekt = ObjectPoolManager.CreatePooled(EfektyLeczenia[i],transform.position,Quaternion.identity,EPoolOptions.DontUsePool);
					if(transform.parent!=null)
						obiekt.transform.parent = transform.parent;
				   
				}
			}

			// Runs even when there are no effect prefabs.
			GameSounds.PlaySound(KlipLeczenia,transform.position);
		}

		public void Event_OnEnemyTakeDamage(GameObject _Sender,Event_ApplyDmg _Dmg)
		{
			// Ignores damage over time, damage not dealt by the player, and any mode other than
			// WampiryzmHP.
			if(_Dmg.TypObrazen == EDamageTYpe.Czasowe)
				return ;

			if(_Dmg.KtoZadaalObrazenia!=EZadajacyObrazenia.Gracz)
				return;

			if(RodzajRegeneracji!=ETypRegeneracjiZycia.WampiryzmHP)
				return;

			Wampiryzm = true;
		}

		public void Event_OnPlayerTakeDamage(Event_PlayerTakeDamage _Arg)
		{
			if(RodzajRegeneracji!=ETypRegeneracjiZycia.SzansaPrzyDostaniuObrazen)
				return;
			Dostanie = true;
		}

		void Awake()
		{

			// Caches the player stats for the HP threshold check.
			GraczStaty = PlayerProfile.Instance.StatystykiGracza;
			GameEvents.AddListener<GameObject,Event_ApplyDmg>("Event_OnEnemyTakeDamage",Event_OnEnemyTakeDamage);
			GameEvents.AddListener<Event_PlayerTakeDamage>("Event_OnPlayerTakeDamage",Event_OnPlayerTakeDamage);
		}

		void OnPrepareDestroy()
		{
			// The listeners added in Awake are removed only here.
			GameEvents.RemoveListener<GameObject,Event_ApplyDmg>("Event_OnEnemyTakeDamage",Event_OnEnemyTakeDamage);
			GameEvents.RemoveListener<Event_PlayerTakeDamage>("Event_OnPlayerTakeDamage",Event_OnPlayerTakeDamage);
		}

		void Update () 
		{
			CurrentTime+=Time.deltaTime;
			CzasGlobalnegoCD+=Time.deltaTime;

			// Timers are advanced before the dispatch, so a mode sees this frame's time.
			ObslugaRegeneracji();
		}
	}
}
