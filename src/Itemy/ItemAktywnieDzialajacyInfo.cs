/*
 * Pairs an ActiveItem with its TypItemu on one object and can remove that pair from the player's
 * state. Both Create methods must be called before UsunZPlecaka. UsunZPlecaka takes the active
 * item out of the player's backpack and the type out of the profile's in-use list together, and
 * only for passive items.
 */
using System.Collections.Generic;
using GameHelpers;
using UnityEngine;

public class ItemAktywnieDzialajacyInfo : MonoBehaviour 
{    
    /// <summary>
    /// Set only at runtime through the Create methods; not serialized and not shown in the
    /// Inspector.
    /// </summary>
    [System.NonSerialized] [HideInInspector]
    public ActiveItem ItemAktywny;
    [System.NonSerialized] [HideInInspector]
    public TypItemu ItemTyp;

    public void CreateActiveItem(ActiveItem _Item)
    {
        if (_Item == null)
        {
            // Null is reported through GameDebug, and the field keeps its previous value.
            GameDebug.ThrowException("ItemAktywnieDzialajacyInfo:Aktywny item jest NULL!");
            return;
        }
        ItemAktywny = _Item;
    }

    public void CreateTypItemu(TypItemu _Item)
    {
        if (_Item == null)
        {
            GameDebug.ThrowException("ItemAktywnieDzialajacyInfo: TypItemu jest NULL!");
            return;
        }
        ItemTyp = _Item;
    }

    public void UsunZPlecaka()
    {
        if (ItemAktywny == null)
        {
            GameDebug.ThrowException("ItemAktywnieDzialajacyInfo: ItemAktywny jest NULL!");
            return;
        }

        if (ItemTyp == null)
        {
            GameDebug.ThrowException("ItemAktywnieDzialajacyInfo: ItemTyp jest NULL! ");
            return;
        }

        if (ItemTyp.Grupa != EItemGroup.Pasywne)
        {
            GameDebug.ThrowException("ItemAktywnieDzialajacyInfo: ItemTyp Nie jest pasywny: " + ItemTyp.Grupa.ToString());
            return;
        }

        List<TypItemu> itemyPasywne = PlayerProfile.Instance.StatystykiGracza.AktualnieUzywaneItemy;
        List<ActiveItem> inv = PlayerControler.Instance.AktywneItemy.Plecak;

        var czyzawieraActiveItem = inv.Contains(ItemAktywny);
        var czyzawieraTypItem = itemyPasywne.Contains(ItemTyp);

        // Both lists change only when both contain their entry, which keeps them in step;
        // otherwise nothing is removed and both contain flags are reported.
        if (czyzawieraActiveItem == true && czyzawieraTypItem == true)
        {
            inv.Remove(ItemAktywny);
            itemyPasywne.Remove(ItemTyp);
        }
        else
        {
            GameDebug.ThrowException("ItemAktywnieDzialajacyInfo: Nie usunolem Itemu.: " + czyzawieraActiveItem.ToString() + " " + czyzawieraTypItem.ToString());
        }
    }
}
