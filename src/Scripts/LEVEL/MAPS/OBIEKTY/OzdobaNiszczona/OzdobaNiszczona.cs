/*
 * A breakable decoration, destroyed when a player projectile enters its trigger. Start fetches its
 * loot list from LootMenager, but only while LootWlaczony is set. On a hit it makes one loot roll,
 * and the decoration is removed whether or not loot drops.
 */
using UnityEngine;
using Itemy;
using Elementy;
namespace Elementy
{
public class OzdobaNiszczona : MonoBehaviour
{
        public bool LootWlaczony = true;
        private ItemsGeneratorType[] Itemy;
        private float SzansanaLoot = 0.6f;	
	
	
    void OnTriggerEnter2D(Collider2D other) 
    {
        if (other.tag == "PociskGracza")
        {
            if (LootWlaczony)
            {
                if (Itemy != null)
                {
                    // One roll decides for the whole list: either every entry is spawned or none
                    // is.
                    var OkreslonyItem = GameHelper.SzansaProcentowa(SzansanaLoot);
                    if (OkreslonyItem == true)
                    {
                        for (int ElementCounter = 0; ElementCounter < Itemy.Length; ElementCounter++)
                        {
                            var pozycja = transform.position;
                            Itemy[ElementCounter].SpawnujItem(pozycja, false, 1f, true);
                        }

                    }

                }

            }

          // The decoration goes on any player projectile hit, with loot or without.
          ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);

        }
    }
	
	
	void Start () 
	{
        if (LootWlaczony)
        {
            Itemy = LootMenager.Instance.GetLoots(ELootTYpe.OzdobaNiszczona);
        }
        
	}
	
	
	
	
}
}
//        Elementy
