/*
 * On a SzansaNaDebufa percent roll, broadcasts DebuffOnEnemy with the damaged enemy to this
 * object's hierarchy, only for non-timed player damage. It skips while GameEvents.Instance.Count
 * is positive and increments it after broadcasting.
 */
using UnityEngine;

namespace Itemy
{
	public class ItemBuffOnMonsterHit : MonoBehaviour 
	{
		public float SzansaNaDebufa=5;

		void Awake()
		{
			GameEvents.AddListener<GameObject,Event_ApplyDmg>("Event_OnEnemyTakeDamage",Event_OnEnemyTakeDamage);
		}
		
		void OnPrepareDestroy()
		{
			GameEvents.RemoveListener<GameObject,Event_ApplyDmg>("Event_OnEnemyTakeDamage",Event_OnEnemyTakeDamage);
		}


		public void Event_OnEnemyTakeDamage(GameObject _Sender,Event_ApplyDmg _Dmg)
		{
			bool Szansa = GameHelper.SzansaProcentowa(SzansaNaDebufa);

			if(!Szansa)
				return;


			if(_Dmg.KtoZadaalObrazenia!=EZadajacyObrazenia.Gracz)
				return;
			
			if(_Dmg.TypObrazen == EDamageTYpe.Czasowe)
				return ;


			if(GameEvents.Instance.Count>0)
				return;

			// DontRequireReceiver lets the hierarchy have no DebuffOnEnemy handler without raising
			// an error.
			gameObject.BroadcastMessage("DebuffOnEnemy",_Sender,SendMessageOptions.DontRequireReceiver);

			GameEvents.Instance.Count++;
			
		}
	}
}
