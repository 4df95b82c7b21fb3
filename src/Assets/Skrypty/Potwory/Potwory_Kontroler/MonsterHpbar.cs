/*
 * Shows a monster's health on a UI slider. AddHpBar loads the PasekHP prefab from Resources,
 * creates it at the monster's position and parents it to the monster. CreateBar must then run on
 * the bar so that it finds the MonsterStatisticController on its parent. Only after that does
 * UpdateBar write the health percentage into the slider, clamped to 0–100.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Enemies
{
	public class MonsterHpbar : MonoBehaviour 
	{
		public Slider PasekHp;

		MonsterStatisticController Kontroler;
		bool isredy;

		[NonSerializedAttribute()]
		[HideInInspector()]
		public bool IsDisable = false;

		public static GameObject AddHpBar(GameObject _Obiekt)
		{
			MonsterStatisticController Kontroler = _Obiekt.GetComponent<MonsterStatisticController>();
			if(Kontroler == null)
			{
				Debug.Log("Huj Brak Kontrolera");
				return null;
			}

			GameObject ResourceBar = Resources.Load<GameObject>("Globalne/PasekHP");
			Vector3 pozycja = _Obiekt.transform.position;
			GameObject BarGameObject = ObjectPoolManager.CreatePooled(ResourceBar, pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
			BarGameObject.transform.SetParent(_Obiekt.transform);
			
			return BarGameObject;
		}

		public void CreateBar()
		{
			Kontroler = transform.parent.GetComponent<MonsterStatisticController>();
			if(Kontroler != null)
			{
				isredy = true;
			}
			else
			{
				Debug.Log ("MonsterHpbar: Brak kontrolera");
				IsDisable = true;
			}
		}
		
		public void UpdateBar()
		{
			if(!isredy)
			{
				Debug.Log ("MonsterHpbar: Nie jest Redy");
				return;
			}
			
			float MaxHp = Kontroler.Statystyki.Zycie.FixedWartosc;
			float Hp = Kontroler.Statystyki.WartoscZycia;
			
			// Negative health is shown as an empty bar rather than a value below zero.
			if(Hp < 0 )
				Hp = 0;
			
			int Result = (int)GameHelper.WartoscProcentowa(MaxHp, Hp);
			if(Result < 0)
				Result = 0;
			if(Result > 100)
				Result = 100;
			PasekHp.value = Result;
		}
	}
      
}
