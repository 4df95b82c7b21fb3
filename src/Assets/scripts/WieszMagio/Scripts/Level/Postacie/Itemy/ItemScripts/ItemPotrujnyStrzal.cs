/*
 * When the player creates a small bolt, or a big bolt if SpawnujDuzyPocisk is set, rolls
 * SzansaNaSpawn percent and spawns two extra copies of that bolt at the same position, aimed 15
 * degrees to either side of the player's z rotation. Both handlers share the
 * GameEvents.Instance.Count gate: they skip while it is positive and increment it after spawning,
 * so a triggered volley also blocks other item effects that check the same counter while it stays
 * positive.
 */
using UnityEngine;

namespace Itemy
{
	public class ItemPotrujnyStrzal : MonoBehaviour 
	{
		public float SzansaNaSpawn = 5;

		public bool SpawnujDuzyPocisk = true;

		void Awake()
		{
			GameEvents.AddListener<Event_PlayerSpawnSmallBolt>("Event_OnSmallBoltCreate",Event_OnPlayerSpawnSmallBolt);
			GameEvents.AddListener<Event_PlayerSpawnSmallBolt>("Event_OnBigBoltCreate",Event_OnBigBoltCreate);
			
		}
		
		void OnPrepareDestroy()
		{
			GameEvents.RemoveListener<Event_PlayerSpawnSmallBolt>("Event_OnSmallBoltCreate",Event_OnPlayerSpawnSmallBolt);
			
			GameEvents.RemoveListener<Event_PlayerSpawnSmallBolt>("Event_OnBigBoltCreate",Event_OnBigBoltCreate);
		}
		
		public void Event_OnPlayerSpawnSmallBolt(Event_PlayerSpawnSmallBolt _Ob)
		{

			bool Szansa = GameHelper.SzansaProcentowa(SzansaNaSpawn);
			
			if(!Szansa)
				return;
			
					
			// The gate is checked after the roll, so a successful roll is discarded when another
			// effect has already raised the counter.
			if(GameEvents.Instance.Count>0)
				return;


			if(_Ob.Bolt==null)
				return;

			// The player's z Euler angle in degrees; e.g. facing 90 passes 75 and 105 to
			// KierunekZKonta for the two side bolts.
			float Y =  _Ob.Player.rotation.eulerAngles.z;

			Vector3 Kierunek = _Ob.Kierunek;
			Vector3 obrot = GameHelper.KierunekZKonta(Y-15);
			Vector3 obrot2 = GameHelper.KierunekZKonta(Y+15);
			
		
			GameObject obiekt = ObjectPoolManager.CreatePooled(_Ob.Bolt,_Ob.Pozycja,Quaternion.identity,EPoolOptions.DontUsePool);

			// Each copy is created without rotation and gets its direction only through this
			// broadcast.
			obiekt.BroadcastMessage("OnBoltCreateDirection",obrot,SendMessageOptions.DontRequireReceiver);

			GameObject obiekt2 = ObjectPoolManager.CreatePooled(_Ob.Bolt,_Ob.Pozycja,Quaternion.identity,EPoolOptions.DontUsePool);
			
			obiekt2.BroadcastMessage("OnBoltCreateDirection",obrot2,SendMessageOptions.DontRequireReceiver);

			GameEvents.Instance.Count++;

		}

		/// <summary>
		/// Same as the small-bolt handler, except the SpawnujDuzyPocisk check comes first, so when
		/// it is false no roll is made.
		/// </summary>
		public void Event_OnBigBoltCreate(Event_PlayerSpawnSmallBolt _Ob)
		{

			if(!SpawnujDuzyPocisk)
				return;

			bool Szansa = GameHelper.SzansaProcentowa(SzansaNaSpawn);
			
			if(!Szansa)
				return;
			
			
			if(GameEvents.Instance.Count>0)
				return;
			
			
			if(_Ob.Bolt==null)
				return;
			
			float Y =  _Ob.Player.rotation.eulerAngles.z;
			
			Vector3 Kierunek = _Ob.Kierunek;
			Vector3 obrot = GameHelper.KierunekZKonta(Y-15);
			Vector3 obrot2 = GameHelper.KierunekZKonta(Y+15);
			
			
			GameObject obiekt = ObjectPoolManager.CreatePooled(_Ob.Bolt,_Ob.Pozycja,Quaternion.identity,EPoolOptions.DontUsePool);
			
			obiekt.BroadcastMessage("OnBoltCreateDirection",obrot,SendMessageOptions.DontRequireReceiver);
			
			GameObject obiekt2 = ObjectPoolManager.CreatePooled(_Ob.Bolt,_Ob.Pozycja,Quaternion.identity,EPoolOptions.DontUsePool);
			
			obiekt2.BroadcastMessage("OnBoltCreateDirection",obrot2,SendMessageOptions.DontRequireReceiver);
			
			GameEvents.Instance.Count++;
			
		}

	}
}
