/*
 * Spawns each prefab in Debufy at the target's position with z forced to 0, bypassing the pool,
 * and parents every copy to the target so it moves with it; DebuffOnEnemy does this only for
 * targets carrying a MonsterStatisticController.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Enemies
{
	public class MonsterDebuffPuter : MonoBehaviour {
		
		public List<GameObject> Debufy;
		
		public void PutDebuffs(GameObject _Ob)
		{
			if(Debufy == null)
				return;
			
			GameObject ObiektDocelowy = _Ob;
			Vector3 pozycja = ObiektDocelowy.transform.position;
			pozycja.z = 0;
			
			for(int i=0; i<Debufy.Count; i++)
			{
				GameObject Nowy = ObjectPoolManager.CreatePooled(Debufy[i], pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
				Nowy.transform.parent = _Ob.transform;
			}
		}
		
		public void DebuffOnEnemy(GameObject _Obj)
		{
			MonsterStatisticController Enemy = _Obj.GetComponent<MonsterStatisticController>();
			if(Enemy == null)
				return;
			
			PutDebuffs(_Obj);
		}
		
	}
}
