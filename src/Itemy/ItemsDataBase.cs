/*
 * Keeps the game's item catalogue as a singleton that is found lazily in the scene. On first
 * access it gathers the ItemsContainer components under this object, initializes them and indexes
 * them by group. It then removes items already held in the player profile and builds the sound
 * tables. Lookups go from group to container, to the rarity list, to an item key. Taking an item
 * removes it from its container and records it in ItemyPobrane, which later lookups check first.
 * Debug helpers list every item and check for duplicate keys.
 */
using UnityEngine;

using System.Collections.Generic;

public class ItemsDataBase : MonoBehaviour
{
    /// <summary>
    /// Cached singleton, filled on the first Instance access.
    /// </summary>
    static private ItemsDataBase ObiectInstance;

    public GameObject MenagerLotu;
    public ItemSound[] DzwiekiItemow;

    /// <summary>
    /// Sounds keyed by item kind cast to int; consulted only when the key table has no entry.
    /// </summary>
    private Dictionary<int, ItemSound> RoSounds = new Dictionary<int, ItemSound>();
    /// <summary>
    /// Sounds keyed by item key; these take precedence over kind-based sounds.
    /// </summary>
    private Dictionary<string, ItemSound> KoSounds = new Dictionary<string, ItemSound>();

    [System.NonSerialized]
    public List<ItemsContainer> KonteneryItemow;
    [System.NonSerialized]
    public Dictionary<EItemGroup, ItemsContainer> Kontenery;

    /// <summary>
    /// Items taken out of the containers, keyed by Klucz; UsunItem, PobierzItemStartowy and
    /// DodajDoPobranych add to it.
    /// </summary>
    [System.NonSerialized]
    /// <summary>
    /// Zawiera wszytskie itemy ktore sa pobrane
    /// </summary>
    public Dictionary<string, GameItem> ItemyPobrane = new Dictionary<string, GameItem>();

    static public ItemsDataBase Instance
    {
        get
        {
            if (ObiectInstance == null)
            {
                ObiectInstance = FindObjectOfType<ItemsDataBase>();
                if (ObiectInstance == null)
                {
                    GameDebug.ThrowException("Nie Znalazlem obiketu: ElementDataBase");
                }
                // The database is built here, once, on the first access.
                ObiectInstance.CreateDataBase();
            }
            return ObiectInstance;
        }
    }

    public void DodajDoPobranych(GameItem _Item)
    {
        // A second item with the same key is reported through ThrowException rather than
        // overwriting the first.
        if (!ItemyPobrane.ContainsKey(_Item.Klucz))
        {
            ItemyPobrane.Add(_Item.Klucz, _Item);
        }
        else
        {
            GameDebug.ThrowException("ItemsDataBase: Ln 95: Klucz itemu sitnieje juz na liscie");
        }
    }

    public void CreateDataBase()
    {
        if (KonteneryItemow == null)
        {
            KonteneryItemow = new List<ItemsContainer>();
        }
        if (Kontenery == null)
        {
            Kontenery = new Dictionary<EItemGroup, ItemsContainer>();
        }

        // The default overload skips inactive children and also includes a container on this
        // object itself.
        ItemsContainer[] Items = gameObject.GetComponentsInChildren<ItemsContainer>();

        for (int i = 0; i < Items.Length; i++)
        {
            KonteneryItemow.Add(Items[i]);
        }

        for (int i = 0; i < KonteneryItemow.Count; i++)
        {
            ItemsContainer Item = KonteneryItemow[i];
            Item.Initialize();
            // The first container of a group wins. Later ones are still initialized and kept in
            // KonteneryItemow, but cannot be reached by group.
            if (!Kontenery.ContainsKey(Item.Grupa))
            {
                Kontenery.Add(Item.Grupa, Item);
            }
            else
            {
                GameDebug.LogWarning("ItemsDataBase: Duplikat klucza w kontenerach: " + Item.Grupa.ToString());
            }
        }

        // Usuniecie itemów użwanych przez gracza 
        UsunItemyUzywanePrzezPlayera();
        InicjalizujDzwieki();
    }

    private void InicjalizujDzwieki()
    {
        if (DzwiekiItemow == null)
        {
            return;
        }

        for (int i = 0; i < DzwiekiItemow.Length; i++)
        {
            // UsunItemyUzywanePrzezPlayera selects the table; in both tables a repeated key is
            // skipped silently, so the first entry in DzwiekiItemow wins.
            if (DzwiekiItemow[i].UzyjKlucza)
            {
                string Klucz = DzwiekiItemow[i].KluczItemu;
                if (!KoSounds.ContainsKey(Klucz))
                {
                    KoSounds.Add(Klucz, DzwiekiItemow[i]);
                }
            }
            else
            {
                int Rodziaj = (int)DzwiekiItemow[i].RozajItemu;
                if (!RoSounds.ContainsKey(Rodziaj))
                {
                    RoSounds.Add(Rodziaj, DzwiekiItemow[i]);
                }
            }
        }
    }

    public ItemSound PobierzDzwiek(GameItem _Item)
    {
        ItemSound Sound = null;
        // TryGetValue leaves Sound null on a miss. For example, an item whose key has no entry
        // falls back to the sound for its kind, and if neither exists null is returned.
        KoSounds.TryGetValue(_Item.Klucz, out Sound);
        if (Sound == null)
        {
            RoSounds.TryGetValue((int)_Item.Rodzaj, out Sound);
        }

        return Sound;
    }

    public void PobierzWszytskieItemy(ref List<GameItem> _Itemy)
    {
        // This local shadows the Kontenery field. The containers come from ItemsGenerator in Debug
        // mode, not from this object's index.
        List<ItemsContainer> Kontenery = new List<ItemsContainer>();
        ItemsGenerator.Instance.PobierzKontenery(ref Kontenery, EItemyLosowane.Debug);
        // Dodanie itemów pobranych
        foreach (var Item in ItemyPobrane)
        {
            _Itemy.Add(Item.Value);
        }

        // Taken items come first, then each container's normal, rare and very rare lists in that
        // order.
        for (int i = 0; i < Kontenery.Count; i++)
        {
            PutItemToList(ref _Itemy, ref Kontenery[i].ItemyNormalne);
            PutItemToList(ref _Itemy, ref Kontenery[i].ItemyZadkie);
            PutItemToList(ref _Itemy, ref Kontenery[i].ItemyBardzoZadkie);
        }
    }

    private void PutItemToList(ref List<GameItem> _Itemy, ref List<GameItem> _Kontener)
    {
        for (int i = 0; i < _Kontener.Count; i++)
        {
            _Itemy.Add(_Kontener[i]);
        }
    }

    public void SprawdzItemy()
    {
        // Used only as a set of keys seen so far, across ItemyPobrane and every container list.
        Dictionary<string, string> Dziennik = new Dictionary<string, string>();
        List<ItemsContainer> Kontenery = new List<ItemsContainer>();
        ItemsGenerator.Instance.PobierzKontenery(ref Kontenery, EItemyLosowane.Debug);
        // Sprawdzenie itemów pobranych
        foreach (var Item in ItemyPobrane)
        {
            if (Dziennik.ContainsKey(Item.Value.Klucz))
            {
                GameDebug.ThrowException("ItemsDatabase: Ln 144: Klucz jest duplikatem: " + Item.Value.Klucz);
            }
            else
            {
                Dziennik.Add(Item.Value.Klucz, Item.Value.Klucz);
            }
        }

        // Sprawdzenie 
        for (int i = 0; i < Kontenery.Count; i++)
        {
            SprawdzKluczeNaLiscie(ref Dziennik, ref Kontenery[i].ItemyNormalne);
            SprawdzKluczeNaLiscie(ref Dziennik, ref Kontenery[i].ItemyZadkie);
            SprawdzKluczeNaLiscie(ref Dziennik, ref Kontenery[i].ItemyBardzoZadkie);
        }

        // Reports the number of distinct keys after all lists are checked.
        GameDebug.LogWarning("ItemsDataBase: ln: 161 Ilosc itemow dostepnych w grze: " + Dziennik.Count.ToString());
    }

    public void SprawdzKluczeNaLiscie(ref Dictionary<string, string> _Dziennik, ref List<GameItem> _Itemy)
    {
        for (int i = 0; i < _Itemy.Count; i++)
        {
            if (_Dziennik.ContainsKey(_Itemy[i].Klucz))
            {
                GameDebug.ThrowException("ItemsDatabase: Ln 167: Klucz jest duplikatem: " + _Itemy[i].Klucz);
            }
            else
            {
                _Dziennik.Add(_Itemy[i].Klucz, _Itemy[i].Klucz);
            }
        }
    }

    private void PutContainer(ItemsContainer _el)
    {

    }

    public GameItem PobierzItemStartowy(string _Klucz, ERodzajItemu _RodzajItemu)
    {
        GameItem ItemZwracany = null;
        ItemsContainer Kontener = ZnajdzKontener(EItemGroup.StartoweGracza);
        List<GameItem> Itemy = Kontener.ZnajdzItemyRodzaju(_RodzajItemu);

        // Linear search by key through the start container's items of the requested kind.
        if (Itemy.Count > 0)
        {
            for (int i = 0; i < Itemy.Count; i++)
            {
                if (Itemy[i].Klucz == _Klucz)
                {
                    ItemZwracany = Itemy[i];
                    break;
                }
            }

            // The item moves into ItemyPobrane only if the container confirms removal. A later
            // call for the same key no longer finds it in the container.
            if (Kontener.UsunItem(ItemZwracany))
            {
                if (!ItemyPobrane.ContainsKey(ItemZwracany.Klucz))
                {
                    ItemyPobrane.Add(ItemZwracany.Klucz, ItemZwracany);
                }
                else
                {
                    GameDebug.ThrowException("Item istnieje w itemach pobranych: " + ItemZwracany.Klucz);
                }
            }
        }
        // The returned start item is initialized before use.
        if (ItemZwracany != null)
        {
            ItemZwracany.Initialize();
        }
        else
        {
            GameDebug.ThrowException("ItemsDataBase: Brak pocisku startowego" + _Klucz);
        }
        return ItemZwracany;
    }
    /// <summary>
    /// Usówa Itemy ktore ma w bazie Playery
    /// </summary>
    public void UsunItemyUzywanePrzezPlayera()
    {
        CurrentPlayerStats CzS = PlayerProfile.Instance.StatystykiGracza;
        foreach (var Item in CzS.ItemyPodniesione)
        {
            // Unidentified items are logged and skipped instead of being passed to UsunItem.
            if (Item.Value.ItemNiezidentyfikowany())
            {
                GameDebug.Log("ItemsDatabase: Ln 233: W itemach poniesionych jest item Niezidentyfikowany: " + Item.Value.ToString());
                continue;
            }
            UsunItem(Item.Value);
        }
    }

    public GameItem ZnajdzItemTypu(TypItemu _Item)
    {
        // Sprwdzam czy jest w liscie itemow pobranych
        if (ItemyPobrane.ContainsKey(_Item.Klucz))
        {
            return ItemyPobrane[_Item.Klucz];
        }

        ItemsContainer Kontener = ZnajdzKontener(_Item.Grupa);
        if (Kontener == null)
        {
            GameDebug.ThrowException("Nie znalzalem ItemsContainer: " + _Item.ToString());
            return null;
        }
        List<GameItem> Lista = ZnajdzListeItemow(Kontener, _Item.Rarity);
        if (Lista == null)
        {
            GameDebug.ThrowException("Nie znalzalem listy itemow po rarrity List<GameItem> it:  " + _Item.ToString());
            return null;
        }

        // A found item stays in its container list, because this method only looks up. It is
        // initialized twice, once in ZnajdzItem and again below.
        GameItem NewItem = ZnajdzItem(_Item.Klucz, ref Lista);
        if (NewItem == null)
        {
            GameDebug.ThrowException("Nie znalzalem itemu po kluczu GameItem rez:  " + _Item.ToString());
            return null;
        }
        NewItem.Initialize();
        return NewItem;
    }

    public void UsunItem(TypItemu _Item)
    {
        ItemsContainer Kontener = ZnajdzKontener(_Item.Grupa);
        if (Kontener == null)
        {
            GameDebug.ThrowException("Nie znalzalem ItemsContainer: " + _Item.ToString());
            return;
        }
        List<GameItem> Lista = ZnajdzListeItemow(Kontener, _Item.Rarity);
        if (Lista == null)
        {
            GameDebug.ThrowException("Nie znalzalem listy itemow po rarrity List<GameItem> it:  " + _Item.ToString());
            return;
        }

        GameItem NewItem = ZnajdzItem(_Item.Klucz, ref Lista);
        if (NewItem == null)
        {
            GameDebug.ThrowException("Nie znalzalem itemu po kluczu GameItem rez:  " + _Item.ToString());
            return;
        }
        // Usuniecie z listy dostepnych itemow 
        if (Kontener.UsunItem(NewItem))
        {
            // dodanie do listy pobranych itemow
            if (ItemyPobrane.ContainsKey(NewItem.Klucz))
            {
                GameDebug.ThrowException("ItemsDataBase: Ln 322: DUPLIKAT KLUCZA itemu!. Na liscie Itemow pobranych istnieje juz taki item  " + _Item.ToString());
                return;
            }
            ItemyPobrane.Add(NewItem.Klucz, NewItem);
        }
    }

    public ItemsContainer ZnajdzKontener(EItemGroup _Grupa)
    {
        // The unidentified group never matches a container, even if the dictionary held one.
        if (_Grupa == EItemGroup.Niezidentyfikowany)
        {
            return null;
        }
        if (Kontenery.ContainsKey(_Grupa))
        {
            return Kontenery[_Grupa];
        }
        return null;
    }

    public List<GameItem> ZnajdzListeItemow(ItemsContainer _Kontener, EItemRarity _Rarity)
    {
        if (_Rarity == EItemRarity.NIezidentyfikowany)
        {
            return null;
        }

        if (_Kontener == null)
        {
            return null;
        }
        // Any other rarity value falls through to null.
        switch (_Rarity)
        {
            case EItemRarity.Normalny:
                return _Kontener.ItemyNormalne;
            case EItemRarity.Zadki:
                return _Kontener.ItemyZadkie;
            case EItemRarity.BardzoZadki:
                return _Kontener.ItemyBardzoZadkie;
        }
        return null;
    }

    public GameItem ZnajdzItem(string _Klucz, ref List<GameItem> _Itemy)
    {

        for (int i = 0; i < _Itemy.Count; i++)
        {
            if (_Itemy[i].Klucz == _Klucz)
            {
                // The first match by key is initialized before it is returned.
                _Itemy[i].Initialize();
                return _Itemy[i];
            }
        }
        return null;
    }
    private void Awake()
    {

    }

}
