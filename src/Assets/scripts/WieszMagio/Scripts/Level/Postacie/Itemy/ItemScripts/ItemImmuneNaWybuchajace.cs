/*
 * Each time a bomb hits the player, writes 1 into the shared Event_Int_Value object it receives,
 * so code reading that object after listeners run sees the change.
 */
using UnityEngine;

namespace Itemy
{
	public class ItemImmuneNaWybuchajace : MonoBehaviour 
	{
		
		void Awake()
		{
			GameEvents.AddListener<Event_Int_Value>("Event_OnZabijaczBombHitPlayer",Event_OnZabijaczBombHitPlayer);
		}
		
		void OnPrepareDestroy()
		{
			GameEvents.RemoveListener<Event_Int_Value>("Event_OnZabijaczBombHitPlayer",Event_OnZabijaczBombHitPlayer);
		}
		
		public void Event_OnZabijaczBombHitPlayer(Event_Int_Value _Zabijacz)
		{
		
			_Zabijacz.Value = 1;
		}


	}
}
