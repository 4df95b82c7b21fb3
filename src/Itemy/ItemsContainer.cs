/*
 * Holds one group's items in three rarity lists and draws random items from them. Initialize
 * stamps each item with the container's Grupa and its list's rarity, which UsunItem later uses to
 * find the list to remove from. LosujItem and LosujItemFilter first pick a rarity with
 * LosujRarity, then pick an item in that list by weight with LosujWage. Items flagged LosowanyRaz
 * are removed after being drawn, so they can be drawn only once.
 */
using System.Collections.Generic;
using GameHelpers;
using UnityEngine;

public class ItemsContainer : MonoBehaviour
{
    public List<GameItem> ItemyNormalne = new List<GameItem>();
    public List<GameItem> ItemyZadkie = new List<GameItem>();
    public List<GameItem> ItemyBardzoZadkie = new List<GameItem>();
    public int Waga;
    public string NazwaGrupy = string.Empty;
    /// <summary>
    /// Base chances per tier; each draw adds the caller's modifiers to these before LosujRarity
    /// builds its ranges.
    /// </summary>
    public int SznasaNaItemNormalny = 70;
    public int SznasaNaItemZadki = 25;
    public int SzansaNaItemBardzoZadki = 5;

    public EItemGroup Grupa = EItemGroup.Niezidentyfikowany;

    /// <summary>
    /// Zwraca ilosc wszystkich itemow.
    /// </summary>
    public int CountAll
    {
        get
        {
            int ilosc = 0;

            ilosc = ItemyNormalne.Count + ItemyZadkie.Count + ItemyBardzoZadkie.Count;

            return ilosc;
        }
    }

    /// <summary>
    /// Zwraca ilosc normalnych itemow
    /// </summary>
    public int CountNormalne
    {
        get
        {
            return ItemyNormalne.Count;
        }
    }

    /// <summary>
    /// Zwraca ilosc zadkich itemow
    /// </summary>
    public int CountZadkie
    {
        get
        {
            return ItemyZadkie.Count;
        }
    }

    /// <summary>
    /// Zwraca ilosc bardzo zadkich itemow
    /// </summary>
    public int CountBardzoZadkie
    {
        get
        {
            return ItemyBardzoZadkie.Count;
        }
    }

    /// <summary>
    /// szuka innych itemow po kluczu. zwraca null jesli nie znajdzie
    /// </summary>
    /// <param name="_Klucz"></param>
    /// <returns></returns>
    public GameItem ZnajdzPoKuczu(string _Klucz)
    {
        // Lists are searched in the order normal, rare, very rare; the first item with a matching
        // Klucz wins.
        for (int i = 0; i < ItemyNormalne.Count; i++)
        {
            if (ItemyNormalne[i].Klucz == _Klucz)
            {
                return ItemyNormalne[i];
            }
        }

        for (int i = 0; i < ItemyZadkie.Count; i++)
        {
            if (ItemyZadkie[i].Klucz == _Klucz)
            {
                return ItemyZadkie[i];
            }
        }

        for (int i = 0; i < ItemyBardzoZadkie.Count; i++)
        {
            if (ItemyBardzoZadkie[i].Klucz == _Klucz)
            {
                return ItemyBardzoZadkie[i];
            }
        }

        return null;
    }

    /// <summary>
    /// losuje item
    /// </summary>
    /// <returns></returns>
    public GameItem LosujItem(int Wsp_Normalne, int Wsp_Zadkie, int Wsp_BardzoZadkie, bool _UzunZloto = false)
    {
        GameItem zwrotItem = null;
        EItemRarity RarityItem = LosujRarity(Wsp_Normalne, Wsp_Zadkie, Wsp_BardzoZadkie);

        if (RarityItem == EItemRarity.NIezidentyfikowany)
        {
            return null;
        }

        // Without the gold filter this is the live list; it is only read here, and UsunItem
        // removes the winner separately.
        List<GameItem> listaZLosowaniem = ZnajdzListeItemow(RarityItem);
        
        if (_UzunZloto)
        {
            // A copy is taken so removing gold items does not touch the container's own list; i--
            // re-checks the index the next item slid into.
            listaZLosowaniem = ZnajdzListeItemowSeparated(RarityItem);
            for (int i = 0; i < listaZLosowaniem.Count; i++)
            {
                if (listaZLosowaniem[i].Rodzaj == ERodzajItemu.Zloto)
                {
                    listaZLosowaniem.RemoveAt(i);
                    i--;
                }
            }
        }

        if (listaZLosowaniem.Count == 0)
            return null;
        int losoweINT = LosujWage(ref listaZLosowaniem);

        zwrotItem = listaZLosowaniem[losoweINT];
        if (zwrotItem != null)
        {
            // Removal succeeds only for items marked LosowanyRaz, and only then is the item
            // recorded through DodajDoPobranych. Other items stay in the list and can be drawn
            // again.
            if (UsunItem(zwrotItem))
            {
                ItemsDataBase.Instance.DodajDoPobranych(zwrotItem);
            }
            return zwrotItem;
        }

        // Reached only when the chosen list entry itself is null.
        GameDebug.ThrowException("ItemsContainer: Ln 125: Wylosowany item jest NULL!");
        return zwrotItem;
    }

    /// <summary>
    /// losuje item. moz efiltrowac jego rodzaj
    /// </summary>
    /// <param name="Wsp_Normalne"></param>
    /// <param name="Wsp_Zadkie"></param>
    /// <param name="Wsp_BardzoZadkie"></param>
    /// <param name="_UzunFilter"></param>
    /// <param name="_Filter"></param>
    /// <returns></returns>
    public GameItem LosujItemFilter(int Wsp_Normalne, int Wsp_Zadkie, int Wsp_BardzoZadkie, bool _UzunFilter, ERodzajItemu _Filter)
    {
        GameItem zwrotItem = null;
        EItemRarity RarityItem = LosujRarity(Wsp_Normalne, Wsp_Zadkie, Wsp_BardzoZadkie);

        if (RarityItem == EItemRarity.NIezidentyfikowany)
        {
            return null;
        }

        List<GameItem> listaZLosowaniem = ZnajdzListeItemow(RarityItem);

        // Niezidentyfikowany means no filtering, and the live list is used. Otherwise a copy is
        // filtered: with _UzunFilter true, items of kind _Filter are removed; with false, only
        // that kind is kept.
        if (_Filter != ERodzajItemu.Niezidentyfikowany)
        {
            listaZLosowaniem = ZnajdzListeItemowSeparated(RarityItem);
            for (int i = 0; i < listaZLosowaniem.Count; i++)
            {
                if (_UzunFilter)
                {
                    if (listaZLosowaniem[i].Rodzaj == _Filter)
                    {
                        listaZLosowaniem.RemoveAt(i);
                        i--;
                    }                    
                }
                else
                {
                    if (listaZLosowaniem[i].Rodzaj != _Filter)
                    {
                        listaZLosowaniem.RemoveAt(i);
                        i--;
                    }                    
                }
            }
        }

        // If filtering leaves nothing, returns null without trying another tier.
        if (listaZLosowaniem.Count == 0)
            return null;
        int losoweINT = LosujWage(ref listaZLosowaniem);

        zwrotItem = listaZLosowaniem[losoweINT];
        if (zwrotItem != null)
        {
            if (UsunItem(zwrotItem))
            {
                ItemsDataBase.Instance.DodajDoPobranych(zwrotItem);
            }
            return zwrotItem;
        }

        GameDebug.ThrowException("ItemsContainer: Ln 125: Wylosowany item jest NULL!");
        return zwrotItem;
    }

    /// <summary>
    /// losuje wage itemow
    /// </summary>
    /// <param name="_Lista"></param>
    /// <returns></returns>
    public int LosujWage(ref List<GameItem> _Lista)
    {
        // Weighted pick: sum all weights, draw an int from 0 to sum minus one, then walk the
        // running sum and return the first index where it exceeds the draw. For example, weights
        // 2, 3, 5 give a sum of 10; a draw of 4 passes 2 and stops at 5, giving index 1. If no
        // running sum exceeds the draw, as when all weights are 0, the index stays 0.
        int WagaMax = 0;
        int WagaWylosowana = 0;
        for (int i = 0; i < _Lista.Count; i++)
        {
            WagaMax += _Lista[i].Waga;
        }
        WagaWylosowana = Random.Range(0, WagaMax);

        int index = 0;      
        WagaMax = 0;

        for (int i = 0; i < _Lista.Count; i++)
        {
            WagaMax += _Lista[i].Waga;
            
            if (WagaMax > WagaWylosowana)
            {
                index = i;
                break;
            }
        }

        return index;
    }

    /// <summary>
    /// losuje rarity
    /// </summary>
    /// <returns></returns>
    public EItemRarity LosujRarity(int Wsp_Normalne, int Wsp_Zadkie, int Wsp_BardzoZadkie)
    {
        bool nullItem = false;
        EItemRarity RarityItem = EItemRarity.NIezidentyfikowany;

        bool maNormalne = false;
        bool maZadkie = false;
        bool maBardzoZadkie = false;

        if (CountNormalne > 0)
        {
            maNormalne = true;
        }

        if (CountZadkie > 0)
        {
            maZadkie = true;
        }

        if (CountBardzoZadkie > 0)
        {
            maBardzoZadkie = true;
        }

        // Returns Niezidentyfikowany when all three lists are empty; callers then return null.
        if (maNormalne == false && maZadkie == false && maBardzoZadkie == false)
        {
            return EItemRarity.NIezidentyfikowany;
        }

        // Ranges are built from the bottom up: 1 to SzansaNormalne gives very rare, up to
        // SzansaZadkie gives rare, and above that gives normal. With defaults and zero modifiers
        // the bounds are 5, 30 and 100, so a draw of 1–5 is very rare, 6–30 is rare, and 31–99 is
        // normal.
        int SzansaNormalne = SzansaNaItemBardzoZadki + Wsp_BardzoZadkie;
        int SzansaZadkie = SzansaNormalne + SznasaNaItemZadki + Wsp_Zadkie;
        int SzansaBardzoZadkie = SzansaZadkie + SznasaNaItemNormalny + Wsp_Normalne;
        // The upper bound is exclusive for int Random.Range, so the draw never equals
        // SzansaBardzoZadkie.
        int rand = Random.Range(1, SzansaBardzoZadkie);
        
        if (maNormalne && rand > SzansaZadkie && rand <= SzansaBardzoZadkie)
        {
            RarityItem = EItemRarity.Normalny;
        }        
        else if (maZadkie && rand > SzansaNormalne && rand <= SzansaZadkie)
        {
            RarityItem = EItemRarity.Zadki;
        }
        else if (maBardzoZadkie && rand >= 0 && rand <= SzansaNormalne)
        {
            RarityItem = EItemRarity.BardzoZadki;
        }

        // If the drawn tier's list is empty, falls back to the first non-empty tier in the order
        // normal, rare, very rare; for example, a very rare roll with no very rare items yields
        // normal when normal items exist.
        if (RarityItem == EItemRarity.NIezidentyfikowany)
        {
            if (maNormalne)
            {
                RarityItem = EItemRarity.Normalny;
            }
            else if (maZadkie)
            {
                RarityItem = EItemRarity.Zadki;
            }
            else if (maBardzoZadkie)
            {
                RarityItem = EItemRarity.BardzoZadki;
            }
        }

        return RarityItem;
    }

    /// <summary>
    /// usowa item danego rodzaju
    /// </summary>
    /// <param name="_Item"></param>
    /// <returns></returns>
    public bool UsunItem(GameItem _Item)
    {
        if (_Item == null)
        {
            GameDebug.ThrowException("Chcesz usunac NULL item z ItemContainer");
            return false;
        }

        // Items not marked LosowanyRaz are left in place and false is returned without reporting
        // an error.
        if (_Item.LosowanyRaz == false)
        {
            return false;
        }

        // Uses the Rarity stamped by Initialize, so items must be initialized before they are
        // removed.
        List<GameItem> itemy = ZnajdzListeItemow(_Item.Rarity);
        if (itemy == null)
        {
            GameDebug.ThrowException("Nie znalazlem listy po Rarity itemu. Nie ma takiej listy" + _Item.Klucz);
            return false;
        }

        if (itemy.Contains(_Item))
        {
            itemy.Remove(_Item);
            return true;
        }
        else
        {
            GameDebug.ThrowException("Lista itemow nie zawiera itemu ktury chcesz usunac: " + _Item.Klucz);
            return false;
        }
    }

    /// <summary>
    /// Returns a new list of every item of the given kind across all tiers, normal first; the
    /// container's own lists are not changed.
    /// </summary>
    public List<GameItem> ZnajdzItemyRodzaju(ERodzajItemu _Rodzaj)
    {
        List<GameItem> lista = new List<GameItem>();
        for (int i = 0; i < ItemyNormalne.Count; i++)
        {
            if (ItemyNormalne[i].Rodzaj == _Rodzaj)
            {
                lista.Add(ItemyNormalne[i]);
            }
        }

        for (int i = 0; i < ItemyZadkie.Count; i++)
        {
            if (ItemyZadkie[i].Rodzaj == _Rodzaj)
            {
                lista.Add(ItemyZadkie[i]);
            }
        }

        for (int i = 0; i < ItemyBardzoZadkie.Count; i++)
        {
            if (ItemyBardzoZadkie[i].Rodzaj == _Rodzaj)
            {
                lista.Add(ItemyBardzoZadkie[i]);
            }
        }

        return lista;
    }

    /// <summary>
    /// zwraca odpowiednią listę po rarity.
    /// </summary>
    /// <param name="_Rarity"></param>
    /// <returns></returns>
    private List<GameItem> ZnajdzListeItemow(EItemRarity _Rarity)
    {
        // Returns the live list, so changes made by the caller change the container.
        if (_Rarity == EItemRarity.NIezidentyfikowany)
        {
            return null;
        }

        switch (_Rarity)
        {
            case EItemRarity.Normalny:
                return ItemyNormalne;

            case EItemRarity.Zadki:
                return ItemyZadkie;

            case EItemRarity.BardzoZadki:
                return ItemyBardzoZadkie;
        }

        return null;
    }

    /// <summary>
    /// to samo co powyzej, z tym ze robi NEW
    /// </summary>
    /// <param name="_Rarity"></param>
    /// <returns></returns>
    private List<GameItem> ZnajdzListeItemowSeparated(EItemRarity _Rarity)
    {
        // Returns a new list holding the same items, for filtering without changing the container;
        // returns null for Niezidentyfikowany.
        if (_Rarity == EItemRarity.NIezidentyfikowany)
        {
            return null;
        }

        List<GameItem> zwrotLista = new List<GameItem>();

        switch (_Rarity)
        {
            case EItemRarity.Normalny:
                zwrotLista.AddRange(ItemyNormalne);
                return zwrotLista;            

            case EItemRarity.Zadki:
                zwrotLista.AddRange(ItemyZadkie);
                return zwrotLista; 

            case EItemRarity.BardzoZadki:
                zwrotLista.AddRange(ItemyBardzoZadkie);
                return zwrotLista; 
        }

        return null;
    }

    public void Initialize()
    {
        // Grupa and Rarity are stamped before LoadItems, so they are already set when each item's
        // Initialize and CheckItem run.
        if (ItemyNormalne != null)
        {
            foreach (GameItem item in ItemyNormalne)
            {
                item.Grupa = Grupa;
                item.Rarity = EItemRarity.Normalny;
            }
        }

        if (ItemyZadkie != null)
        {
            foreach (GameItem item in ItemyZadkie)
            {
                item.Grupa = Grupa;
                item.Rarity = EItemRarity.Zadki;
            }
        }

        if (ItemyBardzoZadkie != null)
        {
            foreach (GameItem item in ItemyBardzoZadkie)
            {
                item.Grupa = Grupa;
                item.Rarity = EItemRarity.BardzoZadki;
            }
        }

        LoadItems(ItemyNormalne);
        LoadItems(ItemyZadkie);
        LoadItems(ItemyBardzoZadkie);
    }

    public void LoadItems(List<GameItem> _Lista)
    {
        for (int i = 0; i < _Lista.Count; i++)
        {
            _Lista[i].Initialize();
            _Lista[i].CheckItem();            
        }
    }
}
