/*
 * Gives a pet a periodic support action. While it holds no target, it counts down a random
 * interval, then picks a target and hands it to Kontroler, so PetController flies there at attack
 * speed. Within DystansByfowania of the target, Bufuj spawns the Buff and/or SkilAtak prefabs and
 * both targets are cleared. Target and Kontroler.Target must stay equal; if the controller drops
 * or replaces its target, this component abandons the run.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Pety
{
	public class PetSimpleBuffer : MonoBehaviour 
	{
		#region przypisywanie z edytora
		
		/*
		 * Specjalne komendy
		 */
		
		public  PetController   Kontroler = null;
		private Transform       Pozycja = null;
		
		/// <summary>
		/// Advances only while no target is held.
		/// </summary>
		private float 		 CurrentTime = 0.0f;
		private float 		 CurrentOdstepBufowaniaTime = 0.0f;
		
		/*
		 *  Pet bufuje bohatera czy potwory? 
		 */
		
		public bool BuffPlayer = false;
		public  GameObject   Buff = null; // Specjalny skil
		
		public  GameObject   SkilAtak = null; // Specjalny skil atak
		public bool RandomSkil = false;
		
		// Przydzielany obiekt do bufowania
		private GameObject   Target  = null; 
		
		// Ustawienie Promienia obrazen i dystansu bufowania
		// odstepy użyć skilla
		public  EPetColisionTeker   PriorytetyZbieraniaObiektow = EPetColisionTeker.PotworPotemGracz;
		public  float PromeinBufowania = 5;
		public  float DystansByfowania = 2;
		public Vector2 OdstepBufowania = new Vector2(4,7);
		
		#endregion
	
		#region funkcje
		
		public void Sterowanie()
		{
			Vector3 _pos1 = PlayerControler.Instance.transform.position;
			Vector3 _pos2 = Pozycja.position;
			_pos1.z = 0.0f;
			_pos2.z = 0.0f;
			
			// 1 - Pet ma aktualnei cel
			if(Target != null)
			{
				// A mismatch means the run was cancelled. Both sides are cleared, and because
				// CurrentTime was zeroed at the search, the next search waits a full interval.
				if(Kontroler.Target == null || Kontroler.Target != Target)
				{
					Kontroler.Target = null;
					Target = null;
					return;
				}
				
				Vector3 _pos_cel = Pozycja.position;
				Vector3 _pos_mon = Target.transform.position;
				_pos_cel.z = 0.0f;
				_pos_mon.z = 0.0f;
				float distance = Vector3.Distance(_pos_cel,_pos_mon);
				// Fires once per target and then releases it, so each search gives at most one
				// activation.
				if(distance <= DystansByfowania)
				{
					
					Bufuj();
		
					Kontroler.Target = null;
					Target = null;
				}
			}
			else 
			{
				if(Kontroler.Target != null)
				{
					// Stops the controller from chasing any target this component did not pick.
					Kontroler.Target = null;
				}
				
				CurrentTime += Time.deltaTime;
				if(CurrentTime >= CurrentOdstepBufowaniaTime)
				{
					CurrentTime = 0.0f;
					// The next interval is drawn before the search, so a search that finds nothing
					// still waits a full new interval before retrying.
					CurrentOdstepBufowaniaTime = GameHelper.RandomRange(OdstepBufowania);
					ZnajdzCel();
				}
			}
		}
		
		/// <summary>
		/// With RandomSkil set, Random.Range(0,10) yields 0–9 and values below 6 choose Buff, so
		/// Buff comes 6 times in 10 and SkilAtak 4 times in 10. Without RandomSkil, both prefabs
		/// spawn. A null prefab just skips its effect.
		/// </summary>
		private void Bufuj()
		{
			if(Target == null)
			{
				return;	
			}
			
			if(RandomSkil == true)
			{
				int _einte = Random.Range(0,10);
				if(_einte < 6)
				{
					if(Buff != null)
					{
						GameObject _object = ObjectPoolManager.CreatePooled(Buff,Target.transform.position,Quaternion.identity,EPoolOptions.DontUsePool);
						// Parented so the buff follows the target; the attack prefab stays where
						// it spawned.
						_object.transform.parent = Target.transform;
					}
				}
				else
				{
					if(SkilAtak != null)
					{
						GameObject _object2 = ObjectPoolManager.CreatePooled(SkilAtak,Target.transform.position,Quaternion.identity,EPoolOptions.DontUsePool);
					}
				}
			}
			else
			{
				if(Buff != null)
				{
					GameObject _object = ObjectPoolManager.CreatePooled(Buff,Target.transform.position,Quaternion.identity,EPoolOptions.DontUsePool);
					_object.transform.parent = Target.transform;
				}
				
				if(SkilAtak != null)
				{
					GameObject _object2 = ObjectPoolManager.CreatePooled(SkilAtak,Target.transform.position,Quaternion.identity,EPoolOptions.DontUsePool);
				}
			}
		}
		
		/// <summary>
		/// The single modes search one area. The combined modes fall back to the second area only
		/// when the first returns null. The result, possibly null, goes to both this component and
		/// Kontroler.
		/// </summary>
		private void ZnajdzCel()
		{
			GameObject _cel = null;
			
			// Flagi zbieraja zadeklarowane obiekty w odpowiedniej kolejnosci
			
			switch(PriorytetyZbieraniaObiektow)
			{
			case EPetColisionTeker.ObiektyKoloGracza:
				
				_cel = CeleKoloGracza();
				
				break;
				
			case EPetColisionTeker.ObiektyKoloPotwora:
				
				_cel = CeleKoloPotwora();
				
				break;
				
			case EPetColisionTeker.GraczPotemPotwor:
				
				_cel = CeleKoloGracza();
			
				if(_cel == null)
				{
					_cel = CeleKoloPotwora();
				}
				
				break;
				
			case EPetColisionTeker.PotworPotemGracz:
				
				_cel = CeleKoloPotwora();
			
				if(_cel == null)
				{
					_cel = CeleKoloGracza();
				}
				
				break;
			}
			
			Target = _cel;
			Kontroler.Target = _cel;
			
		}
		
		/*
		 *  Znajdż obiekt 
		 */
		
		public GameObject CeleKoloPotwora()
		{
			// The circle is centred on the pet itself. With BuffPlayer set, the search is skipped
			// and the player is returned.
			Vector3 _pos = Pozycja.position;
			_pos.z = 0.0f;
			GameObject _cel = null;
			Vector3 _colCenter = _pos;
			
			if(BuffPlayer == true)
			{
					_cel = PlayerControler.Instance.gameObject;
					
			}
			else
			{
				// Only solid colliders tagged Potwor or Boss on these layers count. One is chosen
				// with equal odds; an empty result leaves _cel null.
				var _array = Physics2D.OverlapCircleAll(_colCenter,PromeinBufowania,LayerHelper.DestroyableForMonsterFriendly);
				List<Collider2D> _col = new List<Collider2D>();
				
				foreach(Collider2D col in _array)
				{
					if(col.isTrigger)
					{
						continue;	
					}
					
					if(col.tag == "Potwor" || col.tag == "Boss")
					{
						_col.Add(col);	
					}
				}
				
				if(_col.Count > 0)
				{
					int _wylosowany = Random.Range(0,_col.Count);
					_cel = _col[_wylosowany].gameObject;
					_col.Clear();
				}
			}
			
			return _cel;
		}
		
		
			
		/*
		 *  Znajdż obiekt 
		 */
		
		public GameObject CeleKoloGracza()
		{
			// Same selection as CeleKoloPotwora, but the circle is centred on the player.
			Vector3 _pos = PlayerControler.Instance.transform.position;
			_pos.z = 0.0f;
			GameObject _cel = null;
			Vector3 _colCenter = _pos;
			
			
			
			if(BuffPlayer == true)
			{
					_cel = PlayerControler.Instance.gameObject;
					
			}
			else
			{
				var _array = Physics2D.OverlapCircleAll(_colCenter,PromeinBufowania,LayerHelper.DestroyableForMonsterFriendly);
				List<Collider2D> _col = new List<Collider2D>();
				
				foreach(Collider2D col in _array)
				{
					if(col.isTrigger)
					{
						continue;	
					}
					
					if(col.tag == "Potwor" || col.tag == "Boss")
					{
						_col.Add(col);	
					}
				}
				
				if(_col.Count > 0)
				{
					int _wylosowany = Random.Range(0,_col.Count);
					_cel = _col[_wylosowany].gameObject;
					_col.Clear();
				}
			}
			
			return _cel;
		}
		
		
		#endregion
		
		
		
		#region funkcje wbudowane
		
		void Awake () 
		{
			Pozycja = transform;
			
			CurrentTime = 0.0f;
			
			// The first search comes only after a full random interval from spawn.
			CurrentOdstepBufowaniaTime = GameHelper.RandomRange(OdstepBufowania);
			Target = null;
		}
		
		// Update is called once per frame
		void Update () 
		{
			Sterowanie();	
		}
		
		#endregion
	}
}
