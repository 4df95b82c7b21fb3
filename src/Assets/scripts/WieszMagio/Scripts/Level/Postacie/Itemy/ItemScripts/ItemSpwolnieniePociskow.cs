/*
 * When a monster bolt is created within PromienSpowolnienia of the player, rolls
 * SzansanaSpowolnienie percent and lowers that bolt's Predkosc by the amount GameHelper derives
 * from WartoscSpowolnienia. It then increments the shared GameEvents counter and skips while that
 * counter is positive.
 */
using UnityEngine;

namespace Itemy
{
	public class ItemSpwolnieniePociskow : MonoBehaviour 
	{
		public float WartoscSpowolnienia=50;
		public float SzansanaSpowolnienie=20;
		public float PromienSpowolnienia=9;
		
		void Awake()
		{
			GameEvents.AddListener<MonsterBolt>("Event_OnMonsterBoltCreate",Event_OnMonsterBoltCreate);
		}
		
		void OnPrepareDestroy()
		{
			GameEvents.RemoveListener<MonsterBolt>("Event_OnMonsterBoltCreate",Event_OnMonsterBoltCreate);
		}
		
		public void Event_OnMonsterBoltCreate(MonsterBolt _Value)
		{

			if(_Value==null)
				return;

			bool Szansa = GameHelper.SzansaProcentowa(SzansanaSpowolnienie);

			if(Szansa==false)
				return;




			if(GameEvents.Instance.Count>0)
				return;


			// Assigning to Vector2 drops z, so the distance is measured in the XY plane only.
			Vector2 pos1 = PlayerControler.Instance.transform.position;
			Vector2 pos2  = _Value.gameObject.transform.position;

			float Odleglosc = Vector2.Distance(pos1,pos2);

			// The range check comes after the roll and the gate, so an out-of-range bolt leaves
			// the counter unchanged.
			if(Odleglosc>PromienSpowolnienia)
				return;

			float predkosc = _Value.Predkosc;

			predkosc -= GameHelper.WartoscProcentowaZLiczby(predkosc,WartoscSpowolnienia);

			_Value.Predkosc = predkosc;
			GameEvents.Instance.Count++;
		}
	}
}
