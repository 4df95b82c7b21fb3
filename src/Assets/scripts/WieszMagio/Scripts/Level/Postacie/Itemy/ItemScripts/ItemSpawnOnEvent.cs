/*
 * Spawns the ElementSpawnowany prefab on a chosen game event with SzansaNaSpawn percent chance, at
 * the event's position with z set to 0. The Event field selects which of four events is subscribed
 * in Awake, and OnPrepareDestroy removes the listener for the same value, so changing Event
 * between the two leaves the original listener registered. Every handler skips while
 * GameEvents.Instance.Count is positive and increments it after spawning. The two damage handlers
 * also filter by who dealt the damage and skip timed damage.
 */
using UnityEngine;

namespace Itemy
{
	public class ItemSpawnOnEvent : MonoBehaviour 
	{
		public EObiectEventTYpe Event;
		public GameObject ElementSpawnowany;
		public float SzansaNaSpawn=15;

		void Awake()
		{
			// Only one subscription is made; an Event value outside these four cases subscribes
			// nothing.
			switch(Event)
			{
			case EObiectEventTYpe.Event_OnPlayerTakeDamage:
				GameEvents.AddListener<Event_PlayerTakeDamage>("Event_OnPlayerTakeDamage",Event_OnPlayerTakeDamage);
				break;
			case EObiectEventTYpe.Event_OnEnemyTakeDamage:
				GameEvents.AddListener<GameObject,Event_ApplyDmg>("Event_OnEnemyTakeDamage",Event_OnEnemyTakeDamage);
				break;
			case EObiectEventTYpe.Event_OnEnemyDead:
				GameEvents.AddListener<GameObject>("Event_OnEnemyDead",Event_OnEnemyDead);
				break;
			case EObiectEventTYpe.Event_OnBoltDestroy:
				GameEvents.AddListener<Vector3,ETYpPOcisku>("Event_OnBoltDestroy",Event_OnBoltDestroy);
				break;
			}
		}
		
		void OnPrepareDestroy()
		{
			switch(Event)
			{
			case EObiectEventTYpe.Event_OnPlayerTakeDamage:
				GameEvents.RemoveListener<Event_PlayerTakeDamage>("Event_OnPlayerTakeDamage",Event_OnPlayerTakeDamage);
				break;
			case EObiectEventTYpe.Event_OnEnemyTakeDamage:
				GameEvents.RemoveListener<GameObject,Event_ApplyDmg>("Event_OnEnemyTakeDamage",Event_OnEnemyTakeDamage);
				break;
			case EObiectEventTYpe.Event_OnEnemyDead:
				GameEvents.RemoveListener<GameObject>("Event_OnEnemyDead",Event_OnEnemyDead);
				break;
			case EObiectEventTYpe.Event_OnBoltDestroy:
				GameEvents.RemoveListener<Vector3,ETYpPOcisku>("Event_OnBoltDestroy",Event_OnBoltDestroy);
				break;
			}
		}
		

		/// <summary>
		/// Spawns where a bolt was destroyed, whatever its type.
		/// </summary>
		public void Event_OnBoltDestroy(Vector3 _Poz,ETYpPOcisku _Pocisk)
		{
			bool Szansa = GameHelper.SzansaProcentowa(SzansaNaSpawn);
			
			if(!Szansa)
				return;
			

			
			if(GameEvents.Instance.Count>0)
				return;

			
			Vector3 Poz = _Poz;
			Poz.z=0;
			
			// The null prefab check comes after the roll and the gate, so a missing prefab spawns
			// nothing and leaves the counter unchanged.
			if(ElementSpawnowany==null)
				return;
			
			GameObject nowyObiekt = ObjectPoolManager.CreatePooled(ElementSpawnowany,Poz,Quaternion.identity,EPoolOptions.DontUsePool);
			
			

			GameEvents.Instance.Count++;
		
		}


		/// <summary>
		/// _Enemy must be non-null, as its transform is read before any null check.
		/// </summary>
		public void Event_OnEnemyDead(GameObject _Enemy)
		{
			bool Szansa = GameHelper.SzansaProcentowa(SzansaNaSpawn);
			
			if(!Szansa)
				return;
			
			
			if(GameEvents.Instance.Count>0)
				return;
			
			
			Vector3 Poz = _Enemy.transform.position;
			Poz.z=0;
			
			if(ElementSpawnowany==null)
				return;
			
			GameObject nowyObiekt = ObjectPoolManager.CreatePooled(ElementSpawnowany,Poz,Quaternion.identity,EPoolOptions.DontUsePool);

			GameEvents.Instance.Count++;
		}

		/// <summary>
		/// Fires only for non-timed damage dealt by the player, spawning at the damaged enemy
		/// passed as _Sender.
		/// </summary>
		public void Event_OnEnemyTakeDamage(GameObject _Sender,Event_ApplyDmg _Dmg)
		{
			bool Szansa = GameHelper.SzansaProcentowa(SzansaNaSpawn);
			
			if(!Szansa)
				return;
			
			
			
			if(_Dmg.KtoZadaalObrazenia!=EZadajacyObrazenia.Gracz)
				return;
			
			if(_Dmg.TypObrazen == EDamageTYpe.Czasowe)
				return ;


			if(GameEvents.Instance.Count>0)
				return;
			
			GameObject Enemy = _Sender;
			
			Vector3 Poz = Enemy.transform.position;
			Poz.z=0;
			
			if(ElementSpawnowany==null)
				return;
			
			GameObject nowyObiekt = ObjectPoolManager.CreatePooled(ElementSpawnowany,Poz,Quaternion.identity,EPoolOptions.DontUsePool);
			
		    GameEvents.Instance.Count++;
		}

		/// <summary>
		/// Fires for non-timed damage a monster deals to the player, spawning at that monster
		/// rather than at the player; events without an enemy reference are skipped.
		/// </summary>
		public void Event_OnPlayerTakeDamage(Event_PlayerTakeDamage _Enemy)
		{
			bool Szansa = GameHelper.SzansaProcentowa(SzansaNaSpawn);
			
			if(!Szansa)
				return;
			
			if(_Enemy.Enemey==null)
				return;
			
			if(_Enemy.KtoZadaalObrazenia!=EZadajacyObrazenia.Potwor)
				return;
			
			if(_Enemy.TypObrazen == EDamageTYpe.Czasowe)
				return ;


			if(GameEvents.Instance.Count>0)
				return;
			
			GameObject Enemy = _Enemy.Enemey;
			
			Vector3 Poz = Enemy.transform.position;
			Poz.z=0;
			
			if(ElementSpawnowany==null)
				return;
			
			GameObject nowyObiekt = ObjectPoolManager.CreatePooled(ElementSpawnowany,Poz,Quaternion.identity,EPoolOptions.DontUsePool);


		    GameEvents.Instance.Count++;
		}
	}

}
