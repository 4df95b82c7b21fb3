/*
 * When a monster deals non-timed damage to the player, rolls SzansaNaPocisk percent and fires one
 * of the player's equipped spells from the player's position toward that monster. The spell object
 * comes from the big or small spell slot, chosen by RandomPocisk and UzyjDuzegoPocisku. Unlike
 * some sibling items, it does not check or update the shared GameEvents counter.
 */
using UnityEngine;

namespace Itemy
{
	public class ItemOdbiciePociskuPrzyDostaniu : MonoBehaviour 
	{
		public bool RandomPocisk= false;
		public bool UzyjDuzegoPocisku = true;
		
		public float SzansaNaPocisk=15;
		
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
			bool Szansa = GameHelper.SzansaProcentowa(SzansaNaPocisk);
			
			if(!Szansa)
				return;
			
			if(_Enemy.Enemey==null)
				return;
			
			if(_Enemy.KtoZadaalObrazenia!=EZadajacyObrazenia.Potwor)
				return;
			
			if(_Enemy.TypObrazen == EDamageTYpe.Czasowe)
				return ;
			
			
			
			
	
			
			Vector3 PozycjaPotwora = _Enemy.Enemey.transform.position;
			
			// Both positions have z zeroed so the direction stays in the XY plane; e.g. monster
			// (3,4,5) and player (0,0,2) give a direction of (0.6,0.8,0).
			PozycjaPotwora.z = 0;
			
			Vector3 PoxycjaGracza = PlayerControler.Instance.transform.position;
			
			PoxycjaGracza.z =0;
			
			Vector3 odleglosc = PozycjaPotwora - PoxycjaGracza;
			
			Vector3 ZnormalizowanaOdleglosc = odleglosc.normalized;


			GameObject OBiekt=null;

			if(!RandomPocisk)
			{
				if(UzyjDuzegoPocisku)
				{
					OBiekt = PlayerControler.Instance.AktywneItemy.CzarDuzy.Item.ObiektItemu;
				}
				else
				{
					OBiekt = PlayerControler.Instance.AktywneItemy.CzarMaly.Item.ObiektItemu;
				}
			}
			else
			{
				// Integer Random.Range excludes the upper bound, giving 0 to 7: values 5, 6 and 7
				// pick the big spell (3 in 8) and 0 to 4 pick the small one (5 in 8).
				int losuj = Random.Range(0,8);

				if(losuj>4)
				{
					OBiekt = PlayerControler.Instance.AktywneItemy.CzarDuzy.Item.ObiektItemu;
				}
				else
				{
					OBiekt = PlayerControler.Instance.AktywneItemy.CzarMaly.Item.ObiektItemu;
				}
			}

			if(OBiekt == null)
				return;
  
			GameObject nowyObiekt = ObjectPoolManager.CreatePooled(OBiekt,PoxycjaGracza,Quaternion.identity,EPoolOptions.DontUsePool);
			
			// The new spell gets its direction through OnBoltCreateDirection; objects without that
			// receiver are tolerated.
			nowyObiekt.BroadcastMessage("OnBoltCreateDirection",ZnormalizowanaOdleglosc,SendMessageOptions.DontRequireReceiver);
			
		}
	}
}
