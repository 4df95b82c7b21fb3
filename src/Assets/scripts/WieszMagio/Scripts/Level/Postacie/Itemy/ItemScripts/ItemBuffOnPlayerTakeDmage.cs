/*
 * On each player-damage event, rolls SzansaNaTalent percent and, if a Talent prefab is set,
 * creates a Talent instance at the player's position, parents it to the player and registers it
 * with the level GUI as a buff carrying this item's icon and tooltip. The damage event's contents
 * are not inspected and the shared counter is neither checked nor changed.
 */
using UnityEngine;
using LevelGui;
namespace Itemy
{
	public class ItemBuffOnPlayerTakeDmage : MonoBehaviour 
	{
		public float SzansaNaTalent=15;

		public GameObject Talent;
		public string TooltipTytol;
		public string TooltipOpis;
		public Sprite Ikona;

		void Awake()
		{
			GameEvents.AddListener<Event_PlayerTakeDamage>("Event_OnPlayerTakeDamage",Event_OnPlayerTakeDamage);
		}
		
		void OnPrepareDestroy()
		{
			GameEvents.RemoveListener<Event_PlayerTakeDamage>("Event_OnPlayerTakeDamage",Event_OnPlayerTakeDamage);
		}

		public void Event_OnPlayerTakeDamage(Event_PlayerTakeDamage _Enemy)
		{
			bool Szansa = GameHelper.SzansaProcentowa(SzansaNaTalent);
			
			if(!Szansa)
				return;


			if(Talent==null)
				return;
			
			GameObject obiekt = ObjectPoolManager.CreatePooled(Talent,PlayerControler.Instance.transform.position,Quaternion.identity,EPoolOptions.DontUsePool);

			// Parenting makes the spawned talent move with the player.
			obiekt.transform.parent = PlayerControler.Instance.transform;
		

			GameItem item = new GameItem(Ikona,TooltipTytol,TooltipOpis,obiekt);


			LevelNewGUIControler.Instance.DodajBuff(item.InterfaceIcon,obiekt,0,false,item);
		}
	}
}
