/*
 * Drives the player character each frame: it reads input to move a Rigidbody2D, turns the body
 * toward the mouse and the legs toward the movement direction, and plays footsteps. It also fires
 * two kinds of projectiles, uses a one-shot item and a cooldown item, regenerates energy and
 * counts play-time achievements. Update stops everything on pause or teleport and runs the
 * gameplay steps only while the player is alive, while FixedUpdate sets animator parameters and
 * velocity. Damage enters through OnApplyDamage, which broadcasts events, applies reductions,
 * immunity and dodge, then subtracts health and may call PlayerDiePrepare. Start swaps
 * MojeStatystyki and StatystykiGlobalne for the profile's objects, so Awake must first choose
 * AktywnaPostac through ZnajdzPostac.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using System;
using Enemies;
using Pathfinding;
using LevelGui;

public class PlayerControler : MonoBehaviour
{
	/// <summary>
	/// Backing field for Instance, filled lazily by a scene search.
	/// </summary>
	private static PlayerControler ObiectInstance;
	
	/// <summary>
	/// Per-character setup entries; ZnajdzPostac and ZmienPostac take the first one whose Postac
	/// equals the profile's character type.
	/// </summary>
	public List<PlayerDefaultParametrs> Postacie;
	/// <summary>
	/// Null until ZnajdzPostac runs in Awake; Start, the footstep code and ZmienPostac all
	/// dereference it.
	/// </summary>
	private PlayerDefaultParametrs AktywnaPostac;
	
	[NonSerialized]
	public bool IsAlive = true;
	/// <summary>
	/// Multiplied by Time.deltaTime as the slerp factor in ObrucGracza; for example 10 at 60 fps
	/// gives about 0.167, so each step closes roughly a sixth of the remaining angle.
	/// </summary>
	public float SzybkoscObrotu = 10;
	
	/// <summary>
	/// Set by both boss teleport methods; once it is true neither of them moves the player again.
	/// </summary>
	[NonSerialized]
	public bool IsBossFight;	
	/// <summary>
	/// While true, OnApplyDamage ignores every hit.
	/// </summary>
	[NonSerialized]
	public bool BossWinner;
	
	/// <summary>
	/// Optional override prefabs; when assigned, they replace the equipped item's object for the
	/// matching shot.
	/// </summary>
	public GameObject PociskMaly;
	public GameObject PociskDuzy;
	
	public Animator AnimacjaGlobalna;
	public Animator Animacja;
	public Animator AnimacjaGlowy;
	public Animator AnimacjaNaramow;
	
	public SpriteRenderer SpriteNogi;
	public SpriteRenderer SpriteZbroja;
	public SpriteRenderer SpriteGlowa;
	public SpriteRenderer SpritePeleryna;
	public SpriteRenderer SpriteCzapka;
	public SpriteRenderer SpriteNaramienniki;
	public SpriteRenderer SpriteCien;	

	public GameObject SwiatloLatarki;
	
	public GameObject ZwlokiGracza;
	
	
	public Rigidbody2D GraczCialo;
	public Transform ObiektGracza;
	public Transform CelownikMaly;
	
	public Transform CelownikDuzy;
	public Transform ItemGeneratorPosition;
	
	public Transform Nogi;
	public Transform GraczAnimacja;
	
	public AudioSource DzwiekChodzenia;
			
	/// <summary>
	/// Start reassigns this to the profile's stats object, so anything written to this initial
	/// instance before Start is dropped.
	/// </summary>
	[NonSerialized]	
	public PlayerStatistic MojeStatystyki = new PlayerStatistic();	
	[NonSerialized]	
	public ActivePlayerItems AktywneItemy = new ActivePlayerItems();
	
	//===================================================//
	public Specjalne.TypBrudu[] KrewDostania;	
	//===================================================//
	
#region Zmeinne prywatnce
	
	private PointerEventData PointerData;
	/// <summary>
	/// Created once in Awake and passed with PointerData to every GUI hover check.
	/// </summary>
	private List<RaycastResult> RezulRay;
	
	/// <summary>
	/// While true, Update does nothing and FixedUpdate forces zero velocity.
	/// </summary>
	[NonSerialized]
	public bool IsTeleporting = false;

	private Camera CameraMain;
	
	[NonSerialized]
	public bool PlayerIsImmune = false;
	
	/// <summary>
	/// Footstep timer; it accumulates only while a raw axis is nonzero, and a clip plays each time
	/// it reaches DzwiekStep (0.3 s).
	/// </summary>
	float CurrentDzwiekStep = 0;
	float DzwiekStep = 0.3f;
	int IndexDzwieku = 0;
	
	
	/// <summary>
	/// The profile's runtime stats (current health, energy and so on); null until Start assigns it.
	/// </summary>
	CurrentPlayerStats StatystykiGlobalne;
	
	/// <summary>
	/// Kept between frames, so with no input the legs keep their last heading.
	/// </summary>
	float Nogi_Angel;
	
	/// <summary>
	/// Gate for the small shot; a shot clears it, and MalyPociskPrzygotowanieDoStzralu sets it
	/// again once the cooldown has elapsed.
	/// </summary>
	bool MalyPociskMogeStrzelac = true;	
	
	/// <summary>
	/// Seconds accumulated toward the next one-second energy tick.
	/// </summary>
	float RegeneracjaEnergiCurrentTime;
	
	
	[NonSerialized]
	public bool MogeUzycKsziegi = true;
	[NonSerialized]
	public float CzasKsiegi = 0;
	/// <summary>
	/// Cooldown length read back from the broadcast event each time the cooldown item is used.
	/// </summary>
	[NonSerialized]
	public float CasKsiegiCD = 0;
	
	
	//======================
	public SpriteRenderer PoswiataDostania;
	public AudioClip BicieSercaGracza;
	

	/// <summary>
	/// True during the window after a hit that started the glow pulse; hits inside the window still
	/// deal damage but do not restart the pulse or the heart sound.
	/// </summary>
	private bool PokazObrazenEnabled = false;
	/// <summary>
	/// Update adds frame time to CurrentValue and clears PokazObrazenEnabled once this reports
	/// IsRedy.
	/// </summary>
	private Licznik OdstepPokazuObrazen = new Licznik(1.5f);
	
	 /// <summary>
	 /// Glow pulse state: CurrentPulsacja is the glow alpha, rising at PulsacjaAmount per second up
	 /// to Pulsacja and then falling back to 0; with both at 1.0 the flash takes 1 s up and 1 s
	 /// down.
	 /// </summary>
	 float CurrentPulsacja = 0;
    float PulsacjaAmount = 1.0f;
    bool isUp = true;
    bool Anim = false;
	private float Pulsacja = 1.0f;
	
	
#endregion
	
	
	/// <summary>
	/// Returns the cached instance and searches the scene only while it is null; if no controller
	/// exists it returns null, and the next access searches again.
	/// </summary>
	public static PlayerControler Instance 
	{
		get 
		{
			if(ObiectInstance == null)
			{
				ObiectInstance = FindObjectOfType<PlayerControler>();					
			}			
			return ObiectInstance;		
		}
	}
	
	
	
	
	
	/// <summary>
	/// Same move as PortalPlayeraDoBosa, but it also needs K pressed this frame; Update polls it
	/// only when GameSettings.CON is set.
	/// </summary>
	public void TeleportPlayerToBossRoom()
	{
		if(Input.GetKeyDown(KeyCode.K) && IsBossFight == false)										
		{
			LevelGenerator Generator = FindObjectOfType<LevelGenerator>();
			LevelRoom BossFightRoom = Generator.GameMap.PobierzBossFightRoom();
		
		
			// Target point is 100 pixels right of the room rect's X and half its height below its
			// Y, then converted to units; for example X=2000, Y=1000, Height=600 gives pixel point
			// (2100, 700).
			Vector2 RoomPosition = new Vector2( BossFightRoom.RoomRect.X+100,  BossFightRoom.RoomRect.Y-(BossFightRoom.RoomRect.Height/2));
			RoomPosition = GameHelper.PixelToUnit(RoomPosition );
			// Only x and y change, so the player's z and the camera's depth are kept.
			Vector3 PlayerOldPos = ObiektGracza.position;
			PlayerOldPos.x = RoomPosition.x;
			PlayerOldPos.y = RoomPosition.y;			
				
			ObiektGracza.position =PlayerOldPos;
			CameraFallow Camera = FindObjectOfType<CameraFallow>();
			Vector3 OpdPos = Camera.transform.position;
			OpdPos.x = RoomPosition.x;
			OpdPos.y = RoomPosition.y;
			Camera.transform.position =OpdPos;
		
		
			// Set last; any later call to either teleport does nothing.
			IsBossFight = true; 
		}
	}
	
	
	
	
	
	
	
	
	/// <summary>
	/// The teleport without the key check, callable from outside this class; it runs only once
	/// because of IsBossFight.
	/// </summary>
	public void PortalPlayeraDoBosa()
	{
		
		if(IsBossFight == false )
		{
			LevelGenerator Generator = FindObjectOfType<LevelGenerator>();
			LevelRoom BossFightRoom = Generator.GameMap.PobierzBossFightRoom();
		
		
			Vector2 RoomPosition = new Vector2( BossFightRoom.RoomRect.X+100,  BossFightRoom.RoomRect.Y-(BossFightRoom.RoomRect.Height/2));
			RoomPosition = GameHelper.PixelToUnit(RoomPosition );
			Vector3 PlayerOldPos = ObiektGracza.position;
			PlayerOldPos.x = RoomPosition.x;
			PlayerOldPos.y = RoomPosition.y;			
				
			ObiektGracza.position =PlayerOldPos;
			CameraFallow Camera = FindObjectOfType<CameraFallow>();
			Vector3 OpdPos = Camera.transform.position;
			OpdPos.x = RoomPosition.x;
			OpdPos.y = RoomPosition.y;
			Camera.transform.position =OpdPos;
		
		
			IsBossFight = true; 
		}
	}
	
	
	

	/// <summary>
	/// Makes the cooldown item usable at once and restarts its timer.
	/// </summary>
	public void ResetKsiegi()
	{
		CzasKsiegi = 0;
		MogeUzycKsziegi = true;
	}

	
	/// <summary>
	/// The cooldown advances before the use check, so the item can be used on the same frame its
	/// cooldown ends; a use needs an active slot and a "Book" key press.
	/// </summary>
	public void ObslugujKsiege()
	{
		if(MogeUzycKsziegi == false)
		{
			CzasKsiegi+= Time.deltaTime;	
			
			if(CzasKsiegi >= CasKsiegiCD)
			{
				CzasKsiegi = 0;
				MogeUzycKsziegi = true;
			}
			
		}
		
		if(MogeUzycKsziegi)
		{
			if(AktywneItemy.ItemUzywalnyCD.JestAktywny())
			{
				if(GameInputMenager.GetKeyDown("Book"))
				{
					GameObject CzarObiekt = AktywneItemy.ItemUzywalnyCD.Item.ObiektItemu;
					Vector3 pos = ObiektGracza.position;
					pos.z = 0;
					
					// Spawned at the player's position with z set to 0 and parented to the player,
					// so it moves along with them.
					GameObject CzarPooled =ObjectPoolManager.CreatePooled(CzarObiekt,pos, Quaternion.identity,EPoolOptions.DontUsePool );					

					CzarPooled.transform.parent = ObiektGracza.transform;
									
					MogeUzycKsziegi = false;
					
					// The cooldown goes through an event so listeners can change Value before it
					// is stored; if a listener lowers a base of 10 to 8, the next use becomes
					// available 8 s later.
					Event_Value CoolDown = new Event_Value(MojeStatystyki.ColdownElementUzywalny.FixedWartosc);
					GameEvents.Broadcast<Event_Value>("Event_OnBookCreateColdown", CoolDown);
					CasKsiegiCD = CoolDown.Value;
				}
			}
		}
	}
	

	

    /// <summary>
    /// Cardinal checks run first and diagonal checks overwrite them; for example x=1, y=-1 sets the
    /// angle to 0, then 270, then finally 315.
    /// </summary>
    void UstawKontNug()
	{
		Vector3 KierunekRaw = new Vector3(GameInputMenager.GetAxisRaw("Horizontal"), GameInputMenager.GetAxisRaw("Vertical"), 0);
		if(KierunekRaw.x > 0)
		{
			Nogi_Angel = 0;
		} 
		
		else if(KierunekRaw.x < 0)
		{
			Nogi_Angel = 180;
		} 
			
		if(KierunekRaw.y > 0)
		{
			Nogi_Angel = 90;
		}
		
		else if(KierunekRaw.y < 0)
		{
			Nogi_Angel = 270;
		} 
		
		if(KierunekRaw.x > 0 && KierunekRaw.y > 0)
		{
			Nogi_Angel = 45;
		}
		
		else if(KierunekRaw.x > 0 && KierunekRaw.y < 0)
		{
			Nogi_Angel = 315;
		}
			
	    if(KierunekRaw.x < 0 && KierunekRaw.y > 0)
		{
			Nogi_Angel = 135;
		}	
		
		else if(KierunekRaw.x < 0 && KierunekRaw.y < 0)
		{
			Nogi_Angel = 225;
		}	
		
		 Vector3 euler = new Vector3(0, 0, Nogi_Angel);
		 Nogi.rotation = Quaternion.Euler(euler);
		
			  		 
		 // With no movement input the step timer pauses but keeps its partial progress.
		 if(Mathf.Abs(KierunekRaw.x) !=0 ||Mathf.Abs(KierunekRaw.y) !=0)
		 {	            		
			CurrentDzwiekStep +=Time.deltaTime;
			if(CurrentDzwiekStep >= DzwiekStep)
			{				
				if(IndexDzwieku >= AktywnaPostac.DzwiekiKrokow.Length )
				{
					IndexDzwieku = 0;
				}		
				// Picks a random clip from the character's list on each step and uses the volume
				// from GameSounds.CalculateVolume.
				DzwiekChodzenia.PlayOneShot(AktywnaPostac.DzwiekiKrokow[UnityEngine.Random.Range(0, AktywnaPostac.DzwiekiKrokow.Length)],  GameSounds.CalculateVolume()   );
				CurrentDzwiekStep = 0;
				IndexDzwieku++;
			}										
		 }
	}

    //Obrot gracza o wskazany kierunek
	public void ObrucGracza(Vector3 dir)
	{
		// Get the Angle.
		var angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
		
		// get the rotation based on the Angle and the speed value serialized in the inspector.
		var rotation = Quaternion.Slerp(ObiektGracza.rotation, Quaternion.Euler(0,0,angle), SzybkoscObrotu * Time.deltaTime);
		
		// store a copy of those angles.
		var euler = rotation.eulerAngles;
		
		euler.z = rotation.eulerAngles.z;
		
		 
		// Update the rotation of the Rigidbody2D component.
		GraczCialo.MoveRotation(euler.z);
	}


	
	/// <summary>
	/// The cooldown time is stored in the stat's Parametr and reset to 0 on expiry, dropping any
	/// overshoot. For example, FixedWartosc 0.5 lets a held button fire about every 0.5 s.
	/// </summary>
	void MalyPociskPrzygotowanieDoStzralu()
	{
		
		if(MalyPociskMogeStrzelac == false)
		{
			MojeStatystyki.ColdownPociskMaly.Parametr+=Time.deltaTime;
					
			if(MojeStatystyki.ColdownPociskMaly.Parametr >= MojeStatystyki.ColdownPociskMaly.FixedWartosc)
			{
				MalyPociskMogeStrzelac = true;
				MojeStatystyki.ColdownPociskMaly.Parametr = 0;
			}
		}	
	
		// GetMouseButton checks for a held button, so holding it fires repeatedly; shots are
		// blocked while an IMGUI control is hot or the pointer is over UI.
		if(Input.GetMouseButton(0) && MalyPociskMogeStrzelac && GUIUtility.hotControl == 0 &&GameHelper.MyszNadGUI( PointerData, RezulRay) ==false)	   
	    {
		   MalyPociskStrzal();
	    }
	}
	
	
	
	/// <summary>
	/// Fires only when the small spell slot is active; the direction is the normalized vector from
	/// the player to the small aim point.
	/// </summary>
	void MalyPociskStrzal()//stzeal 
	{
		if(AktywneItemy.CzarMaly.JestAktywny())
		{
			GameObject CzarObiekt = AktywneItemy.CzarMaly.Item.ObiektItemu;
			
			if(PociskMaly != null)
			{
				CzarObiekt = PociskMaly;
			}
			
			Vector2 KierunekVector2 = CelownikMaly.position - ObiektGracza.position;
			
			Vector3 KierunekVector3 = KierunekVector2.normalized;
			
			GameObject Pocisk =ObjectPoolManager.CreatePooled(CzarObiekt, CelownikMaly.position , Quaternion.identity,EPoolOptions.DontUsePool );
			// The projectile gets its direction by BroadcastMessage; children without an
			// OnBoltCreateDirection handler are skipped because of DontRequireReceiver.
			Pocisk.BroadcastMessage("OnBoltCreateDirection", KierunekVector3, SendMessageOptions.DontRequireReceiver);
	
			Event_PlayerSpawnSmallBolt Pociski = new Event_PlayerSpawnSmallBolt(ObiektGracza, CzarObiekt, CelownikMaly.position, KierunekVector3);
			GameEvents.Broadcast<Event_PlayerSpawnSmallBolt>("Event_OnSmallBoltCreate", Pociski);
			MalyPociskMogeStrzelac = false;
			Animacja.SetTrigger("Strzal");
		}
		
		
		
	}
	

	
	/// <summary>
	/// Fires on the right-button press edge; the energy cost is truncated to an int, so 12.7 costs
	/// 12.
	/// </summary>
	public void DuzyPociskPrzygotowanieDoStrzalu()
	{
		//jesli gracz ma zaklecie i a mozemy strzelac
		if(AktywneItemy.CzarDuzy.JestAktywny())
		{
			
			if(Input.GetMouseButtonDown(1) && GUIUtility.hotControl == 0)
			{
				if(GameHelper.MyszNadGUI( PointerData, RezulRay))
				{
					return;
				}
				int KosztEnergi = (int)MojeStatystyki.KosztEnergiPociskuzy.FixedWartosc;
				GameObject CzarObiekt = AktywneItemy.CzarDuzy.Item.ObiektItemu;
				if(PociskDuzy != null)
				{
					CzarObiekt = PociskDuzy;
				}
			
				int PlyrEnergi = StatystykiGlobalne.IloscEnergi;					
				
				// When the override prefab is assigned, the shot fires even with too little
				// energy, and energy then floors at zero; for example 8 energy with cost 20 leaves
				// 0.
				if(PlyrEnergi >= KosztEnergi || PociskDuzy !=null)
				{					
			
					Vector2 KierunekVector2 = CelownikDuzy.position-ObiektGracza.position;
					Vector3 KierunekVector3 = KierunekVector2.normalized;
					GameObject Pocisk =ObjectPoolManager.CreatePooled(CzarObiekt, CelownikDuzy.position , Quaternion.identity,EPoolOptions.DontUsePool);
					Pocisk.BroadcastMessage("OnBoltCreateDirection", KierunekVector3, SendMessageOptions.DontRequireReceiver);	
					
	
					Event_PlayerSpawnSmallBolt Params = new Event_PlayerSpawnSmallBolt(ObiektGracza, CzarObiekt, CelownikMaly.position, KierunekVector3);
					GameEvents.Broadcast<Event_PlayerSpawnSmallBolt>("Event_OnBigBoltCreate", Params);
				
					
					PlyrEnergi -= KosztEnergi;
					if(PlyrEnergi < 0)
					{
						PlyrEnergi = 0;
					}
					StatystykiGlobalne.IloscEnergi = PlyrEnergi;						
					Animacja.SetTrigger("Strzal");
			
				}
			}
		}
	}
	
		
	
	/// <summary>
	/// Spawns the one-shot item's object on the player and registers a buff with the GUI. It then
	/// empties the slot, tells the profile stats to remove it and adds 1 to a use counter
	/// achievement.
	/// </summary>
	void UzyjMiksture()
	{								
		if(AktywneItemy.ItemUzywalnyRaz.JestAktywny())
		{	
			if(GameInputMenager.GetKeyDown("Drink"))
			{
				GameObject Object = AktywneItemy.ItemUzywalnyRaz.Item.ObiektItemu;						
					
				Vector3 pos = ObiektGracza.position;
				pos.z = 0;
				GameObject CzarPooled =ObjectPoolManager.CreatePooled(Object, pos, Quaternion.identity, EPoolOptions.DontUsePool);	
					
				LevelNewGUIControler.Instance.DodajBuff(AktywneItemy.ItemUzywalnyRaz.Item.InterfaceIcon, CzarPooled, 0, false, AktywneItemy.ItemUzywalnyRaz.Item);
				
				
				 
				 CzarPooled.transform.parent = ObiektGracza.transform;				
				 AktywneItemy.ItemUzywalnyRaz.DeactivateItem();
				 StatystykiGlobalne.ZdejmijMixture();
				 AchievementsSystem.Instance.NauczAchievement("licznik_uzycia_mikstur",1);		
			}
		}	
		
	}
	
	/// <summary>
	/// Forwards to AktywneItemy with this GameObject as the owner and returns the object it
	/// creates.
	/// </summary>
	public GameObject DodajItem(GameItem _Item, bool _DodajItemDoZalozonych, bool _ShowajTooltip = false)
	{
		GameObject Object = AktywneItemy.DodajItem(_Item, this.gameObject,_DodajItemDoZalozonych, _ShowajTooltip);

		return Object;
	}
	
	/// <summary>
	/// Adds the regen amount once per accumulated second, capped at the maximum, with both stats
	/// truncated to ints. For example, 95 energy, max 100 and regen 8 gives 100. Resetting the
	/// timer to 0 discards any overshoot.
	/// </summary>
	void RegenerujEnergie()
	{
		RegeneracjaEnergiCurrentTime+=Time.deltaTime;


		if(RegeneracjaEnergiCurrentTime >= 1)
		{
			int ObecnaEnergia = StatystykiGlobalne.IloscEnergi;
			int MaxEnergia = (int)StatystykiGlobalne.StatystykiGracza.Energia.FixedWartosc;
			ObecnaEnergia +=(int)StatystykiGlobalne.StatystykiGracza.RegeneracjaEnergi.FixedWartosc;

			if(ObecnaEnergia > MaxEnergia)
			{	
				ObecnaEnergia = MaxEnergia;
			}
			StatystykiGlobalne.IloscEnergi = ObecnaEnergia;
			RegeneracjaEnergiCurrentTime = 0;
		}
	}
	
	
	/// <summary>
	/// Adds a flat 100 energy to the profile and caps it at the Energia stat; for example 450 of a
	/// 500 max becomes 500.
	/// </summary>
	void UzupelnijEnergie(Vector3 _Par)
	{
		PlayerProfile.Instance.StatystykiGracza.IloscEnergi+=100;
		
		if(PlayerProfile.Instance.StatystykiGracza.IloscEnergi >= (int)MojeStatystyki.Energia.FixedWartosc)
		{
			PlayerProfile.Instance.StatystykiGracza.IloscEnergi = (int)MojeStatystyki.Energia.FixedWartosc;
		}
	}
	
	
	
    /// <summary>
    /// While Anim is set, moves the glow alpha along a triangle from 0 up to Pulsacja and back,
    /// clamped to [0,1]. Death clears the glow at once; Update calls this before its alive check so
    /// that reset still happens.
    /// </summary>
    void Pulsuj()
    {
		if(Anim ==false)
		{
			return;
		}
	
		Color PoswiataKolor = PoswiataDostania.color;
        if (IsAlive == false)
        {
            CurrentPulsacja = 0;
            Anim = false;
			PoswiataKolor.a = 0;
			PoswiataDostania.color = PoswiataKolor;
            
            return;
        }
		
        if (isUp == true) // check to see if the image is currently enlarging
        {
            CurrentPulsacja += (Time.deltaTime * PulsacjaAmount) ;
			if(CurrentPulsacja >= Pulsacja)
			{
				CurrentPulsacja = Pulsacja;
				isUp = false;
			}	
        }
        else // if above statement is not true, then set the image to be shrinking
        {
			CurrentPulsacja -= (Time.deltaTime * PulsacjaAmount);
			if(CurrentPulsacja <= 0)
			{	
				CurrentPulsacja = 0;
				Anim = false;
			}
        }
		
        if (CurrentPulsacja <= 0)
        {
	        CurrentPulsacja = 0;
        }
        
		 if (CurrentPulsacja >= 1)
        {
			CurrentPulsacja = 1;
        }
		 PoswiataKolor.a = CurrentPulsacja;
		 
		 PoswiataDostania.color = PoswiataKolor;

    }
	
	/// <summary>
	/// Both events let listeners block death by raising Value above zero. A block from the first
	/// event means the second is never broadcast. Otherwise the player is marked dead, the death
	/// window opens, death achievements are counted, the body sprites and light are hidden and the
	/// corpse is shown.
	/// </summary>
	public void PlayerDiePrepare()
	{
		if(GameSettings.PlayerUnkilable)
		{
			return;
		}
	
		Event_Int_Value ElementEntity = new Event_Int_Value(0);
		GameEvents.Broadcast<Event_Int_Value>("Event_OnPlayerPrepareToDieElement", ElementEntity);
		
		if(ElementEntity.Value > 0)
		{
			return;
		}
	
		Event_Int_Value SzyenCheck = new Event_Int_Value(0);
		GameEvents.Broadcast<Event_Int_Value>("Event_OnPlayerPrepareToDie", SzyenCheck);
		
		if(SzyenCheck.Value > 0)
		{
			return;
		}
		
		
		IsAlive = false;
		
		LevelNewGUIControler MainGui = LevelNewGUIControler.Instance;
		
				
		MainGui.OtworzOkno(MainGui.OknoPlayerDie.gameObject);
		
		
		Achievement_Smierci();
		SpriteNogi.gameObject.SetActive(false);
		SpriteZbroja.gameObject.SetActive(false);
		SpriteGlowa.gameObject.SetActive(false);
		SpritePeleryna.gameObject.SetActive(false);
		SpriteCzapka.gameObject.SetActive(false);
		SpriteNaramienniki.gameObject.SetActive(false);
		SpriteCien.gameObject.SetActive(false);
		SwiatloLatarki.SetActive(false);
		ZwlokiGracza.SetActive(true);	
		// Sets the corpse's world rotation to identity, whatever angle the body was aiming at.
		ZwlokiGracza.transform.rotation = Quaternion.identity;
	
	}
	
	
	/// <summary>
	/// Seconds accumulated toward the per-second time achievements.
	/// </summary>
	float CzasGry;
	
	/// <summary>
	/// Subtracting 1 instead of zeroing keeps leftover time, so 1.02 becomes 0.02; one call grants
	/// at most one second even after a long frame. Each granted second adds to one character
	/// counter and one level counter, and types missing from the switches add nothing.
	/// </summary>
	void Achievement_Czasu()
	{
		CzasGry += Time.deltaTime;
		
		if(CzasGry < 1.0f)
		{
			return;
		}
		
		CzasGry -= 1.0f;
		
		switch(PlayerProfile.Instance.PostacGracza)
		{
			case EPlayerType.Czarls:
			AchievementsSystem.Instance.NauczAchievement("czas_postac_czarls",1);
			break;
			
			case EPlayerType.Ogniomistrz:
			AchievementsSystem.Instance.NauczAchievement("czas_postac_ogniomistrz",1);
			break;
			
			case EPlayerType.Szkieletor:
			AchievementsSystem.Instance.NauczAchievement("czas_postac_szkielet",1);
			break;
			
			case EPlayerType.Gandalf:
			AchievementsSystem.Instance.NauczAchievement("czas_postac_dziadek",1);
			break;
			
			case EPlayerType.Golem:
			AchievementsSystem.Instance.NauczAchievement("czas_postac_golem",1);
			break;
		}
		
		switch(GameSettings.AktualnyPoziom)
		{
			case ERodzajPoziomu.Poziom_1:
			AchievementsSystem.Instance.NauczAchievement("czas_las",1);
			break;
			
			case ERodzajPoziomu.Poziom_2:
			AchievementsSystem.Instance.NauczAchievement("czas_podziemia",1);
			break;
			
			case ERodzajPoziomu.Poziom_3:
			AchievementsSystem.Instance.NauczAchievement("czas_bagna",1);
			break;
			
			case ERodzajPoziomu.Poziom_4:
			AchievementsSystem.Instance.NauczAchievement("czas_pustkowia",1);
			break;
			
			case ERodzajPoziomu.Poziom_5:
			AchievementsSystem.Instance.NauczAchievement("czas_cmentarz",1);
			break;
		}
	}
	
	/// <summary>
	/// Adds one death to the counter for the current character and one to the counter for the
	/// current level.
	/// </summary>
	void Achievement_Smierci()
	{
		EPlayerType GraczTyp = PlayerProfile.Instance.PostacGracza;
		
		switch(GraczTyp)
		{
			case EPlayerType.Czarls:						
			AchievementsSystem.Instance.NauczAchievement("gracz_czars_smierc",1);	
			break;
			
			case EPlayerType.Ogniomistrz:
			AchievementsSystem.Instance.NauczAchievement("gracz_ogniomistrz_smierc",1);				
			break;
			
			case EPlayerType.Szkieletor:
			AchievementsSystem.Instance.NauczAchievement("gracz_szkielet_smierc",1);
			break;
			
			case EPlayerType.Gandalf:
			AchievementsSystem.Instance.NauczAchievement("gracz_gandalf_smierc",1);
			break;
			
			case EPlayerType.Golem:
			AchievementsSystem.Instance.NauczAchievement("gracz_golem_smierc",1);
			break;
		}
		
		
		ERodzajPoziomu Etap = GameSettings.AktualnyPoziom;
		
		switch(Etap)
		{
			case ERodzajPoziomu.Poziom_1:				
			AchievementsSystem.Instance.NauczAchievement("licznik_las_smierc",1);
			break;
			
			case ERodzajPoziomu.Poziom_2:				
			AchievementsSystem.Instance.NauczAchievement("licznik_podziemia_smierc",1);
			break;
			
			case ERodzajPoziomu.Poziom_3:				
			AchievementsSystem.Instance.NauczAchievement("licznik_bagna_smierc",1);
			break;
			
			case ERodzajPoziomu.Poziom_4:				
			AchievementsSystem.Instance.NauczAchievement("licznik_pustkowia_smierc",1);
			break;
			
			case ERodzajPoziomu.Poziom_5:				
			AchievementsSystem.Instance.NauczAchievement("licznik_cmentarz_smierc",1);
			break;		
		}
	}
	
	
	
	/// <summary>
	/// Damage types other than Czasowe are broadcast first so listeners can change the amount. Then
	/// come reduction, immunity (Immune at or above 1), a dodge roll and a clamp to [1,500]. For
	/// example, raw 30 with 20% reduction, Bezposrednie type and armor 5 gives 24 - 5 = 19.
	/// </summary>
	public void OnApplyDamage(Event_ApplyDmg _Dmg)
	{
		if(BossWinner)
		{
			return;
		}
		
		if(IsAlive == false)
		{
			return;
		}
		
		
		float Obrazenia = _Dmg.Obrazenia;
		
		
		if(_Dmg.TypObrazen != EDamageTYpe.Czasowe)
		{
			Event_PlayerTakeDamage Dmg = new Event_PlayerTakeDamage(_Dmg.ZadajacyObrazenia, _Dmg.Obrazenia, _Dmg.TypObrazen, _Dmg.KtoZadaalObrazenia);
			GameEvents.Broadcast<Event_PlayerTakeDamage>("Event_OnPlayerTakeDamage",  Dmg);
			Obrazenia = Dmg.Obrazenia;

		}
		
		
		// Computed before the immunity and dodge checks, although only the path that passes them
		// uses it.
		float ReduzkcjaObrazen = RedukujObrazenia(Obrazenia, _Dmg);
		
		
		
		if(MojeStatystyki.Immune.FixedWartosc >= 1.0f)
		{			
			LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString("s_immune"), 1, ObiektGracza.position, EGuiColorTextCue.CriticalOtrzymany);
	
			return;
		}
		
		
		bool Unik = GameHelper.SzansaProcentowa(MojeStatystyki.SzansaNaUnik.FixedWartosc);
		
		
		if(Unik)
		{
			LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString("s_unik"), 1, ObiektGracza.position, EGuiColorTextCue.CriticalOtrzymany);
			return;
		}
		
		int ObrazeniaKoncowe = (int)MinObrazenia(ReduzkcjaObrazen);
		
		
		// The pulse and heart sound start only when no window is open; the window then blocks
		// restarts until the Licznik reports ready.
		if(PokazObrazenEnabled== false)
		{
			PokazObrazenEnabled = true;
			OdstepPokazuObrazen.CurrentValue = 0;
			
			
			float IloscZyciaMax = PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Zycie.FixedWartosc;
			float IloscZyciaPlayera = PlayerProfile.Instance.StatystykiGracza.IloscZycia;
			
			float IloscZyciaDoDzwieku = GameHelper.WartoscProcentowaZLiczby(IloscZyciaMax, 20);
			
			if(IloscZyciaPlayera > IloscZyciaDoDzwieku )
			{
			
				GameSounds.PlaySound(BicieSercaGracza, transform.position, true);
		 	}
			
			Anim = true;
            isUp = true;
            CurrentPulsacja = 0;
		}
		
		// Health changes through DodajZycie with a negative amount, and the floating text shows
		// the same negative number.
		StatystykiGlobalne.DodajZycie((int)-ObrazeniaKoncowe);		
		LevelGUI.Instance.WyswietlTextCue(((int)-ObrazeniaKoncowe ).ToString(), 1, ObiektGracza.position, EGuiColorTextCue.ObrazeniaOtrzymane);		
		
		
		
		// Checked after the damage is applied; if a listener blocks death, IsAlive stays true
		// while health is zero or below.
		if(StatystykiGlobalne.IloscZycia <= 0)
		{ 
			PlayerDiePrepare();
		}
		
		
		
		
		// Blood appears only if the player is still alive after the death check: a random entry is
		// picked, then its own spawn chance is rolled.
		if(IsAlive && KrewDostania!=null && KrewDostania.Length > 0)
		{		
			int IndexKrw = UnityEngine.Random.Range(0, KrewDostania.Length);
			
			Specjalne.TypBrudu TypBrudu = KrewDostania[IndexKrw];
			
			
			//Krew Generator			
			bool Bloduj = GameHelper.SzansaProcentowa(TypBrudu.SzansaNaSpawnBrudu);
			
			if(Bloduj)
			{
				BloodMenager.Instance.SpawnujBrud(ObiektGracza.position,TypBrudu.ZestawBrudu ,TypBrudu.TypBrudSpawnera , TypBrudu.WarstwaBrudu,1.0f);	
			}
		}
		
	}
	
	
	/// <summary>
	/// Clamp helpers for stats: speed to [2.5,7], damage to [1,500], shot cooldown to [0.1,2] and
	/// energy cost to [5,500]; OnApplyDamage uses the damage clamp.
	/// </summary>
	public float MinPredkosc(float _Predkosc)
	{
		return Mathf.Clamp(_Predkosc, 2.5f,7.0f);
	}
	
	
	public float MinObrazenia(float _Obrazenia)
	{
		return Mathf.Clamp(_Obrazenia, 1.0f,500.0f);;
	}
	
	public float MinCDStrzalu(float _CD)
	{
		return Mathf.Clamp(_CD, 0.1f, 2.0f);
	}
	
	
	public float MinKosztEnergi(float _Energia)
	{
		return Mathf.Clamp(_Energia, 5.0f, 500.0f);
	}
	

	
	/// <summary>
	/// The percent reduction applies first. Area reduction then applies to the already reduced
	/// value for every type except Bezposrednie, and flat armor comes last. The result can go
	/// negative. For example, 100 with 10% and 20% gives 90, then 72, and armor 10 leaves 62.
	/// </summary>
	public float RedukujObrazenia(float _Dmg, Event_ApplyDmg _dmg)
	{
		float Val = _Dmg;
		
		Val-=GameHelper.WartoscProcentowaZLiczby(Val, MojeStatystyki.RedukcjaObrazen.FixedWartosc);
		
		if(_dmg.TypObrazen != EDamageTYpe.Bezposrednie)
		{
			Val -=GameHelper.WartoscProcentowaZLiczby(Val, MojeStatystyki.RedukcjaObrazenObszarowych.FixedWartosc);
		}
		Val -= MojeStatystyki.Pancerz.FixedWartosc;
		
	    return Val;
	}
	
	
	
	/// <summary>
	/// Applies the first matching character's animator, all seven sprites and shoulder offset, then
	/// replaces the passive skill item; GameDebug.ThrowException is called if AktywnaPostac is
	/// still null.
	/// </summary>
	public void ZnajdzPostac()
	{
		EPlayerType GraczTyp = PlayerProfile.Instance.PostacGracza;

		for(int i = 0; i< Postacie.Count; i++)
		{
			PlayerDefaultParametrs Postac = Postacie[i];
			
			if(Postac.Postac == GraczTyp)
			{				
				AktywnaPostac = Postac;
				break;
			}	
		}
		
		if(AktywnaPostac == null)
		{
			GameDebug.ThrowException("PlayerControler: Brak postaci - "+GraczTyp.ToString());
		}
	
		Animacja.runtimeAnimatorController =  AktywnaPostac.KontrolerAnimacji;
		
		SpriteCien.sprite = AktywnaPostac.Cien;
		SpriteCzapka.sprite = AktywnaPostac.Czapka;
		SpriteGlowa.sprite = AktywnaPostac.Glowa;
		SpriteNaramienniki.sprite = AktywnaPostac.Naramienniki;
		SpriteNogi.sprite = AktywnaPostac.Nogi;
		SpritePeleryna.sprite = AktywnaPostac.Peleryna;
		SpriteZbroja.sprite = AktywnaPostac.Rece;
		
		// Sets the shoulder x to the character's offset measured from zero instead of adding to
		// the current value; y and z are kept.
		Vector3 Pos = SpriteNaramienniki.gameObject.transform.localPosition;	
		Pos.x = 0;
		Pos.x +=AktywnaPostac.OffsetNaramy;
		SpriteNaramienniki.gameObject.transform.localPosition = Pos;



		// The old passive is deactivated first, so a character with an empty SkilPasywny ends up
		// with no passive.
		AktywneItemy.SkilPasywny.DeactivateItem();
		
		if(!string.IsNullOrEmpty(AktywnaPostac.SkilPasywny))
		{		
			GameItem ItemPasywny = ItemsGenerator.Instance.PobierzItemOKluczu(AktywnaPostac.SkilPasywny);			
			AktywneItemy.SkilPasywny.Item = ItemPasywny;
			// The passive item's object is spawned at the player, parented to the player and
			// stored as the slot's AktywnyObiekt.
			GameObject IconLink =ObjectPoolManager.CreatePooled(ItemPasywny.ObiektItemu, transform.position , Quaternion.identity,EPoolOptions.DontUsePool);
			IconLink.transform.parent = transform;	
			AktywneItemy.SkilPasywny.AktywnyObiekt = IconLink;
		}		
    }
	
	
	/// <summary>
	/// Like ZnajdzPostac, but it updates only the shadow, head, legs and arms sprites, leaving the
	/// hat, cape and shoulder sprites as they are. After the passive swap it resets base stats to
	/// the character's defaults and validates the profile stats.
	/// </summary>
	public void ZmienPostac()
	{
		EPlayerType GraczTyp = PlayerProfile.Instance.PostacGracza;

		for(int i = 0; i< Postacie.Count; i++)
		{
			PlayerDefaultParametrs Postac = Postacie[i];
			
			if(Postac.Postac == GraczTyp)
			{				
				AktywnaPostac = Postac;
				break;
			}	
		}
		
		
		if(AktywnaPostac == null)
		{
			GameDebug.ThrowException("PlayerControler: Brak postaci - "+GraczTyp.ToString());
		}
		
		SpriteCien.sprite = AktywnaPostac.Cien;		
		SpriteGlowa.sprite = AktywnaPostac.Glowa;
		SpriteNogi.sprite = AktywnaPostac.Nogi;
		SpriteZbroja.sprite = AktywnaPostac.Rece;
		
		Vector3 Pos = SpriteNaramienniki.gameObject.transform.localPosition;	
		Pos.x = 0;
		Pos.x +=AktywnaPostac.OffsetNaramy;
		SpriteNaramienniki.gameObject.transform.localPosition = Pos;
		
		Animacja.runtimeAnimatorController =  AktywnaPostac.KontrolerAnimacji;
		
		
		AktywneItemy.SkilPasywny.DeactivateItem();
		
		if(!string.IsNullOrEmpty(AktywnaPostac.SkilPasywny))
		{		
			GameItem ItemPasywny = ItemsGenerator.Instance.PobierzItemOKluczu(AktywnaPostac.SkilPasywny);			
			AktywneItemy.SkilPasywny.Item = ItemPasywny;
			GameObject IconLink =ObjectPoolManager.CreatePooled(ItemPasywny.ObiektItemu, transform.position , Quaternion.identity,EPoolOptions.DontUsePool);
			IconLink.transform.parent = transform;	
			AktywneItemy.SkilPasywny.AktywnyObiekt = IconLink;
		}		
		
		 MojeStatystyki.ResetBaze(AktywnaPostac.DomyslneStatystyki);
	
		 PlayerProfile.Instance.StatystykiGracza.ValidateStats();
    }
	
	
	
	/// <summary>
	/// Builds the GUI hover-check objects, caches the main camera, loads the character's look and
	/// makes the hit glow fully transparent. The character must be chosen here because Start reads
	/// AktywnaPostac.
	/// </summary>
	void Awake()
	{		
		PointerData = new PointerEventData(EventSystem.current);
		RezulRay =  new List<RaycastResult>();
	
		CameraMain = Camera.main;
		
		ZnajdzPostac();
		IsTeleporting = false;
		
		Color PoswiataKolor = PoswiataDostania.color;
		PoswiataKolor.a = 0;
		PoswiataDostania.color = PoswiataKolor;
		
		
	}
	
	

	
	/// <summary>
	/// Binds to the profile stats and resets them to the character's defaults. On the first run it
	/// also seeds health, energy, keys and gold, and clears FirstRun so later scene loads keep the
	/// saved values.
	/// </summary>
	void Start()
	{
		MojeStatystyki = PlayerProfile.Instance.StatystykiGracza.StatystykiGracza;
	    StatystykiGlobalne =  PlayerProfile.Instance.StatystykiGracza;
		MojeStatystyki.ResetToDefault(AktywnaPostac.DomyslneStatystyki);
		
		
		if(PlayerProfile.Instance.FirstRun)
		{
			// The x components of the default Zycie and Energia vectors are used as starting
			// amounts, truncated to int.
			PlayerProfile.Instance.StatystykiGracza.IloscZycia =(int)AktywnaPostac.DomyslneStatystyki.Zycie.x;
			PlayerProfile.Instance.StatystykiGracza.IloscEnergi =(int)AktywnaPostac.DomyslneStatystyki.Energia.x;	
			PlayerProfile.Instance.StatystykiGracza.IloscKluczy = AktywnaPostac.StartoweKlucze;
			PlayerProfile.Instance.StatystykiGracza.IloscZlota = AktywnaPostac.StartoweZloto;
			PlayerProfile.Instance.FirstRun = false;
		}
		
		
		// Saved items are restored before the starting-bolt check, so a restored bolt is not
		// replaced by the starting one.
		StatystykiGlobalne.PrzywrucItemyGracza(this.gameObject);
		
		if(AktywneItemy.CzarMaly.JestAktywny() == false)
		{			
			GameItem PociskMaly = ItemsDataBase.Instance.PobierzItemStartowy(AktywnaPostac.PociskMaly, ERodzajItemu.MalyPocisk);
			if(PociskMaly != null)
			{
				AktywneItemy.DodajItem(PociskMaly, this.gameObject, false, true);
			}
			
			else
			{		
				GameDebug.ThrowException("Brak malego pocisku do dodania. Uzupelnij pociski male");
			}
			
		}
		
	   if(AktywneItemy.CzarDuzy.JestAktywny() == false)
		{			
		   GameItem PociskDuzy = ItemsDataBase.Instance.PobierzItemStartowy(AktywnaPostac.PociskDuzy, ERodzajItemu.DuzyPocisk);
		   if(PociskDuzy != null)
		   {
				AktywneItemy.DodajItem(PociskDuzy, this.gameObject, false, true);   
		   }
		
		   else
		   {
			   GameDebug.ThrowException("Brak duzego pocisku do dodania. Uzupelnij pociski duze");
		   }
		   
		}
		

		// Talent stats and talents are restored last, after the base stats have been reset and
		// items applied.
		TalentsMenager.Instance.PrzywrucStatystyki();
		TalentsMenager.Instance.PrzywrucTaleenty();
	}
	
	/// <summary>
	/// Pause and teleport stop the whole frame, including the glow. Pulsuj runs before the alive
	/// check so a dead player's glow gets cleared. The remaining steps run in a fixed order only
	/// while the player is alive.
	/// </summary>
	private void Update()
	{
		if(GameSettings.Pause)
		{
			return;
		}
	
	    if(IsTeleporting)
		{
			return;
		}
	
		Pulsuj();
	
        if(IsAlive == false)
		{
			return;
		}
	 
	   if(PokazObrazenEnabled)
	   {
		   OdstepPokazuObrazen.CurrentValue += Time.deltaTime;
		   
		   if(OdstepPokazuObrazen.IsRedy)
		   {
			   PokazObrazenEnabled = false;
		   }
	   }
	   
	   
		
		Achievement_Czasu();
		UstawKontNug();
		RegenerujEnergie();	
		MalyPociskPrzygotowanieDoStzralu();		
		DuzyPociskPrzygotowanieDoStrzalu();
		#region Items		
		UzyjMiksture();
		
		#endregion
		
		ObslugujKsiege();
		
		if(GameSettings.CON)
		{
			TeleportPlayerToBossRoom();
		}
	}
	
	  
	
	/// <summary>
	/// A dead player is held still. Otherwise this sets the animator blend parameters, rotates the
	/// body toward the mouse and sets velocity from the smoothed axes times speed.
	/// </summary>
	public void FixedUpdate()
	{
		if(IsAlive == false)
		{
			GraczCialo.velocity = Vector2.zero;
			return;
		}
		
		
		Animacja.SetFloat("Nogi_Typ", MojeStatystyki.AnimacjaNug);
	    Animacja.SetFloat("Rece_Typ", MojeStatystyki.AnimacjaRak);
	    AnimacjaGlobalna.SetFloat("Peleryna_Typ", MojeStatystyki.AnimacjaPeleryny);
		
		
		
		// The mouse is projected into world space with z set to 0, so the aim direction stays in
		// the 2D plane.
		Vector3 mousePosition = CameraMain.ScreenToWorldPoint(Input.mousePosition);
	    mousePosition.z =0.0f;
		
		Vector3 Dir =  (mousePosition - ObiektGracza.position).normalized;
		ObrucGracza(Dir);
		
       Vector3 WSAD=new Vector3(GameInputMenager.GetAxis("Horizontal"),GameInputMenager.GetAxis("Vertical"),0.0f);
		
		//SzybkoscBasowa
		float Szybkosc = MojeStatystyki.Szybkosc.FixedWartosc;
		
		
		Vector3 Kierunki = new Vector3(GameInputMenager.GetAxisRaw("Horizontal"), GameInputMenager.GetAxisRaw("Vertical"), 0.0f);	

		Kierunki.x = GameHelper.ValueBetwen(WSAD.x, -1, 0, 1);
		Kierunki.y = GameHelper.ValueBetwen(WSAD.y, -1, 0, 1);
		
		
    	Color Kolor = SpriteNogi.color;
		// The Speed parameters use the larger axis magnitude, so input (0.7, 0.7) gives 0.7; the
		// legs' alpha follows it, so the legs fade out when standing still.
		if(Mathf.Abs(WSAD.x) > Mathf.Abs(WSAD.y))
		{
			Animacja.SetFloat("Speed",  Mathf.Abs(WSAD.x));	
			AnimacjaGlobalna.SetFloat("Speed",  Mathf.Abs(WSAD.x));	
			Kolor.a = Mathf.Clamp(Mathf.Abs(WSAD.x), 0, 1);
			AnimacjaGlowy.SetFloat("Speed", Mathf.Abs(WSAD.x));		
			AnimacjaNaramow.SetFloat("Speed", Mathf.Abs(WSAD.x));	
		}
		
		else
		{
			Animacja.SetFloat("Speed",  Mathf.Abs(WSAD.y));	
			AnimacjaGlobalna.SetFloat("Speed",  Mathf.Abs(WSAD.y));	
			Kolor.a =Mathf.Clamp( Mathf.Abs(WSAD.y), 0, 1);
			AnimacjaGlowy.SetFloat("Speed", Mathf.Abs(WSAD.y));		
			AnimacjaNaramow.SetFloat("Speed", Mathf.Abs(WSAD.y));	
		}	
    	SpriteNogi.color = Kolor;
	
        // Counts as diagonal when both rounded axes are ±1, and speed drops to 80%. For example,
        // speed 5 becomes 4, and input (1,1) times 4 has a magnitude of about 5.66.
        if(Mathf.Abs(Mathf.RoundToInt(Kierunki.x)) == 1 && Mathf.Abs(Mathf.RoundToInt(Kierunki.y)) == 1)
        {
		     Szybkosc*=0.8f;			   
		}
		
		WSAD *=Szybkosc;
		
		// This check is needed because FixedUpdate does not return early while teleporting.
		if(IsTeleporting)
		{
			GraczCialo.velocity = Vector2.zero;
		}
		else
		{
		GraczCialo.velocity = WSAD;
		}
	}
}
