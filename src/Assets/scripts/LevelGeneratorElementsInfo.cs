using UnityEngine;
using System;
using Random = UnityEngine.Random;
/// <summary>
/// LevelGeneratorElementsInfo.cs
/// Typ: Skrypt
/// Silnik: Unity3D
/// Opis:Obiekt przechowujacy informacje o itemie ktory ma zostac wylosowany,
/// W tej wersji jednorazowego losowania ka?dego elementu przez generator 
/// musz? zosta? wybrane wszystkie wartosci napocz?tku
/// </summary>
[Serializable]
public class LevelGeneratorElementsInfo
{
    [Tooltip("Ilosc losowan w pokoju jest brana z IloscNaPokuj")]
    public bool LosowanieStale = false;
    public bool OgraniczIloscWystapienPokoj = false;
    public bool OgraniczIloscWystapienPoziom = false;

    [NonSerialized]
    public GameObject TransformGrup;
    /// <summary>
    /// Indicator
    /// </summary>
    public string Nazwa = String.Empty;
    /// <summary>
    /// Grupa
    /// </summary>
    public EElementGroup Grupa = EElementGroup.Bosowie;
    /// <summary>
    /// Jesli IloscLosowanPokoj ustawiono jako staly to bierz te wartosc 
    /// </summary>
    public int IloscNaPokuj = 1;
    /// <summary>
    /// Procentowa Ilosc Losowan
    /// </summary>
    public int ProcentowaIloscLosowan = 40;
    /// <summary>
    /// Ilosc wystapien na pokuju
    /// </summary>
    public Vector2 IloscWystapienwPokoj = new Vector2(3, 6);
    /// <summary>
    /// Ilosc wystapien na poziomie
    /// </summary>
    public Vector2 IloscWystapienPoziom = new Vector2(6, 12);

    public float SzansaNaWystapienie = 5;
    /// <summary>
    /// Ctor
    /// </summary>
    public LevelGeneratorElementsInfo()
    {
        ProcentowaIloscLosowan = 40;
        Grupa = EElementGroup.Bosowie;
        IloscWystapienPoziom = new Vector2(2, 6);
        IloscWystapienwPokoj = new Vector2(1, 2);
        OgraniczIloscWystapienPokoj = false;
        OgraniczIloscWystapienPoziom = false;
        SzansaNaWystapienie = 5;
    }

    public bool SznasaNaElement
        {
            get 
            {
                return GameHelper.SzansaProcentowa(SzansaNaWystapienie);
            }
        }
    /// <summary>
    /// Wylosowana Ilosc Losowan
    /// </summary>
    public int IloscLosowan
    {
        get
        {
            return ProcentowaIloscLosowan;
        }
    }
    /// <summary>
    /// Wylosowana Ilosc wystapien na pokoj
    /// </summary>
    public int WystapieniaPokuj
        {
            get
            {
                return wystapieniapokoju;
            }
        }
    /// <summary>
    /// Wylosowana Ilosc wystapien na poziom
    /// </summary>
    public int WystapieniaPoziom
        {
            get
            {
                return wystapieniapoziom;
            }
        }

    private int wystapieniapokoju = 1000000;
    private int wystapieniapoziom = 1000000;
    /// <summary>
    /// Inicjalizuje pokuj
    /// </summary>
    public void Initialize()
    {
        if (OgraniczIloscWystapienPokoj)
        {
            wystapieniapokoju = GameHelper.RandomRangeInt(IloscWystapienwPokoj);
        }
        else
        {
            wystapieniapokoju = 1000000;
        }
        if (OgraniczIloscWystapienPoziom)
        {
            wystapieniapoziom = GameHelper.RandomRangeInt(IloscWystapienPoziom);
        }
        else
        {
            wystapieniapoziom = 1000000;
        }
        ClearPoziom();
    }
    /// <summary>
    /// Zwraca ilosc/procent ilosci do wylosowania na zadanym pokoju, Jeli Losowanie jest stale zwraca ilosc dostepna na pokoj
    /// </summary>
    /// <param name="r"></param>
    /// <returns></returns>
    public int GetIloscLosowan(LevelRoom r)
    {
        if (LosowanieStale)
        {
            return IloscNaPokuj;
        }
        return GameHelper.ProcentZPola(r.UnitX, r.UnitY, IloscLosowan);
    }
    /// <summary>
    /// Czysci obiekt w nowym level jako pe?ny
    /// </summary>
    public void ClearPoziom()
    {
        LicznikPozim = 0;
        LicznikPokuj = 0;
    }

    public void ClearPokuj()
    {
        LicznikPokuj = 0;

        if (OgraniczIloscWystapienPokoj)
        {
            wystapieniapokoju = GameHelper.RandomRangeInt(IloscWystapienwPokoj);
        }
        else
        {
            wystapieniapokoju = 1000000;
        }
    }

    /// <summary>
    /// Suma wyst?pie? w poziomie
    /// </summary>
    private int LicznikPozim = 0;
    /// <summary>
    /// Suma wyst?pie? w pokoju
    /// </summary>
    private int LicznikPokuj = 0;
    /// <summary>
    /// Oblicza czy mo?liwe jest dodanie kolejnego elementu na na zadany pokuj
    /// </summary>
    /// <returns>Zwraca true je?li element mo?na doda?</returns>
    public bool CanAdd()
    {
        if (SznasaNaElement == false)
        {
            return false;
        }

        bool pokuj = true;
        // Wylosowana Ilosc wystapien na pokoj
        int MaxwystapieniaP = WystapieniaPokuj;
        int MaxwystapieniaPoz = WystapieniaPoziom;
        if (LicznikPozim >= MaxwystapieniaPoz)
        {
            return false;
        }
        if (LicznikPokuj >= MaxwystapieniaP)
        {
            return false;
        }

        return pokuj;
    }
    /// <summary>
    /// Zwraca true jesli element zostal juz maxymalnie wylosowany na poziomie
    /// </summary>
    public bool LimitWyczerpany
    {
        get
        {
            int MaxwystapieniaPoz = WystapieniaPoziom;
            if (LicznikPozim >= MaxwystapieniaPoz)
            {
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// Dodaje 1 do obu licznikow wyswietlen na poziomie i pokoju
    /// </summary>
    public void AddElement()
    {
        LicznikPokuj += 1;
        LicznikPozim += 1;
    }

    public LevelGeneratorElementsInfo Clonuj()
    {
        LevelGeneratorElementsInfo item = new LevelGeneratorElementsInfo();
        item.Nazwa = Nazwa;
        item.Grupa = Grupa;   
        item.LosowanieStale = LosowanieStale;
        item.IloscNaPokuj = IloscNaPokuj;
        item.ProcentowaIloscLosowan = ProcentowaIloscLosowan;
        item.OgraniczIloscWystapienPokoj = OgraniczIloscWystapienPokoj;
        item.IloscWystapienwPokoj = IloscWystapienwPokoj;
        
        item.OgraniczIloscWystapienPoziom = OgraniczIloscWystapienPoziom;
        item.IloscWystapienPoziom = IloscWystapienPoziom;
        item.SzansaNaWystapienie = SzansaNaWystapienie;
        item.LicznikPokuj = 0;
        item.LicznikPozim = 0;

        return item;
    }
    /// <summary>
    /// Kopiuje dane z wybranego elementu a do siebie
    /// </summary>
    /// <param name="a"></param>
    public void Merge(LevelGeneratorElementsInfo a)
    {
        Nazwa = a.Nazwa;
        Grupa = a.Grupa;
        LosowanieStale = a.LosowanieStale;
        IloscNaPokuj = a.IloscNaPokuj;
        ProcentowaIloscLosowan = a.ProcentowaIloscLosowan;
        OgraniczIloscWystapienPokoj = a.OgraniczIloscWystapienPokoj;
        IloscWystapienwPokoj = a.IloscWystapienwPokoj;
        OgraniczIloscWystapienPoziom = a.OgraniczIloscWystapienPoziom;
        IloscWystapienPoziom = a.IloscWystapienPoziom;
        SzansaNaWystapienie = a.SzansaNaWystapienie;
    }
}
