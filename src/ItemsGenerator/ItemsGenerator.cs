/// <summary>
/// ItemsGenerator.cs
/// Typ: Skrypt
/// Silnik: Unity3D
/// Opis: Ma za zadanie zarz?dzanie generacj? itemów,
/// Instancj? jest przestrze? nazw jako obiekt gry podpi?ty na stae do sceny. Dostp do 
/// </summary>

using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using Pathfinding.Serialization.JsonFx;

/// <summary>
/// Ma za zadanie zarz?dzanie generacj? itemów, wypadaj?cych z przeciwników oraz pickupów spawnowanych przez generator mapy. Singleton.
/// </summary>
public class ItemsGenerator : MonoBehaviour
{
    /// <summary>
    /// Scieka do Prefabu obiektu na scenie.
    /// </summary>
    public const string MENAGER_NAME = "ItemsGeneratorManager";
    /// <summary>
    /// Scieka do Prefabu używanego przez generator.
    /// </summary>
    public const string ITEMS_GENERATOR_PREFAB_PATCH = "ItemsGenerator/Item";
    /// <summary>
    /// Instancja obiektu w przestrzeni nazw
    /// </summary>
    static ItemsGenerator ObiectInstance;
    /// <summary>
    /// Dostp do instancji
    /// </summary>
    public static ItemsGenerator Instance
    {
        // Resolves the shared generator lazily. It returns the cached static when one is set,
        // otherwise searches the scene, and as a last step creates a new GameObject named
        // MENAGER_NAME carrying the component. Adding the component runs Awake, which calls
        // Initialize, so even a freshly created instance has its prefab and database loaded before
        // it is returned.
        get
        {
            if (ObiectInstance == null)
            {
                // The scene search runs only while the cache is null. Unity's overloaded null
                // check also treats a destroyed component as null, so a destroyed instance is
                // looked up again or replaced.
                ObiectInstance = FindObjectOfType<ItemsGenerator>();
                if (ObiectInstance == null)
                {
                    GameObject temp = new GameObject(MENAGER_NAME);
                    ObiectInstance = temp.AddComponent<ItemsGenerator>();
                }
            }

            return ObiectInstance;
        }
    }

    /// <summary>
    /// Prefab obiektu pickupa itemu
    /// </summary>    
    public GameObject ItemPrefab;
    /// <summary>
    /// Odwoanie do BazyDanych
    /// </summary>
    public ItemsDataBase BazaDanych;

    /// <summary>
    /// Zwraca item o zadane nazwie, jesli taki istnieje
    /// </summary>
    /// <param name="_Klucz">Klucz itemu</param>
    /// <returns>Obiekt itemu</returns>
    public GameItem PobierzItemOKluczu(string _Klucz)
    {
        // Looks the key up in two stages: first the ItemyPobrane dictionary, then every container
        // of the Debug set, which is the widest set PobierzKontenery builds. The first container
        // whose ZnajdzPoKuczu returns an item wins, so the order of the Debug case decides which
        // entry is used when the same key appears in more than one container.
        GameItem item = null;
        if (BazaDanych.ItemyPobrane.ContainsKey(_Klucz))
        {
            item = BazaDanych.ItemyPobrane[_Klucz];
        }
        if (item == null)
        {
            List<ItemsContainer> ListaConenery = new List<ItemsContainer>();
            PobierzKontenery(ref ListaConenery, EItemyLosowane.Debug);
            for (int i = 0; i < ListaConenery.Count; i++)
            {
                GameItem temp = ListaConenery[i].ZnajdzPoKuczu(_Klucz);
                if (temp != null)
                {
                    item = temp;
                    break;
                }
            }
        }
        if (item != null)
        {
            // Initialize is called on the found item whichever of the two sources supplied it.
            item.Initialize();
            return item;
        }
        else
        {
            // Both the dictionary and the containers missed the key; the method logs a warning and
            // returns null, so callers must check the result.
            GameDebug.LogWarning("ItemsGenerator: Ln 145: Nie znalazlem itemu: " + _Klucz);
        }
        return null;
    }

    /// <summary>
    /// Zwraca ilosc zdefiniowanych kluczy
    /// </summary>    
    /// <returns>Ilosc itemow</returns>
    public int LiczKluczeItemow(EItemGroup _Grupa, EItemRarity _Rarity)
    {
        // Adds two counts: the ItemyPobrane entries matching both group and rarity, plus the full
        // length of the matching rarity list in the first Debug container whose Grupa equals
        // _Grupa. For example, 2 matching dictionary entries and a Zadki list of 5 give 7. The two
        // sources are summed without comparing keys.
        int ilosc = 0;

        foreach (KeyValuePair<string, GameItem> item in BazaDanych.ItemyPobrane)
        {
            if(item.Value.Grupa == _Grupa && item.Value.Rarity == _Rarity)
            { ilosc++; }
        }

        List<ItemsContainer> ListaConenery = new List<ItemsContainer>();
        PobierzKontenery(ref ListaConenery, EItemyLosowane.Debug);
        ItemsContainer items = null;

        for (int i = 0; i < ListaConenery.Count; i++)
        {
            if (ListaConenery[i].Grupa == _Grupa)
            {
                items = ListaConenery[i];
                break;
            }
        }

        if (items != null)
        {
            List<GameItem> lista = null;

            // Only Normalny, Zadki and BardzoZadki map to a list. Any other rarity leaves lista
            // null, so the result is then the dictionary count alone.
            if (_Rarity == EItemRarity.Normalny)
            {
                lista = items.ItemyNormalne;
            }
            if (_Rarity == EItemRarity.Zadki)
            {
                lista = items.ItemyZadkie;
            }
            if (_Rarity == EItemRarity.BardzoZadki)
            {
                lista = items.ItemyBardzoZadkie;
            }

            if (lista != null)
            {
                // Adds one per element, which amounts to adding lista.Count.
                for (int i = 0; i < lista.Count; i++)
                {
                    ilosc++;
                }
            }
        }

        return ilosc;
    }


    /// <summary>
    /// Zwraca ilosc zdefiniowanych kluczy
    /// </summary>    
    /// <returns>Ilosc itemow</returns>
    public int LiczKluczeItemowPodniesionych(EItemGroup _Grupa, EItemRarity _Rarity)
    {
        // Counts every ItemyPobrane entry whose Rarity matches, across all groups. No containers
        // are consulted here, unlike LiczKluczeItemow.
        int ilosc = 0;

        foreach (KeyValuePair<string, GameItem> item in BazaDanych.ItemyPobrane)
        {
            if (item.Value.Rarity == _Rarity)
            { ilosc++; }
        }

        return ilosc;
    }

    /// <summary>
    /// Zwraca liste kluczy do itemów które są odblokowane
    /// </summary>
    /// <param name="_Lista"></param>
    /// <param name="_Rarity"></param>
    public void PobierzKluczeItemowPobranych(ref List<ConsoleMessage> _Lista, EItemRarity _Rarity)
    {
        // Clears the caller's list first, so the list can be reused between calls. Entries from
        // ItemyPobrane with the requested rarity are added in yellow. A second pass then recolours
        // red each entry whose Message is a key in the player's ItemyPodniesione dictionary.
        _Lista.Clear();
        foreach (KeyValuePair<string, GameItem> item in BazaDanych.ItemyPobrane)
        {
            if (item.Value.Rarity == _Rarity)
            {
                ConsoleMessage temp = new ConsoleMessage(item.Value.Klucz, Color.yellow);
                _Lista.Add(temp);
            }
        }
        Dictionary<string, TypItemu> PodniesioneItemy = PlayerProfile.Instance.StatystykiGracza.ItemyPodniesione;
        for (int i = 0; i < _Lista.Count; i++)
        {
            if (PodniesioneItemy.ContainsKey(_Lista[i].Message))
            { _Lista[i].Kolor = Color.red; }
        }
    }

    /// <summary>
    /// Zwraca liste kluczy do itemów które są odblokowane
    /// </summary>
    /// <param name="_Lista"></param>
    /// <param name="_Grupa"></param>
    /// <param name="_Rarity"></param>
    public void PobierzKluczeItemow(ref List<ConsoleMessage> _Lista, EItemGroup _Grupa, EItemRarity _Rarity)
    {
        // Fills the caller's cleared list using the same two sources as LiczKluczeItemow.
        // Dictionary matches are added in yellow and entries from the container's rarity list in
        // white. A key present in both sources is listed twice, once in each colour.
        _Lista.Clear();
        foreach (KeyValuePair<string, GameItem> item in BazaDanych.ItemyPobrane)
        {
            if (item.Value.Grupa == _Grupa && item.Value.Rarity == _Rarity)
            {
                ConsoleMessage temp = new ConsoleMessage(item.Value.Klucz, Color.yellow);
                _Lista.Add(temp);
            }
        }

        List<ItemsContainer> ListaConenery = new List<ItemsContainer>();
        PobierzKontenery(ref ListaConenery, EItemyLosowane.Debug);
        ItemsContainer items = null;

        for (int i = 0; i < ListaConenery.Count; i++)
        {
            if (ListaConenery[i].Grupa == _Grupa)
            {
                items = ListaConenery[i];
                break;
            }
        }

        if (items != null)
        {
            List<GameItem> lista = null;

            if (_Rarity == EItemRarity.Normalny)
            {
                lista = items.ItemyNormalne;
            }
            if (_Rarity == EItemRarity.Zadki)
            {
                lista = items.ItemyZadkie;
            }
            if (_Rarity == EItemRarity.BardzoZadki)
            {
                lista = items.ItemyBardzoZadkie;
            }

            if (lista != null)
            {
                for (int i = 0; i < lista.Count; i++)
                {
                    ConsoleMessage temp = new ConsoleMessage(lista[i].Klucz, Color.white);
                    _Lista.Add(temp);
                }
            }
        }
        // The red pass runs last, so a picked-up key turns red whether it was added in yellow or
        // in white.
        Dictionary<string, TypItemu> PodniesioneItemy = PlayerProfile.Instance.StatystykiGracza.ItemyPodniesione;
        for (int i = 0; i < _Lista.Count; i++)
        {
            if (PodniesioneItemy.ContainsKey(_Lista[i].Message))
            { _Lista[i].Kolor = Color.red; }
        }
    }

    /// <summary>
    /// Stwarza pickupa z itemem o zadanym kluczu
    /// </summary>
    /// <param name="_Klucz">Klucz itemu</param>
    /// <param name="_Pozycja">Pozycja w wiatecie</param>
    public void DodajItemOKluczu(string _Klucz, Vector3 _Pozycja)
    {
        // Uses the same two-stage lookup as PobierzItemOKluczu, written out again here, so a
        // change to the lookup order has to be made in both methods.
        GameItem item = null;
        //Sprawdzam czy item z zadanym kluczem jest w pamieci
        if (BazaDanych.ItemyPobrane.ContainsKey(_Klucz))
        {
            item = BazaDanych.ItemyPobrane[_Klucz];
        }
        if (item == null)
        {
            //item nie jest w pamieci pobieram wszystkie kontenery
            List<ItemsContainer> ListaConenery = new List<ItemsContainer>();
            PobierzKontenery(ref ListaConenery, EItemyLosowane.Debug);
            for (int i = 0; i < ListaConenery.Count; i++)
            {
                //sprawdzam czy kontener zawiera zadany item
                GameItem temp = ListaConenery[i].ZnajdzPoKuczu(_Klucz);
                if (temp != null)
                {
                    item = temp;
                    break;
                }
            }
        }
        if (item != null)
        {
            Vector3 pozycja = _Pozycja;
            // The caller's z is discarded and replaced with Z_4 from ZMenager. Every spawn path in
            // this class does the same, so all pickups sit on that one depth.
            pozycja.z = ZMenager.Instance.Z_4;
            // Pickups from every spawn path in this class are created with
            // EPoolOptions.DontUsePool.
            GameObject pickup = ObjectPoolManager.CreatePooled(ItemPrefab, pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
            ItemLezacy itemLezacy = pickup.GetComponent<ItemLezacy>();
            // The item is initialised before CreateItem receives it, and the force flag is always
            // true on this path.
            item.Initialize();
            itemLezacy.CreateItem(item, true);
        }
        else
        {
            GameDebug.LogWarning("ItemsGenerator: Ln 145: Nie znalazlem itemu: " + _Klucz);
        }
    }

    /// <summary>
    /// Losuje item z puli i jeli znajdzie stwarza pickupa, zwraca true jeli itemy padly
    /// </summary>
    /// <param name="_Grupa"></param>
    /// <param name="_Szansa"></param>
    /// <param name="_Pozycja"></param>
    /// <param name="Wsp_Normalne"></param>
    /// <param name="Wsp_Zadkie"></param>
    /// <param name="Wsp_BardzoZadkie"></param>
    /// <param name="_AddForce"></param>
    /// <returns></returns>
	public bool LoasujItemWypadajacy(EItemyLosowane _Grupa, float _Szansa, Vector3 _Pozycja, int Wsp_Normalne = 0, int Wsp_Zadkie = 0, int Wsp_BardzoZadkie = 0, bool _AddForce = true)
	{
		// Delegates the whole roll to LosujItem, which returns either an initialised item or null.
		// _UsunZloto is not passed here, so its default of false applies. A pickup is spawned, and
		// true returned, only when an item dropped.
		GameItem item = LosujItem(_Grupa, _Szansa, Wsp_Normalne, Wsp_Zadkie, Wsp_BardzoZadkie);
        
		if(item != null)
		{
            Vector3 pozycja = _Pozycja;
			pozycja.z = ZMenager.Instance.Z_4;
			GameObject pickup = ObjectPoolManager.CreatePooled(ItemPrefab, pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
			ItemLezacy itemLezacy = pickup.GetComponent<ItemLezacy>();
			itemLezacy.CreateItem(item, _AddForce);
			return true;
		}
		return false;
	}

    /// <summary>
    /// Losuje item z puli i jeli znajdzie stwarza pickupa, zwraca true jeli itemy padly
    /// </summary>
    /// <param name="_Grupa"></param>
    /// <param name="_Szansa"></param>
    /// <param name="_Pozycja"></param>
    /// <param name="Wsp_Normalne"></param>
    /// <param name="Wsp_Zadkie"></param>
    /// <param name="Wsp_BardzoZadkie"></param>
    /// <param name="_AddForce"></param>
    /// <returns></returns>
    public bool LoasujItemWypadajacyFilter(EItemyLosowane _Grupa, bool _UsunFilter, ERodzajItemu _Filter ,float _Szansa, Vector3 _Pozycja, int Wsp_Normalne, int Wsp_Zadkie, int Wsp_BardzoZadkie, bool _AddForce)
    {
        // Same spawn path as above, but the roll goes through LosujItemFilter. Every weight and
        // the force flag must be supplied explicitly here because none has a default.
        GameItem item = LosujItemFilter(_Grupa, _UsunFilter, _Filter,_Szansa, Wsp_Normalne, Wsp_Zadkie, Wsp_BardzoZadkie);

        if (item != null)
        {
            Vector3 pozycja = _Pozycja;
            pozycja.z = ZMenager.Instance.Z_4;
            GameObject pickup = ObjectPoolManager.CreatePooled(ItemPrefab, pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
            ItemLezacy itemLezacy = pickup.GetComponent<ItemLezacy>();
            itemLezacy.CreateItem(item, _AddForce);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Losuje item z puli i jeli znajdzie stwarza pickupa, zwraca true jeli itemy padly
    /// </summary>
    /// <param name="_Item"></param>
    /// <param name="_Pozycja"></param>
    /// <param name="_AddForce"></param>
    /// <returns></returns>
    public bool LoasujItemWypadajacy(GameItem _Item, Vector3 _Pozycja, bool _AddForce)
    {
        // Skips the roll entirely and spawns the given item. Unlike DodajItemOKluczu, no
        // Initialize call is made, so the item is handed to the pickup in whatever state the
        // caller left it. A null item spawns nothing and returns false.
        GameItem item = _Item;

        if (item != null)
        {
            Vector3 pozycja = _Pozycja;
            pozycja.z = ZMenager.Instance.Z_4;
            GameObject pickup = ObjectPoolManager.CreatePooled(ItemPrefab, pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
            ItemLezacy itemLezacy = pickup.GetComponent<ItemLezacy>();
            itemLezacy.CreateItem(item, _AddForce);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Scales a drop chance by the LootMenager multiplier for the requested category. Debug, and
    /// any enum value without a case, return the chance unchanged. For example, if LootMenager.Buty
    /// held 1.5, a chance of 20 for Buty would become 30.
    /// </summary>
    private float GetRealChance(EItemyLosowane _Grupa, float _sznasa)
    {
        // Any chance above 98 bypasses scaling. A caller passing 100 therefore gets 100 even when
        // the category multiplier is below one.
        if(_sznasa > 98)
        {
            return _sznasa;
        }
        switch (_Grupa)
        {
            case EItemyLosowane.Buty:
                return LootMenager.Instance.Buty * _sznasa;

            case EItemyLosowane.Glowa:
                return LootMenager.Instance.Glowa * _sznasa;

            case EItemyLosowane.Pasywne:
                return LootMenager.Instance.Pasywne * _sznasa;

            case EItemyLosowane.Peleryna:
                return LootMenager.Instance.Peleryna * _sznasa;

            case EItemyLosowane.Pet:
                return LootMenager.Instance.Pet * _sznasa;

            case EItemyLosowane.Pocisk:
                return LootMenager.Instance.Pocisk * _sznasa;

            case EItemyLosowane.PociskSpecjalny:
                return LootMenager.Instance.PociskSpecjalny * _sznasa;

            case EItemyLosowane.Podstawowa:
                return LootMenager.Instance.Podstawowa * _sznasa;

            case EItemyLosowane.Rece:
                return LootMenager.Instance.Rece * _sznasa;

            case EItemyLosowane.SamePociski:
                return LootMenager.Instance.SamePociski * _sznasa;

            case EItemyLosowane.Specjalne:
                return LootMenager.Instance.Specjalne * _sznasa;
            
            case EItemyLosowane.SpecjalneBezPasywnych:
                return LootMenager.Instance.SpecjalneBezPasywnych * _sznasa;

            case EItemyLosowane.Ubrania:
                return LootMenager.Instance.Ubrania * _sznasa;

            case EItemyLosowane.UzywanePrzyKliknieciu:
                return LootMenager.Instance.UzywanePrzyKliknieciu * _sznasa;

            case EItemyLosowane.UzywanePrzyKliknieciuZCD:
                return LootMenager.Instance.UzywanePrzyKliknieciuZCD * _sznasa;

            case EItemyLosowane.Wszytskie:
                return LootMenager.Instance.Wszytskie * _sznasa;
                
            case EItemyLosowane.ZuzywajacySiePrzyWzieciu:
                return LootMenager.Instance.ZuzywajacySiePrzyWzieciu * _sznasa;

            case EItemyLosowane.Zycie:
                return LootMenager.Instance.Zycie * _sznasa;
            
            case EItemyLosowane.Debug:
                return _sznasa;
        }
        return _sznasa;
    }

    /// <summary>
    /// Losuje czy dany item padnie, jeli tak losuje z proporcjami jaki, zwraca null albo item
    /// </summary>    
    /// <param name="_Grupa"></param>
    /// <param name="_Szansa"></param>
    /// <param name="Wsp_Normalne"></param>
    /// <param name="Wsp_Zadkie"></param>
    /// <param name="Wsp_BardzoZadkie"></param>
    /// <param name="_UsunZloto">jesli true to usuwa klucze "item_gold_*"</param>
    /// <returns>Zwraca wylosowany item</returns>
	public GameItem LosujItem (EItemyLosowane _Grupa, float _Szansa, int Wsp_Normalne, int Wsp_Zadkie, int Wsp_BardzoZadkie, bool _UsunZloto = false)
    {
        //zaciagam proporcje z trudnosci
        TrudnoscOpis td = TrudnoscMenager.Instance.BierzacyPoziom;

        //sprawdzam czy itemm ma dostac bonus za machanie z itememe typu finda
        float szansa = GameHelper.WartoscProcentowaZLiczby(_Szansa, PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.MagicFind.FixedWartosc + td.Item_Szansa) + _Szansa;

        //sprawdzam ile do niego dodac z poswiaty
        int normalny = Wsp_Normalne + td.Item_Normalny;
        // At this point szansa already holds the base chance plus a percentage bonus taken from
        // the player's MagicFind and the difficulty's Item_Szansa. The rarity weights start from
        // the caller's values plus the difficulty's. For example, Wsp_Zadkie 2 plus Item_Zadki 3
        // gives 5 before the player's stat is added.
        int zadki = Wsp_Zadkie + td.Item_Zadki;
        int bzadki = Wsp_BardzoZadkie + td.Item_BardzoZadki;
        // The int cast truncates the player's fractional stat toward zero, so 1.9 adds 1 to the
        // Zadki weight.
        zadki += (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemZadki.FixedWartosc;
        bzadki += (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemBardzoZadki.FixedWartosc;

        // Life items get extra bonuses on top of the general ones. The chance bonus is again
        // computed from the caller's original _Szansa, not from the already boosted value, so the
        // two bonuses add rather than compound.
        if (_Grupa == EItemyLosowane.Zycie)
        {
            szansa += GameHelper.WartoscProcentowaZLiczby(_Szansa, PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.MagicFindItemuZycia.FixedWartosc);
            zadki += (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemZadkiZycia.FixedWartosc;
            bzadki += (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemBardzozadkiZycia.FixedWartosc;
        }

        // The category multiplier is applied after all bonuses, so it scales the bonuses as well,
        // unless the total already exceeds 98.
        szansa = GetRealChance(_Grupa, szansa);

        //sprawdzam czy item spadnie
        bool os = GameHelper.SzansaProcentowa(szansa);
        // A single roll decides whether anything drops at all. When it fails, no container is
        // touched and null is returned.
        if (!os)
        {
            return null;
        }

        //losuje item
        //pobieram kilka kontenerow zaleznych od wylosowanej grupy
        List<ItemsContainer> Lista = new List<ItemsContainer>();
        // PobierzKontenery appends to the list, which is why a fresh list is built for every roll.
        PobierzKontenery(ref Lista,_Grupa);
        if (Lista.Count == 0)
        {
            // An empty list means the category has no case in PobierzKontenery. If ThrowException
            // returns, the loop below is skipped and the method returns null.
            GameDebug.ThrowException("ItemsGenerator Ln 121: Kontenery z itemami sa puste");
        }

        //losuje z proporcjami ktorych kontenerow uzyc
        while (Lista.Count > 0)
        {
            // Picks a container by weight. When that container yields nothing, for example because
            // its rarity lists are empty or everything was filtered out, it is removed and the
            // draw is repeated over the remaining weights. The loop therefore runs at most as many
            // times as there were containers.
            int los = LosujWage(ref Lista);
            ItemsContainer obiekt = Lista[los];

            //na podstawie zwroconego obiektu zwracam item
            GameItem item = obiekt.LosujItem(normalny, zadki, bzadki,_UsunZloto);
            if (item != null)
            {
                // Only a successful pick is initialised before being returned.
                item.Initialize();
                return item;
            }
            //jesli nie znalazlem nic w kontenerze wywalam go i rozpoczynam losowanie
            Lista.RemoveAt(los);
        }
        // Reached only when every container in the category returned nothing.
        return null;
    }

    /// <summary>
    /// Follows the same chance, bonus, multiplier and weighted-container path as LosujItem, step
    /// for step, and differs only in calling the container's LosujItemFilter with _UsunFilter and
    /// _Filter. A change to the bonus rules in one method has to be repeated in the other.
    /// </summary>
    public GameItem LosujItemFilter(EItemyLosowane _Grupa, bool _UsunFilter, ERodzajItemu _Filter, float _Szansa, int Wsp_Normalne, int Wsp_Zadkie, int Wsp_BardzoZadkie)
    {
        //zaciagam proporcje z trudnosci
        TrudnoscOpis td = TrudnoscMenager.Instance.BierzacyPoziom;

        //sprawdzam czy itemm ma dostac bonus za machanie z itememe typu finda
        float szansa = GameHelper.WartoscProcentowaZLiczby(_Szansa, PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.MagicFind.FixedWartosc + td.Item_Szansa) + _Szansa;

        //sprawdzam ile do niego dodac z poswiaty
        int normalny = Wsp_Normalne + td.Item_Normalny;
        int zadki = Wsp_Zadkie + td.Item_Zadki;
        int bzadki = Wsp_BardzoZadkie + td.Item_BardzoZadki;
        zadki += (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemZadki.FixedWartosc;
        bzadki += (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemBardzoZadki.FixedWartosc;

        if (_Grupa == EItemyLosowane.Zycie)
        {
            szansa += GameHelper.WartoscProcentowaZLiczby(_Szansa, PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.MagicFindItemuZycia.FixedWartosc);
            zadki += (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemZadkiZycia.FixedWartosc;
            bzadki += (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemBardzozadkiZycia.FixedWartosc;
        }
        // The category multiplier is again applied after the player and difficulty bonuses, with
        // the same bypass above 98.
        szansa = GetRealChance(_Grupa, szansa);

        //sprawdzam czy item spadnie
        bool os = GameHelper.SzansaProcentowa(szansa);
        if (!os)
        {
            return null;
        }

        //losuje item
        //pobieram kilka kontenerow zaleznych od wylosowanej grupy
        List<ItemsContainer> Lista = new List<ItemsContainer>();
        PobierzKontenery(ref Lista, _Grupa);
        if (Lista.Count == 0)
        {
            // An empty container list is reported the same way as in LosujItem, and if the report
            // returns, the method ends with null.
            GameDebug.ThrowException("ItemsGenerator Ln 121: Kontenery z itemami sa puste");
        }

        //losuje z proporcjami ktorych kontenerow uzyc
        while (Lista.Count > 0)
        {
            // Containers that produce nothing under the filter are dropped and the weighted draw
            // is repeated over the rest.
            int los = LosujWage(ref Lista);
            ItemsContainer obiekt = Lista[los];

            //na podstawie zwroconego obiektu zwracam item
            GameItem item = obiekt.LosujItemFilter(normalny, zadki, bzadki, _UsunFilter, _Filter);
            if (item != null)
            {
                item.Initialize();
                return item;
            }
            //jesli nie znalazlem nic w kontenerze wywalam go i rozpoczynam losowanie
            Lista.RemoveAt(los);
        }
        // Null here means that no container in the category held an item passing the filter at the
        // rolled rarity weights.
        return null;
    }

    /// <summary>
    /// Losuje wage z listy, jako parametr przyjmuje instncje listy kontenerow
    /// </summary>
    /// <param name="_Lista"></param>
    /// <returns></returns>
    public int LosujWage(ref List<ItemsContainer> _Lista)
    {
        // Returns an index chosen with probability proportional to each container's Waga. It sums
        // the weights, draws an integer in [0, total) with Unity's integer Random.Range, whose
        // upper bound is exclusive, and returns the first index whose running sum exceeds the
        // draw. With weights 3, 1, 6 the total is 10: draws 0–2 give index 0, draw 3 gives 1, and
        // draws 4–9 give 2.
        int _Licznik = 0;
        int _Index = 0;

        for (int i = 0; i < _Lista.Count; i++)
        {
            _Licznik += _Lista[i].Waga;
        }

        // A container with zero weight is never chosen while any other has positive weight. If all
        // weights are zero, the draw is 0, no running sum exceeds it, and index 0 is returned.
        _Index = UnityEngine.Random.Range(0, _Licznik);
        int zwroc = 0;
        _Licznik = 0;
        for(int i = 0; i < _Lista.Count; i++)
        {
            _Licznik += _Lista[i].Waga;
            if (_Licznik > _Index)
            {
                zwroc = i;
                break;
            }
        }
        // The default of 0 is returned only when the walk never passes the draw, as in the
        // all-zero case.
        return zwroc;
    }

    /// <summary>
    /// Pobiera liste ?cie?ek zaleznie od wylosowanej grupy
    /// </summary>
    /// <param name="_Lista">Out ?cie?ki do entries w bazie danych</param>
	public void PobierzKontenery(ref List<ItemsContainer> _Lista, EItemyLosowane _Grupa)
    {
        // Appends the containers for a drop category to the caller's list without clearing it.
        // Composite categories add several groups, and their order here is the order LosujWage
        // walks. Specjalne and SpecjalneBezPasywnych differ only by Pasywne. Debug adds the twelve
        // groups of Wszytskie plus StartoweGracza, Zycie and Specjalne. A category without a case
        // adds nothing.
        switch (_Grupa)
        {
            case EItemyLosowane.Buty:
                PobierzGrupe(ref _Lista, EItemGroup.Buty);
                break;
            case EItemyLosowane.Glowa:
                PobierzGrupe(ref _Lista, EItemGroup.Glowa);
                break;
            case EItemyLosowane.Pasywne:
                PobierzGrupe(ref _Lista, EItemGroup.Pasywne);
                break;
            case EItemyLosowane.Peleryna:
                PobierzGrupe(ref _Lista, EItemGroup.Peleryna);
                break;
            case EItemyLosowane.Pet:
                PobierzGrupe(ref _Lista, EItemGroup.Pet);
                break;
            case EItemyLosowane.Pocisk:
                PobierzGrupe(ref _Lista, EItemGroup.Pocisk);
                break;
            case EItemyLosowane.PociskSpecjalny:
                PobierzGrupe(ref _Lista, EItemGroup.PociskSpecjalny);
                break;
            case EItemyLosowane.Podstawowa:
                PobierzGrupe(ref _Lista, EItemGroup.Podstawowa);
                break;
            case EItemyLosowane.Rece:
                PobierzGrupe(ref _Lista, EItemGroup.Rece);
                break;
            case EItemyLosowane.SamePociski:
                PobierzGrupe(ref _Lista, EItemGroup.Pocisk);
                PobierzGrupe(ref _Lista, EItemGroup.PociskSpecjalny);
                break;
            case EItemyLosowane.Specjalne:
                PobierzGrupe(ref _Lista, EItemGroup.Buty);
                PobierzGrupe(ref _Lista, EItemGroup.Rece);
                PobierzGrupe(ref _Lista, EItemGroup.Glowa);
                PobierzGrupe(ref _Lista, EItemGroup.Peleryna);
                PobierzGrupe(ref _Lista, EItemGroup.UzywanePrzyKliknieciuZCD);
                PobierzGrupe(ref _Lista, EItemGroup.Pocisk);
                PobierzGrupe(ref _Lista, EItemGroup.PociskSpecjalny);
                PobierzGrupe(ref _Lista, EItemGroup.Pet);
                PobierzGrupe(ref _Lista, EItemGroup.Pasywne);
                break;
            case EItemyLosowane.Ubrania:
                PobierzGrupe(ref _Lista, EItemGroup.Buty);
                PobierzGrupe(ref _Lista, EItemGroup.Rece);
                PobierzGrupe(ref _Lista, EItemGroup.Glowa);
                PobierzGrupe(ref _Lista, EItemGroup.Peleryna);
                break;
            case EItemyLosowane.UzywanePrzyKliknieciu:
                PobierzGrupe(ref _Lista, EItemGroup.UzywanePrzyKliknieciu);
                break;
            case EItemyLosowane.UzywanePrzyKliknieciuZCD:
                PobierzGrupe(ref _Lista, EItemGroup.UzywanePrzyKliknieciuZCD);
                break;
            case EItemyLosowane.Wszytskie:
                PobierzGrupe(ref _Lista, EItemGroup.Buty);
                PobierzGrupe(ref _Lista, EItemGroup.Rece);
                PobierzGrupe(ref _Lista, EItemGroup.Glowa);
                PobierzGrupe(ref _Lista, EItemGroup.Peleryna);
                PobierzGrupe(ref _Lista, EItemGroup.UzywanePrzyKliknieciu);
                PobierzGrupe(ref _Lista, EItemGroup.UzywanePrzyKliknieciuZCD);
                PobierzGrupe(ref _Lista, EItemGroup.ZuzywajacySiePrzyWzieciu);
                PobierzGrupe(ref _Lista, EItemGroup.Pocisk);
                PobierzGrupe(ref _Lista, EItemGroup.PociskSpecjalny);
                PobierzGrupe(ref _Lista, EItemGroup.Pet);
                PobierzGrupe(ref _Lista, EItemGroup.Pasywne);
                PobierzGrupe(ref _Lista, EItemGroup.Podstawowa);
                break;
            case EItemyLosowane.ZuzywajacySiePrzyWzieciu:
                PobierzGrupe(ref _Lista, EItemGroup.ZuzywajacySiePrzyWzieciu);
                break;
            case EItemyLosowane.Zycie:
                PobierzGrupe(ref _Lista, EItemGroup.Zycie);
                break;
            // The key lookups and listings earlier in this class rely on this case covering every
            // group they search.
            case EItemyLosowane.Debug:
                PobierzGrupe(ref _Lista, EItemGroup.Buty);
                PobierzGrupe(ref _Lista, EItemGroup.Rece);
                PobierzGrupe(ref _Lista, EItemGroup.Glowa);
                PobierzGrupe(ref _Lista, EItemGroup.Peleryna);
                PobierzGrupe(ref _Lista, EItemGroup.UzywanePrzyKliknieciu);
                PobierzGrupe(ref _Lista, EItemGroup.UzywanePrzyKliknieciuZCD);
                PobierzGrupe(ref _Lista, EItemGroup.ZuzywajacySiePrzyWzieciu);
                PobierzGrupe(ref _Lista, EItemGroup.Pocisk);
                PobierzGrupe(ref _Lista, EItemGroup.PociskSpecjalny);
                PobierzGrupe(ref _Lista, EItemGroup.Pet);
                PobierzGrupe(ref _Lista, EItemGroup.Pasywne);
                PobierzGrupe(ref _Lista, EItemGroup.Podstawowa);
                PobierzGrupe(ref _Lista, EItemGroup.StartoweGracza);

                PobierzGrupe(ref _Lista, EItemGroup.Zycie);
                PobierzGrupe(ref _Lista, EItemGroup.Specjalne);
                break;
            case EItemyLosowane.SpecjalneBezPasywnych:
                PobierzGrupe(ref _Lista, EItemGroup.Buty);
                PobierzGrupe(ref _Lista, EItemGroup.Rece);
                PobierzGrupe(ref _Lista, EItemGroup.Glowa);
                PobierzGrupe(ref _Lista, EItemGroup.Peleryna);
                PobierzGrupe(ref _Lista, EItemGroup.UzywanePrzyKliknieciuZCD);
                PobierzGrupe(ref _Lista, EItemGroup.Pocisk);
                PobierzGrupe(ref _Lista, EItemGroup.PociskSpecjalny);
                PobierzGrupe(ref _Lista, EItemGroup.Pet);
                break;
        }
    }
    /// <summary>
    /// Adds whatever ZnajdzKontener returns for the group, one entry per call. Listing a group
    /// twice in a case would therefore double its share in LosujWage.
    /// </summary>
    private void PobierzGrupe(ref List<ItemsContainer> _Lista, EItemGroup _Grupa)
    {
        _Lista.Add(BazaDanych.ZnajdzKontener(_Grupa));
    }
    /// <summary>
    /// Inicjalizuje Obiekt
    /// </summary>
    public void Initialize()
    {
        // Loads the prefab from the Resources path on every call, replacing any prefab assigned in
        // the inspector.
        ItemPrefab = Resources.Load<GameObject>(ITEMS_GENERATOR_PREFAB_PATCH);
        if (ItemPrefab == null)
        {
            // The database reference is assigned only after this check, so it stays unset if
            // ThrowException does not return.
            GameDebug.ThrowException("Nie moge zaladowac ItemPrefab do generatora itemow: ItemsGenerator/Item");
        }
        BazaDanych = ItemsDataBase.Instance;
    }

    /// <summary>
    /// Awake runs Initialize for every instance of the component, whether it was placed in the
    /// scene or created by the Instance getter.
    /// </summary>
    void Awake()
    {
        Initialize();
    }

}
