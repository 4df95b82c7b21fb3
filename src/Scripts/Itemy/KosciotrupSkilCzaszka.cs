/*
 * Drives a homing skull projectile. At start it picks a random enemy tagged Potwor or Boss within
 * Dystansszukania on the monster layer, aims at it and draws a speed from the Predkosc range. Each
 * frame Update recomputes the flat direction to the target and advances the lifetime counter,
 * while FixedUpdate sets the rigidbody velocity and eases its rotation toward that direction. The
 * skull is removed when its target is gone, when its lifetime is ready, or when it touches a
 * non-trigger enemy collider, which receives an OnApplyDamage message. When the search found no
 * target, any SpawnOnDestroy component is disabled first.
 */
using UnityEngine;
using System.Collections.Generic;
using Itemy;
using System;
using Enemies;
using Specjalne;

namespace Itemy
{
	public class KosciotrupSkilCzaszka : MonoBehaviour
	{
		/// <summary>
		/// Lifetime counter advanced by deltaTime in Update; once IsRedy is true the skull is
		/// removed.
		/// </summary>
		public Enemies.Licznik CzasZycia;
		
		[NonSerialized]
		public Vector3 Kierunek = Vector3.zero;
		
		public bool ObrucParticleDoKierunku = true;												//! Czy parcicle maja byc obracane wraz z czaszka
		[Tooltip("TRUE - Czsazki zadaja obrazenia jka gracz i moga wywolywac same kolejne czaszki")]
		public bool ReakcjaLancuchowa = true;													//! Czy czaszki ulegaja niszczeniu przy zderzeniach i zadaja obrazenia jka gracz
		/// <summary>
		/// Minimum and maximum speed; Start draws one value and keeps it for the whole flight.
		/// </summary>
		public Vector2 Predkosc = new Vector2(3,8);
		public float Obrazenia = 20.0f;															//! Obraezenia zdawane wrogom
		public float Dystansszukania = 12.0f;													//! Dystans w ktorym zostaje odnaleziony przeciwnik
		
		private Transform Target;																//! Najlepszy kandydat na cel
		private Transform Pozycja;																//! pozycja czaszki
		private Rigidbody2D Cialo;																//! Cialo fizyczne
		/// <summary>
		/// Slerp factor applied each FixedUpdate; 0.94 moves the rotation 94% of the way toward the
		/// target angle per step.
		/// </summary>
		private float SzybkoscObrotu = 0.94f;													//! Im bardziej tym wolniej
		private List<Transform> PozycjeSpawnu = new List<Transform>();							//! Pozycje spawnu, tymczasowe
		private float BierzacyCzas;																//! Ile max czasu istnieje czaszka
		private float OPredkosc;																//! Predkosc nadawania na obiekt
		
		/// <summary>
		/// True only when the last search found no candidate. It decides whether spawning on
		/// destroy is disabled, so a target that dies mid-flight still lets the spawn happen.
		/// </summary>
		private bool TargetNull;																//! W chwili zniszczenia tak jest targetn = null
		
		private ParticleSystem[] particle;														//! Particle system obiektu
		
		public void ZnajdzWrogow()
		{
		    var cols = Physics2D.OverlapCircleAll (this.transform.position, Dystansszukania, LayerHelper.Monsters);
		    
		    PozycjeSpawnu.Clear ();
		   	Target = null;
		   	
		    // Only colliders tagged Potwor or Boss become candidates; other colliders on the layer
		    // are ignored.
		    if (cols != null && cols.Length > 0)
		    {
				foreach (var c in cols) {
					if (c.tag == "Potwor" || c.tag == "Boss") {
						PozycjeSpawnu.Add(c.transform);
					}
				}
			}
			
			if (PozycjeSpawnu.Count > 0) {
				// The integer Range excludes its upper bound, so r is always a valid index; e.g.
				// with 3 candidates r is 0, 1 or 2.
				int r = UnityEngine.Random.Range(0, PozycjeSpawnu.Count);
				
				Target = PozycjeSpawnu[r];
				TargetNull = false;
			}
			else {
				TargetNull = true;
			}
		}
		
		//! kalkuluje kierunek pociskuc
		private void KalkulujKierunek()
		{
		    if (Target == null) {return;}
		    
		    var t = Pozycja.position;
		    var tt = Target.position;
		    
		    // Zeroing z keeps the direction in the 2D plane, so depth does not shrink the x and y
		    // parts after normalizing.
		    t.z = 0.0f;
		    tt.z = 0.0f;
		    
		    Kierunek = tt - t;
		    Kierunek = Kierunek.normalized;
		}
		
		public void ObrucObiekt(Vector3 dir)
		{
			var angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
			this.transform.rotation = Quaternion.Euler(0.0f, 0.0f, angle);
		}
		
		public void ObrucPotwora(Vector3 dir)
		{
		    var angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
		    var qt = Quaternion.Slerp(Pozycja.rotation, Quaternion.Euler(0.0f, 0.0f, angle), SzybkoscObrotu);
			var zr = qt.eulerAngles.z;
		    Cialo.MoveRotation (zr);
		}
		
		//! WAzyc kat
		public float Angel(Vector3 dir)
		{
			return Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
		}
		
		//! obraca particle we wlasciwym kierunku
		private void ObrucParticle()
		{
			if (particle == null) {return;}
			
			// Particle start rotation takes radians, with the sign opposite to the object's angle.
			var angel = -Angel(Kierunek) * Mathf.Deg2Rad;
			
			for (int i = 0; i < particle.Length; ++i) {
				particle[i].startRotation = angel;
			}
		}
		
		//##################################################
		
		private void Awake()
		{
			Pozycja = this.transform;
			particle = this.gameObject.GetComponentsInChildren<ParticleSystem>();
		}

		// Use this for initialization
		private void Start ()
		{
		    ZnajdzWrogow ();
		    KalkulujKierunek ();
		    // Cialo must be set here, because FixedUpdate uses it from the first physics step
		    // onward.
		    Cialo = GetComponent<Rigidbody2D> ();
		    BierzacyCzas = 0.0f;
		    
		    ObrucObiekt (Kierunek);
		    if (ObrucParticleDoKierunku) {
			}
			
			OPredkosc = GameHelper.RandomRange(Predkosc);
		}
		
		// Update is called once per frame
		private void Update ()
		{
		    // A destroyed target compares equal to null in Unity, so this covers both no target
		    // found and a target removed mid-flight.
		    if (Target == null) {
				
				if (TargetNull) {
					var sp = this.gameObject.GetComponent<Specjalne.SpawnOnDestroy>();
					if (sp != null) {
						sp.DisableSpawn = true;
					}
				}
				
				ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
		    	return;
		    }
		    
		    KalkulujKierunek ();
		    
		    if (ObrucParticleDoKierunku) {
			}
			
			TargetNull = false;
			
			CzasZycia.CurrentValue += Time.deltaTime;
			if (CzasZycia.IsRedy)
			{
				ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
			}
		}
		
		private void FixedUpdate()
		{
			Cialo.velocity = Kierunek * OPredkosc;
			
			ObrucPotwora (Kierunek);
		}
		
		//--------------------------
		
		private void OnTriggerEnter2D(Collider2D other)
		{
			// Trigger colliders are skipped, so only solid enemy bodies take the hit.
			if (other.isTrigger) {return;}
			
			if (other.tag == "Potwor" || other.tag == "Boss") {
				var zad = EZadajacyObrazenia.Gracz;
				// With ReakcjaLancuchowa off, the damage is credited as Zabijacz instead of Gracz.
				if (!ReakcjaLancuchowa) {
					zad = EZadajacyObrazenia.Zabijacz;
				}
				
				var ev = new Event_ApplyDmg(Obrazenia, EDamageTYpe.Bezposrednie, zad);
				ev.ZadajacyObrazenia = null;
				
				other.gameObject.BroadcastMessage("OnApplyDamage", ev, SendMessageOptions.DontRequireReceiver);
				ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
			}
		}
			
	}
}
