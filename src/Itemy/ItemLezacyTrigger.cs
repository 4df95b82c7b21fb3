/*
 * Pickup zone for an item lying on the ground, placed on a child of an ItemLezacy. When the
 * player's non-trigger collider enters, the item is added if CanAdd and the backpack allow it.
 * Otherwise it is swapped for the equipped item it would replace. Leaving the zone makes the
 * parent rebuild its map state.
 */
using UnityEngine;

public class ItemLezacyTrigger : MonoBehaviour 
{    
    [System.NonSerialized]
    public GameItem Item;
    /// <summary>
    /// Found on the parent in Awake; used to redraw after swaps and exits.
    /// </summary>
    private ItemLezacy Rodzic;

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.isTrigger)
        {
            return;
        }

        if (other.tag == "Gracz")
        {
            Rodzic.RecreateItemMap();
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.isTrigger)
        {
            return;
        }

        if (other.tag == "Gracz")
        {
            if (!CanAdd())
            {
                return;
            }            

            if (PlayerControler.Instance.AktywneItemy.MogeDodacItem(Item))
            {
                PlayerControler.Instance.DodajItem(Item, true);
                if (Item != null)
                {
                    GameEvents.Broadcast<GameItem ,Vector3>("Event_OnItemConsume", Item, transform.position);
                }
                PlaySound(Item);
                // Destroys the parent object, so the whole ground item disappears, not just this
                // trigger.
                ObjectPoolManager.DestroyPooled(transform.parent.gameObject, EPoolOptions.DontUsePool);
            }
            else
            {
                // Swap path: the backpack returns the equipped item being replaced. The picked
                // item is added and its sound played, then this trigger holds the returned item
                // and the parent redraws it.
                GameItem BackItem = PlayerControler.Instance.AktywneItemy.PobierzZalozonyItem(Item);
                if (BackItem != null)
                {
                    PlayerControler.Instance.DodajItem(Item, true);
                    PlaySound(Item);
                    Item = BackItem;
                    Rodzic.RecreateItem(BackItem);
                }
                else
                {
                    GameDebug.LogWarning("ItemLezacyTrigger: Ln 44: zwrucono NULL jako item zalozny");
                }
            }
            
        }
    }

    private void PlaySound(GameItem _Item)
    {
        if (_Item == null)
        {
            return;
        }

        ItemSound dzwiek = ItemsDataBase.Instance.PobierzDzwiek(_Item);
        if (dzwiek != null)
        {
            GameSounds.PlaySound(dzwiek.Klip, transform.position);
        }

    }

    /// <summary>
    /// Health and energy pickups are refused while the current value is at or above the max stat
    /// truncated to int; for example, 100 of 100.7 health counts as full. Any other kind returns
    /// true.
    /// </summary>
    public bool CanAdd()
    {
        bool zwrot = true;

        switch (Item.Rodzaj)
        {
            case ERodzajItemu.Zycie:
                if (PlayerProfile.Instance.StatystykiGracza.IloscZycia >=
                    (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Zycie.FixedWartosc)
                {
                    zwrot = false;
                }
                break;

            case ERodzajItemu.Energia:
                if (PlayerProfile.Instance.StatystykiGracza.IloscEnergi >=
                    (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Energia.FixedWartosc)
                {
                    zwrot = false;
                }
                break;
        }
        return zwrot;
    }

    private void Awake()
    {
        Rodzic = transform.parent.gameObject.GetComponent<ItemLezacy>();
    }
}
