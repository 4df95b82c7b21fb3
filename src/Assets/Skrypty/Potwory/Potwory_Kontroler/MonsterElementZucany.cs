/*
 * Drives a thrown projectile. Awake records the start position. Start picks a range and a speed
 * from the Zasieg and Predkosc bounds and turns the object and its child particles toward
 * Kierunek. FixedUpdate pushes the rigidbody along Kierunek every physics step, and Update removes
 * the object once it has travelled the chosen range. Kierunek must be set through
 * OnBoltCreateDirection before Start, or the rotation is taken from a zero vector and the velocity
 * stays zero. On removal, either by range or by touching a non-trigger collider, DestroyThis
 * spawns either every listed object or one random one at the projectile's position.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Enemies
{
	public class MonsterElementZucany : MonoBehaviour
	{
		public Vector2 Zasieg = new Vector2(4, 9);
		public Vector2 Predkosc = new Vector2(6, 10);

		public bool ObrucParticleDoKierunku = true;
		public bool LosowySpawn = false;
		public bool KalkulujDMGPotwora;
		public List<GameObject> ObiektySpawnowane = new List<GameObject>();

		[System.NonSerialized]
		public Vector3 Kierunek = Vector3.zero;

		Rigidbody2D Cialo;
		float BierzacyCzas;
		CurrentPlayerStats StatyGracza;
		Vector2 PozycjaStartowa;
		Transform Pozycja;
		float OZasieg;
		float OPredkosc;

		public void ObrucObiekt(Vector3 dir) // Funkcja Obracajaca Obiekt
		{
			float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
			transform.rotation = Quaternion.Euler(0,0, angle); 
		}

		public float Angel(Vector3 dir)
		{
			return Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
		}

		void ObrucParticle()
		{
			ParticleSystem[] particles = gameObject.GetComponentsInChildren<ParticleSystem>();
			if(particles != null)
			{
				// The angle is negated and converted to radians, because startRotation takes
				// radians; e.g. Kierunek (0,1) gives 90°, so each particle starts at -π/2.
				float angel =  -Angel (Kierunek) * Mathf.Deg2Rad;
				for(int i=0; i<particles.Length; i++)
				{
					particles[i].startRotation = angel;
					particles[i].Play();
				}
			}
		}

		void Initialize()
		{
			StatyGracza = PlayerProfile.Instance.StatystykiGracza;
			PlayerStatistic Staty = PlayerProfile.Instance.StatystykiGracza.StatystykiGracza;
		}

		void DestroyThis()
		{
			if(ObiektySpawnowane == null)
				return;

			if(!LosowySpawn)
			{
				for(int i=0; i<ObiektySpawnowane.Count; i++)
				{
					Vector3 pozycja = transform.position;
					// Spawned objects take their depth from ZMenager's Z_2, not from the
					// projectile's own z.
					pozycja.z = ZMenager.Instance.Z_2;

					GameObject New = ObjectPoolManager.CreatePooled(ObiektySpawnowane[i], pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
					if(KalkulujDMGPotwora)
					{
						Event_MonsterPrepareDamage Message = new Event_MonsterPrepareDamage(true);
						// Each spawned object is asked to prepare monster damage; receivers are
						// optional, so objects without a handler are skipped without error.
						New.BroadcastMessage("MESSAGE_CREATE_ENEMEY_DAMAGE", Message, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
			else
			{
				if(ObiektySpawnowane.Count == 0)
					return;

				// The integer Random.Range excludes its upper bound, so ID already lies in
				// 0..Count-1.
				int ID = Random.Range(0, ObiektySpawnowane.Count);
				if(ID >= ObiektySpawnowane.Count)
					return;

				Vector3 pozycja = transform.position;
				pozycja.z = ZMenager.Instance.Z_2;
				
				GameObject New = ObjectPoolManager.CreatePooled(ObiektySpawnowane[ID], pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
				if(KalkulujDMGPotwora)
				{
					Event_MonsterPrepareDamage Message = new Event_MonsterPrepareDamage(true);
					New.BroadcastMessage("MESSAGE_CREATE_ENEMEY_DAMAGE", Message, SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		public void OnBoltCreateDirection(Vector3 _Kierunek)
		{
			Kierunek = _Kierunek;
		}
		
		void OnTriggerEnter2D(Collider2D other) 
		{
			// Trigger colliders are passed through; only a solid collider ends the flight.
			if(other.isTrigger)
			{
				return;
			}
			
			ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);
			DestroyThis();
		}

		void Awake()
		{
			Initialize();
			Pozycja = transform;
			PozycjaStartowa = Pozycja.position;
		}

		// Use this for initialization
		void Start () 
		{
			Cialo = GetComponent<Rigidbody2D>();
			BierzacyCzas = 0;
			ObrucObiekt(Kierunek);

			if(ObrucParticleDoKierunku)
			{
				ObrucParticle();
			}

			// Range and speed are chosen once here and then kept for the whole flight.
			OZasieg = GameHelper.RandomRange(Zasieg);
			OPredkosc = GameHelper.RandomRange(Predkosc);
		}
		
		// Update is called once per frame
		void Update () 
		{
			Vector2 Akutalna = Pozycja.position;
			// Distance is measured in 2D from the Awake position, so z never counts toward the
			// range.
			float Dlugosc = Vector2.Distance(PozycjaStartowa, Akutalna);
			if(Dlugosc >= OZasieg)
			{
				ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);
				DestroyThis();
			}
		}

		void FixedUpdate()
		{
			// Kierunek is not normalised, so its length scales the speed; e.g. (2,0) at speed 6
			// moves 12 units per second.
			Cialo.velocity = Kierunek * OPredkosc;
		}
	}
}
