/*
 * Represents an item lying in the level. Awake caches the sprite renderer, 2D rigidbody and child
 * trigger, and CreateItem or RecreateItem copy the item's sprite and map icon onto them. Start
 * broadcasts a spawn event when an item is already set and registers a map icon at the current
 * position, which OnPrepareDestroy removes again.
 */
using GameGUI;
using GameHelpers;
using UnityEngine;

public class ItemLezacy : MonoBehaviour 
{    
    [System.NonSerialized]
    public GameItem Item;
    [System.NonSerialized]
    public SpriteRenderer MySprite;
    private ItemLezacyTrigger Trigger;
    private Rigidbody2D Cialo;
    private GUILevelMapIcon Ikona; 

    public void CreateItem(GameItem _Item, bool _AddForce)
    {
        Item = _Item;
        MySprite.sprite = Item.GameIcon;
        Trigger.Item = _Item;

        // Ikona is assigned only in Start, so if this runs before Start, the icon update is
        // skipped and Start uses Item's icon instead.
        if (Ikona != null)
        {
            Ikona.Ikona = Item.Ikona_Gry;
        }

        Vector2 punchVector = GameHelper.LosowyKierunek360();

        if (_AddForce)
        {
            // The push is the direction vector scaled by 300.
            Cialo.AddForce(punchVector * 300);
        }        
    }

    public void RecreateItem(GameItem _Item)
    {
        Item = _Item;
        MySprite.sprite = Item.GameIcon;

        if (Ikona != null)
        {
            Ikona.Ikona = Item.Ikona_Gry;
        }
    }

    public void RecreateItemMap()
    {
        if (Ikona != null)
        {
            Ikona.Ikona = Item.Ikona_Gry;
            Ikona.KalkulujPokuj = true;
            Ikona.SpawnerPozycja = transform.position;
        }
    }

    private void OnPrepareDestroy()
    {
        LevelGui.LevelNewGUIControler.Instance.MapWindow.UsunIkoneItemu(gameObject);
    }

    private void Awake()
    {
        MySprite = gameObject.GetComponent<SpriteRenderer>();
        Cialo = gameObject.GetComponent<Rigidbody2D>();
        Trigger = gameObject.GetComponentInChildren<ItemLezacyTrigger>();
    }

    private void Start()
    {
        if (Item != null)
        {
            GameEvents.Broadcast<GameItem, Vector3>("Event_OnItemSpawn", Item, transform.position);
        }
        
        // Item may still be null here, so the icon is registered without an image.
        Ikona = LevelGui.LevelNewGUIControler.Instance.MapWindow.DodajIkoneItemu(gameObject, Item != null ? Item.Ikona_Gry : null, transform.position);
        Ikona.KalkulujPokuj = true;
        Ikona.SpawnerPozycja = transform.position;
    }
}
