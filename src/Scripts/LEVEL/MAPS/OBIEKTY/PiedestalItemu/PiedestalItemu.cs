/*
 * Item pedestal: Start draws a random item from group Grupa and shows its icon. When the player
 * touches it, ZaluzItem equips the item if there is room. Otherwise it swaps the item with the one
 * the player already wears. Only a clean pickup sets IsWziety, clears the sprite, spawns the
 * effects and blocks further pickups. A swap leaves the pedestal holding the player's old item, so
 * it can be swapped again.
 */
using UnityEngine;
using Itemy;
using DataBaseMenagers;
namespace Elementy
{
    public class PiedestalItemu : MonoBehaviour
    {
        public EItemyLosowane Grupa = EItemyLosowane.Specjalne;

        private GameItem Item;

        private bool IsWziety;

        public GameObject[] EfektyPoWzieciu;

        private SpriteRenderer Render;


        void Start()
        {

            // Losujemy i ustawiamy item
            Render = gameObject.GetComponent<SpriteRenderer>();

            // If the chosen group yields nothing, a second draw from all items follows. The
            // pedestal can still end up empty if that returns null too.
            Item = ItemsGenerator.Instance.LosujItem(Grupa, 100f, 0, 0, 0, false);

            if (Item != null)
            {
                Render.sprite = Item.GameIcon;
            }
            else
            {
                GameDebug.ThrowException("PiedestalItemu: Losuje z itemow wszytskich bo item ejst NULL");
                Item = ItemsGenerator.Instance.LosujItem(EItemyLosowane.Wszytskie, 100f, 0, 0, 0, false);
                if (Item != null)
                    Render.sprite = Item.GameIcon;
            }

        } // void Start ()

        void SpawnEfektowPoWzieciu()
        {
            // Effects spawn at the player's position, not at the pedestal.
            var myPos = PlayerControler.Instance.transform.position;

            if (EfektyPoWzieciu != null)
            {
                // spawnujemy efekty i nadajemy im time
                for (int ECounter = 0; ECounter < EfektyPoWzieciu.Length; ECounter++)
                {
                    ObjectPoolManager.CreatePooled(EfektyPoWzieciu[ECounter], myPos, Quaternion.identity, EPoolOptions.DontUsePool);

                }
            }

        }


        public void ZaluzItem()
        {
            // True means the player can take the item without giving one up.
            var ek = PlayerControler.Instance.AktywneItemy.MogeDodacItem(Item);

            if (ek)
            {
                // zakladamy item
                PlayerControler.Instance.DodajItem(Item, true, false);
            
                // rostajemy wiadomosc
                if (Item != null)
                    GameEvents.Broadcast<GameItem, Vector3>("Event_OnItemConsume", Item, transform.position); 
               
                // zmieniamy flage 
                IsWziety = true;

                Render.sprite = null;

                SpawnEfektowPoWzieciu();

                PlaySound(Item);

            }
            else 
            {
                // pobieramy item  z gracza
                var Pitem = PlayerControler.Instance.AktywneItemy.PobierzZalozonyItem(Item);

                // jezeli item jest nei pusty to zakladamy naelzy item
                if (Pitem != null)
                {
                    PlayerControler.Instance.DodajItem(Item, true, false);
                    PlaySound(Item);

                    Item = Pitem;
                    Render.sprite = Item.GameIcon;
                
                }
                else
                {
                    // With no worn item returned, nothing changes and the pedestal keeps its item.
                    GameDebug.LogWarning("PiedestalItemu: zwrucono NULL jako item zalozny");
                }
            }





        }
        void PlaySound(GameItem _Item)
        {
            if (_Item == null) return;

            var dzwiek = ItemsDataBase.Instance.PobierzDzwiek(_Item);

            if (dzwiek != null)
            {
                GameSounds.PlaySound(dzwiek.Klip, transform.position, false);
            }

        }


        void OnTriggerEnter2D(Collider2D other)
        {
            // Trigger colliders are ignored, so only the player's solid body reacts.
            if (other.isTrigger)
            {
                return;
            }
            if (IsWziety == true)
                return;


            if (other.tag == "Gracz")
            {
                if (Item != null)
                {
                    ZaluzItem();
                }
                else
                {
                    GameDebug.ThrowException("PiedestalItemu: Ln: 62 Item jest NULL: "); 
                }
            }


        } // void OnTriggerEnter2D(Collider2D other)
  



    }
}
