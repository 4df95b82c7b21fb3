/// <summary>
/// LootMenager.cs
/// Typ: Skrypt
/// Silnik: Unity3D
/// Opis: Globalne ustawienia lootu: mnozniki szansy wypadniecia itemow dla kazdej grupy losowanej (ItemsGenerator)
/// oraz zestawy lootu dla rodzajow zrodel (potwory, skrzynie, ozdoby, questy...). Prefab "Globalne/LootMenager".
/// </summary>

using UnityEngine;
using System;
using System.Collections.Generic;
using Itemy;

/// <summary>
/// Zestaw lootu dla jednego rodzaju zrodla
/// </summary>
[Serializable]
public class LootMenagerCue
{
    public ELootTYpe Typ = ELootTYpe.Domyslny;
    public ItemsGeneratorType[] Itemy = new ItemsGeneratorType[0];
}

/// <summary>
/// Mnozniki szansy wypadniecia itemow per grupa oraz zestawy lootu per rodzaj zrodla. Singleton.
/// </summary>
public class LootMenager : MonoBehaviour
{
    /// <summary>
    /// Nazwa obiektu na scenie
    /// </summary>
    public const string MENAGER_NAME = "LootMenager";
    /// <summary>
    /// Sciezka do prefabu menagera
    /// </summary>
    public const string LOOT_MENAGER_PREFAB_PATCH = "Globalne/LootMenager";

    static LootMenager ObiectInstance;

    #region Mnozniki szansy (EItemyLosowane)
    public float Buty = 1f;
    public float Glowa = 1f;
    public float Pasywne = 1f;
    public float Peleryna = 1f;
    public float Pet = 1f;
    public float Pocisk = 1f;
    public float PociskSpecjalny = 1f;
    public float Podstawowa = 1f;
    public float Rece = 1f;
    public float SamePociski = 1f;
    public float Specjalne = 1f;
    public float SpecjalneBezPasywnych = 1f;
    public float Ubrania = 1f;
    public float UzywanePrzyKliknieciu = 1f;
    public float UzywanePrzyKliknieciuZCD = 1f;
    public float Wszytskie = 1f;
    public float ZuzywajacySiePrzyWzieciu = 1f;
    public float Zycie = 1f;
    #endregion

    /// <summary>
    /// Zestawy lootu ustawiane w prefabie
    /// </summary>
    public List<LootMenagerCue> Loty = new List<LootMenagerCue>();

    [NonSerialized]
    Dictionary<ELootTYpe, ItemsGeneratorType[]> DziennikLotow = new Dictionary<ELootTYpe, ItemsGeneratorType[]>();

    static readonly ItemsGeneratorType[] BrakLotu = new ItemsGeneratorType[0];

    /// <summary>
    /// Dostep do instancji
    /// </summary>
    public static LootMenager Instance
    {
        get
        {
            if (ObiectInstance == null)
            {
                ObiectInstance = FindObjectOfType(typeof(LootMenager)) as LootMenager;
                if (ObiectInstance == null)
                {
                    GameObject prefab = Resources.Load<GameObject>(LOOT_MENAGER_PREFAB_PATCH);
                    if (prefab != null)
                    {
                        ObiectInstance = ObjectPoolManager.CreatePooled(prefab, Vector3.zero, Quaternion.identity, EPoolOptions.DontUsePool).GetComponent<LootMenager>();
                    }
                    else
                    {
                        GameDebug.LogWarning("LootMenager: Brak prefabu " + LOOT_MENAGER_PREFAB_PATCH + ", loot bez zestawow");
                        ObiectInstance = new GameObject(MENAGER_NAME).AddComponent<LootMenager>();
                    }
                    ObiectInstance.transform.name = MENAGER_NAME;
                }
                ObiectInstance.Inicjalizuj();
            }
            return ObiectInstance;
        }
    }

    /// <summary>
    /// Zwraca zestaw lootu dla rodzaju zrodla, pusty gdy zestawu nie ma (nigdy null)
    /// </summary>
    /// <param name="_Typ">Rodzaj zrodla lootu</param>
    public ItemsGeneratorType[] GetLoots(ELootTYpe _Typ)
    {
        ItemsGeneratorType[] itemy;
        if (DziennikLotow.TryGetValue(_Typ, out itemy) && itemy != null)
        {
            return itemy;
        }
        return BrakLotu;
    }

    /// <summary>
    /// Buduje dziennik zestawow z listy prefabu, pierwszy zestaw danego typu wygrywa
    /// </summary>
    void Inicjalizuj()
    {
        DziennikLotow = new Dictionary<ELootTYpe, ItemsGeneratorType[]>();

        if (Loty == null)
            return;

        for (int i = 0; i < Loty.Count; i++)
        {
            LootMenagerCue cue = Loty[i];
            if (cue == null)
                continue;

            if (DziennikLotow.ContainsKey(cue.Typ))
            {
                GameDebug.LogWarning("LootMenager: Powtorzony zestaw lootu: " + cue.Typ.ToString());
                continue;
            }
            DziennikLotow.Add(cue.Typ, cue.Itemy);
        }
    }
}
