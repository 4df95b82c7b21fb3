/*
 * Moves a pet around the player in 2D, switching between an idle state and a flying state on
 * random timers. Each frame Update calls SterowaniePetem, which runs Stanie or Latanie depending
 * on StanPeta. Both measure distance to PlayerControler.Instance on the XY plane only, and pull
 * the pet back once it is PlayerReturnDistance or more away. Another component can assign the
 * public Target; while it is set, the pet chases that object at PredkoscAtaku instead of
 * wandering. CurrentTIme is the shared clock for both states.
 */
using UnityEngine;

namespace Pety
{
	public class PetController : MonoBehaviour 
	{
		private Transform Pozycja = null;
		
		public Animator Animacja = null;
		public Vector2 PlayerRange = new Vector2(8,6);
		public Vector2 SleepTime = new Vector2(2,4);
		public Vector2 ActiveTime = new Vector2(10,20);
		public Vector2 NextPointTIme = new Vector2(0.2f,1f);
		
		public  float PlayerReturnDistance =10;
		
		private float CurrentSleepTime = 0.0f;
		private float CurrentActiveTime = 0.0f;
		private float CurrentNextPointTime = 0.0f;
		
		
		private EPetState StanPeta = EPetState.Stanie;
		
		
		/// <summary>
		/// Distance on the XY plane at which the pet counts as having reached TargetArea and starts
		/// waiting before picking another point.
		/// </summary>
		private float PointDistance = 1.2f;
		private Vector3 TargetArea = Vector3.zero;
		private Vector2 PlayerStartRange = new Vector2(2,2);
		
		private float SzybkoscObrotu = 0.04f;
		
		public float Predkosc = 0.3f;
		public float PredkoscAtaku = 1f;
		public float SmothTime = 0.3f;
		public  float MaxSpeed = 2;
		
		[System.NonSerialized]
		public GameObject Target = null;
		private float ZPosition = 0;
		
		private float CurrentTIme = 0.0f;
		private float CurrentNextTime = 0.0f;
		
		/// <summary>
		/// Set while the pet flies back to the player's exact position; Latanie clears it once the
		/// pet is close enough again.
		/// </summary>
		private bool WracamDoGracza = false;
		
		/// <summary>
		/// Atan2 gives the heading in degrees, so dir (0,1) gives 90. Slerp moves the rotation 4%
		/// of the remaining way per call, so turn speed depends on how often this is called.
		/// </summary>
		public void Obruc(Vector3 dir)
		{
			float angle = Mathf.Atan2(dir.y, dir.x) * (180 / Mathf.PI);

			Pozycja.rotation = Quaternion.Slerp(Pozycja.rotation, Quaternion.Euler(0,0,angle),SzybkoscObrotu);
		}
		
		private void SterowaniePetem()
		{
			switch(StanPeta)
			{
			case EPetState.Stanie:
			
				Stanie();
				
				break;
			
			case EPetState.Latanie:
						
			    Latanie();
			
				break;
			}
		}
		
		
		/// <summary>
		/// A set Target takes priority and starts flying at once. Otherwise, being too far from the
		/// player starts a return flight. Otherwise the pet waits until CurrentTIme reaches
		/// CurrentSleepTime. Every exit re-rolls both sleep and active times.
		/// </summary>
		private void Stanie()
		{
			Vector3 _pos1 = PlayerControler.Instance.transform.position;
			Vector3 _pos2 = Pozycja.position;
			_pos1.z = 0.0f;
			_pos2.z = 0.0f;
			float _dist = Vector3.Distance(_pos1,_pos2);
			
			
			
			if(Target != null)
			{
				StanPeta = EPetState.Latanie;
				CurrentTIme = 0.0f;
				CurrentSleepTime = GameHelper.RandomRange(SleepTime);
				CurrentActiveTime = GameHelper.RandomRange(ActiveTime);
				RandomTargetArea();
				return;
			}
			else if(_dist >= PlayerReturnDistance)
			{
				RandomTargetPowrut();
				StanPeta = EPetState.Latanie;
				CurrentSleepTime = GameHelper.RandomRange(SleepTime);
				CurrentActiveTime = GameHelper.RandomRange(ActiveTime);
				CurrentTIme = 0.0f;
				WracamDoGracza = true;
			}
			else if(CurrentTIme >= CurrentSleepTime)
			{
				RandomTargetArea();
				StanPeta = EPetState.Latanie;
				CurrentSleepTime = GameHelper.RandomRange(SleepTime);
				CurrentActiveTime = GameHelper.RandomRange(ActiveTime);
				CurrentTIme = 0.0f;
			}
			
			Animacja.SetFloat("Predkosc",0.0f);
				
		}
		
		/// <summary>
		/// The destination is TargetArea, or the live position of Target when one is assigned.
		/// After the branch checks, the pet always turns and moves using this frame's _targetArea
		/// and _dir, even if a branch just changed the state or the destination.
		/// </summary>
		private void Latanie()
		{
			Vector3 _pos1 = PlayerControler.Instance.transform.position;
		  	Vector3 _pos2 = Pozycja.position;
			_pos1.z = 0.0f;
			_pos2.z = 0.0f;
			float _dist = Vector3.Distance(_pos1,_pos2);
			Vector3 _targetArea = TargetArea;
			float _predkosc = Predkosc;
				
			if(Target != null)
			{
				_targetArea = Target.transform.position;
				_targetArea.z = 0.0f;
				_predkosc = PredkoscAtaku;
			}
			
			float _distFromTarget = Vector3.Distance(_pos2,_targetArea);
			
			Vector3 _dir = _targetArea - _pos2;
			_dir = _dir.normalized;
			
			// With PlayerReturnDistance 10, a returning pet swaps the player's position for a
			// random spot around the player once it is within 5 units.
			if(_dist <= PlayerReturnDistance / 2 && WracamDoGracza == true)
			{
				RandomTargetArea();
				WracamDoGracza = false;
			}
			
			// This leash check wins over chasing. Clearing Target here also makes PetSimpleBuffer,
			// which compares its own target with this one, abandon its run.
			if(_dist >= PlayerReturnDistance)
			{
				RandomTargetPowrut();
				StanPeta = EPetState.Latanie;
				CurrentSleepTime = GameHelper.RandomRange(SleepTime);
				CurrentActiveTime = GameHelper.RandomRange(ActiveTime);
				CurrentTIme = 0.0f;
				Target = null;
				WracamDoGracza = true;
			}
			else if(CurrentTIme >= CurrentActiveTime && Target == null)
			{
				// Reached only when no Target is set, so a chase can last past CurrentActiveTime.
				RandomTargetArea();
				StanPeta = EPetState.Stanie;
				CurrentSleepTime = GameHelper.RandomRange(SleepTime);
				CurrentActiveTime = GameHelper.RandomRange(ActiveTime);
				CurrentTIme = 0.0f;
			}
			else if(_distFromTarget <= PointDistance)
			{
				// Counts time spent near the point; RandomTargetArea resets this counter when a
				// new point is picked.
				CurrentNextTime+= Time.deltaTime;
				
				if(CurrentNextTime >= CurrentNextPointTime)
				{
					RandomTargetArea();	
				}
				
				
			}
				
			
			
			
			Obruc(_dir);
			
			// Lerp covers a fraction _predkosc * deltaTime of the remaining gap, so the pet slows
			// as it closes in. At Predkosc 0.3 and 60 fps that is about 0.5% of the gap per frame.
			// Lerp clamps the fraction at 1, so a large speed or frame time snaps the pet onto the
			// destination.
			Vector3 _tmp = Vector3.Lerp(_pos2,_targetArea, _predkosc * Time.deltaTime);
			_tmp.z = ZPosition;
			Pozycja.position = _tmp;
			
			
			Animacja.SetFloat("Predkosc",1.0f);
		}
		
		/// <summary>
		/// With the default PlayerRange (8,6) and the player at (0,0), the point lands inside x
		/// -8..8, y -6..6, with z 0 to match the flattened distances.
		/// </summary>
		public void RandomTargetArea()
		{
			float _x =  Random.Range(-PlayerRange.x,PlayerRange.x);
			float _y =  Random.Range(-PlayerRange.y,PlayerRange.y);
			Vector3 _playerpos = PlayerControler.Instance.transform.position;
			_playerpos.x = _playerpos.x + _x;
			_playerpos.y = _playerpos.y + _y;
			TargetArea = new Vector3(_playerpos.x,_playerpos.y,0);
			CurrentNextPointTime = GameHelper.RandomRange(NextPointTIme);
			CurrentNextTime = 0.0f;
		}
		
		/// <summary>
		/// The destination is the player's own position with no offset.
		/// </summary>
		public void RandomTargetPowrut()
		{
			float _x =  Random.Range(-PlayerRange.x,PlayerRange.x);
			float _y =  Random.Range(-PlayerRange.y,PlayerRange.y);
			Vector3 _playerpos = PlayerControler.Instance.transform.position;
			TargetArea = new Vector3(_playerpos.x,_playerpos.y,0);
			CurrentNextPointTime = GameHelper.RandomRange(NextPointTIme);
			CurrentNextTime = 0.0f;
		}
		
		// Use this for initialization
		void Awake () 
		{
			Pozycja = transform;
			
			// Reading Z_2 advances ZMenager's counter, so each pet gets its own depth.
			ZPosition = ZMenager.Instance.Z_2;
			RandomTargetArea();
			
			
			// Integer Random.Range excludes the upper bound, giving 0, 1 or 2: one pet in three
			// starts idle.
			int _state = Random.Range(0,3);
			

			
			if(_state == 0)
			{
				StanPeta = EPetState.Stanie;
			}
			else
			{
				StanPeta = EPetState.Latanie;
			}
			 
			CurrentSleepTime = GameHelper.RandomRange(SleepTime);
			CurrentActiveTime = GameHelper.RandomRange(ActiveTime);
			CurrentTIme = 0.0f;
			Target = null;
			
			
			PlayerStartRange = new Vector2(2,2);
			float _x =  Random.Range(-PlayerStartRange.x,PlayerStartRange.x);
			float _y =  Random.Range(-PlayerStartRange.y,PlayerStartRange.y);
			
			Vector3 _playerpos = PlayerControler.Instance.transform.position;
			_playerpos.z = ZPosition;
			_playerpos.x = _playerpos.x + _x;
			_playerpos.y = _playerpos.y + _y;
			
			Pozycja.position = _playerpos;
		}
		
		void Start () 
		{
		}
		
		// Update is called once per frame
		void Update () 
		{
			
			// The clock advances after the state step, so a timer reset inside Stanie or Latanie
			// still counts this frame's deltaTime.
			SterowaniePetem();
			CurrentTIme += Time.deltaTime;
		}
	}
}
