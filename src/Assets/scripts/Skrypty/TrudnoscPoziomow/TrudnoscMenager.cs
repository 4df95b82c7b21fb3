/*
 * Singleton holding five per-level difficulty descriptions and an item cost table. Instance finds
 * a component in the scene or spawns the Globalne/PoziomTrudnosci prefab, then Inicjalizuj indexes
 * CentyItemow by item group. BierzacyPoziom picks a TrudnoscOpis from GameSettings.AktualnyPoziom.
 * The monster stat methods pass that description's value for the current difficulty to
 * GameHelper.WartoscProcentowaZLiczby.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrudnoscMenager : MonoBehaviour 
{
    #region Static
    static TrudnoscMenager ObiectInstance;
    #endregion

    public TrudnoscOpis Poziom_1;
    public TrudnoscOpis Poziom_2;
    public TrudnoscOpis Poziom_3;
    public TrudnoscOpis Poziom_4;
    public TrudnoscOpis Poziom_5;
    public int BazoweHPPotwora = 100;
    public int BazoweObrazeniaPotwora = 20;
    public int BazoweDMGPotworaMin = 5;
    public List<KosztItemu> CentyItemow = new List<KosztItemu>();

    /// <summary>
    /// Built by Inicjalizuj from CentyItemow with one entry per group, so PobierzKosztItemu only
    /// sees groups present in the list.
    /// </summary>
    Dictionary<EItemGroup, KosztItemu> DziennikKosztow = new Dictionary<EItemGroup, KosztItemu>();

    #region Properties
    public static TrudnoscMenager Instance
    {
        get
        {
            if (ObiectInstance == null)
            {
                ObiectInstance = FindObjectOfType(typeof(TrudnoscMenager)) as TrudnoscMenager;
                if (ObiectInstance == null)
                {
                    GameObject prefab = Resources.Load<GameObject>("Globalne/PoziomTrudnosci");
                    ObiectInstance = ObjectPoolManager.CreatePooled(prefab, Vector3.zero, Quaternion.identity, EPoolOptions.DontUsePool).GetComponent<TrudnoscMenager>();
                    ObiectInstance.transform.name = "PoziomTrudnosci";
                }
                ObiectInstance.Inicjalizuj();
            }
            return ObiectInstance;
        }
    }
    //-------------------------------
    public TrudnoscOpis BierzacyPoziom
    {
        get 
        {
            switch (GameSettings.AktualnyPoziom)
            {
                case ERodzajPoziomu.Poziom_1:
                    return Poziom_1;
                case ERodzajPoziomu.Poziom_2:
                    return Poziom_2;
                case ERodzajPoziomu.Poziom_3:
                    return Poziom_3;
                case ERodzajPoziomu.Poziom_4:
                    return Poziom_4;
                case ERodzajPoziomu.Poziom_5:
                    return Poziom_5;
                default:
                    // Any level value without a case falls back to Poziom_1.
                    return Poziom_1;
            }
        }
    }
    #endregion
    //--------------------------------------------------------------
    public int PobierzKosztItemu(EItemGroup _Grupa, EItemRarity _Rarity)
    {
        KosztItemu koszt = null;
        // On a miss TryGetValue leaves koszt null, so an unlisted group costs 1.
        DziennikKosztow.TryGetValue(_Grupa, out koszt);

        if (koszt != null)
        {
            int rarityValue = koszt.RarityKoszt;
                
            // Rarity multiplies RarityKoszt: Zadki by 2, BardzoZadki by 3, anything else by 1;
            // GrupaKoszt 4 and RarityKoszt 3 at BardzoZadki give 4 + 9 = 13.
            if (_Rarity == EItemRarity.Zadki)
                rarityValue = koszt.RarityKoszt * 2;

            if (_Rarity == EItemRarity.BardzoZadki)
                rarityValue = koszt.RarityKoszt * 3;


            return koszt.GrupaKoszt + rarityValue;
        }        

        return 1;
    }

    //-------------------------
    public int ObliczHPPotwora(float _Wartosc)
    {
        TrudnoscOpis TO = BierzacyPoziom;
        // The float result is cast to int, which truncates toward zero, so 12.9 becomes 12;
        // ObliczDMGPotwora and ObliczDMGMinimalnePotwora below do the same.
        return (int)GameHelper.WartoscProcentowaZLiczby(TO.MonsterHP, _Wartosc);
    }
    //------------------------
    public int ObliczDMGPotwora(float _Wartosc)
    {
        TrudnoscOpis TO = BierzacyPoziom;
        return (int)GameHelper.WartoscProcentowaZLiczby(TO.MonsterDMG, _Wartosc);
    }
    //---------------------------
    public int ObliczDMGMinimalnePotwora(float _Wartosc)
    {
        TrudnoscOpis TO = BierzacyPoziom;
        return (int)GameHelper.WartoscProcentowaZLiczby(TO.ObrazeniaMinimalne, _Wartosc);
    }



    #region Private
    void Inicjalizuj()
    {
        if (CentyItemow == null)
            CentyItemow = new List<KosztItemu>();

        if (DziennikKosztow == null)
            DziennikKosztow = new Dictionary<EItemGroup, KosztItemu>();

        for (int i = 0; i < CentyItemow.Count; i++)
        {
            KosztItemu ki = CentyItemow[i];

            // For duplicate groups the first entry is kept and later ones are logged and skipped.
            if (!DziennikKosztow.ContainsKey(ki.Grupa))
            {
                DziennikKosztow.Add(ki.Grupa, ki);
            }
            else
                GameDebug.LogWarning("TrudnoscMenager: Dziennik kosztow itemow ma juz taki klucz: " + ki.Grupa.ToString());
        }
    }

    #endregion
}
