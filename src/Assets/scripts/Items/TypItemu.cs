/*
 * Copies the five identity fields of an item (Klucz, Grupa, Rarity, Typ, Rodzaj) from a GameItem,
 * from another TypItemu or from explicit values, and can test whether that identity is still
 * unidentified.
 */
using UnityEngine;

public class TypItemu    {
    public string Klucz;
    public EItemGroup Grupa;
    public EItemRarity Rarity;
    public EItemType Typ;
    public ERodzajItemu Rodzaj;

    public TypItemu(GameItem _Item)
    {
        Klucz = _Item.Klucz;
        Grupa = _Item.Grupa;
        Rarity = _Item.Rarity;
        Typ = _Item.Typ;
        Rodzaj = _Item.Rodzaj;
    }


    public TypItemu(TypItemu _Item)
    {
        Klucz = _Item.Klucz;
        Grupa = _Item.Grupa;
        Rarity = _Item.Rarity;
        Typ = _Item.Typ;
        Rodzaj = _Item.Rodzaj;
    }

 
   
    public TypItemu(string _Klucz, EItemGroup _Grupa, EItemRarity _Rarity, EItemType _Typ, ERodzajItemu _Rodzaj)
    {
        Klucz = _Klucz;
        Grupa = _Grupa;
        Rarity= _Rarity;
        Typ = _Typ;
        Rodzaj = _Rodzaj;
    }

    /// <summary>
    /// Returns true when the group or the rarity holds the unidentified value, or when Klucz equals
    /// string.Empty. Typ and Rodzaj are not checked, and a null Klucz does not count. EmptyItem
    /// always passes this test.
    /// </summary>
    public bool ItemNiezidentyfikowany()
    {
        if (Grupa == EItemGroup.Niezidentyfikowany)
        {
            return true;
        }
        if (Rarity == EItemRarity.NIezidentyfikowany)
        {
            return true;
        }
        if (Klucz == string.Empty)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Overwrites this instance in place with the item's fields, as the GameItem constructor does.
    /// </summary>
    public void PoluzItem(GameItem _Item)
    {
        Klucz = _Item.Klucz;
        Grupa = _Item.Grupa;
        Rarity = _Item.Rarity;
        Typ = _Item.Typ;
        Rodzaj = _Item.Rodzaj;

    }
    public static TypItemu EmptyItem()
    {
        return new TypItemu(string.Empty, EItemGroup.Niezidentyfikowany, EItemRarity.NIezidentyfikowany, EItemType.Niezidentyfikowany, ERodzajItemu.Niezidentyfikowany);
    }

    public override string ToString()
    {
        // Typ and Rodzaj are left out of the text.
        return "Klucz: "+Klucz+ " Grupa: "+Grupa.ToString()+" Rarity: "+Rarity.ToString();
    }
}
