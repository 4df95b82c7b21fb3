/*
 * Loads the game's UI texts one language at a time from XML files in the StreamingAssets language
 * folder and serves them by key. The Instance getter finds or creates the single component and
 * initializes it on first access. Initialization scans the folder for language files, then loads
 * the saved language, the default one, or the first found, in that order. Setting Jezyk reloads
 * the texts, saves the choice to PlayerPrefs and broadcasts a change event. GetLangString reads
 * only the current dictionary, which each load replaces as a whole.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;

// Menager jezykow gry. Kazdy jezyk to jeden plik: StreamingAssets/Languages/<Jezyk>.xml
// <Jezyk Nazwa="Polski">
//     <Tekst Klucz="g_new_game_easy">Normalny</Tekst>
// </Jezyk>
// Wybrany jezyk zapamietywany jest w PlayerPrefs, po zmianie jezyka idzie zdarzenie "Event_OnLaguageChange".
public class LangMenager : MonoBehaviour
{
    #region Statyczne
    public const string MENAGER_NAME = "LangMenager";
    public const string ST_LANGUAGE = "Language";
    public const string DOMYSLNY_JEZYK = "Polski";
    public const string FOLDER_JEZYKOW = "Languages";
    public const string ROZSZERZENIE_PLIKU = ".xml";
    #endregion

    static LangMenager ObiectInstance;

    [NonSerialized][HideInInspector]
    public List<string> DostepneJezyki = new List<string>();

    //Klucz => tekst w biezacym jezyku
    Dictionary<string, string> Teksty = new Dictionary<string, string>();
    //Brakujace klucze, ostrzegamy o kazdym tylko raz
    HashSet<string> BrakujaceKlucze = new HashSet<string>();
    string jezyk = string.Empty;
    bool Zainicjalizowany = false;

    #region Properties
    public static LangMenager Instance
    {
        get
        {
            if (ObiectInstance == null)
            {
                // A component already placed in a scene is reused; a new GameObject is made only
                // when none exists, and Inicjalizuj runs on either path, its flag turning any
                // repeat into a no-op.
                ObiectInstance = FindObjectOfType(typeof(LangMenager)) as LangMenager;
                if (ObiectInstance == null)
                {
                    GameObject menager = new GameObject(MENAGER_NAME);
                    ObiectInstance = menager.AddComponent<LangMenager>();
                }
                ObiectInstance.Inicjalizuj();
            }
            return ObiectInstance;
        }
    }
    //------------------------------
    public static string FolderJezykow
    {
        get { return Path.Combine(Application.streamingAssetsPath, FOLDER_JEZYKOW); }
    }
    //------------------------------
    // Biezacy jezyk, ustawienie wczytuje jezyk, zapamietuje go i oglasza zmiane
    public string Jezyk
    {
        get { return jezyk; }

        set
        {
            // Only names found by SzukajJezykow, which are file names without extension, are
            // accepted; an unknown name leaves the current language and texts untouched.
            if (DostepneJezyki.Contains(value) == false)
            {
                GameDebug.LogWarning("LangMenager: Brak jezyka: " + value);
                return;
            }

            // Choosing the language already loaded skips the reload, the save and the event.
            if (value == jezyk)
                return;

            WczytajJezyk(value);
            PlayerPrefs.SetString(ST_LANGUAGE, jezyk);

            GameEvents.Broadcast("Event_OnLaguageChange");
        }
    }
    #endregion
    //------------------------------
    // Tekst dla klucza w biezacym jezyku, brakujacy klucz zwraca "[klucz]"
    public string GetLangString(string _Klucz)
    {
        if (string.IsNullOrEmpty(_Klucz))
            return string.Empty;

        string tekst;
        if (Teksty.TryGetValue(_Klucz, out tekst))
            return tekst;

        // HashSet.Add returns false for a key already seen, so each missing key is logged once per
        // loaded language; WczytajJezyk clears the set on every load.
        if (BrakujaceKlucze.Add(_Klucz))
            GameDebug.LogWarning("LangMenager: Brak tekstu o kluczu: " + _Klucz + " (" + jezyk + ")");

        return "[" + _Klucz + "]";
    }
    //------------------------------
    // Ilosc znakow wszystkich tekstow biezacego jezyka
    public int CalculateLanguage()
    {
        // Only the values are counted, not the keys; texts "Tak" and "Nie" give 3 + 3 = 6.
        int ilosc = 0;
        foreach (string tekst in Teksty.Values)
        {
            ilosc += tekst.Length;
        }
        return ilosc;
    }
    //------------------------------
    void Awake()
    {
        // Keeps the manager alive across scene loads, so the cached static instance and its loaded
        // texts stay valid.
        DontDestroyOnLoad(this.gameObject);
    }
    //------------------------------
    void Inicjalizuj()
    {
        if (Zainicjalizowany == true)
            return;

        Zainicjalizowany = true;
        SzukajJezykow();

        // PlayerPrefs gives DOMYSLNY_JEZYK when nothing is saved; with no language files at all,
        // Teksty stays empty and every lookup returns the bracketed key.
        string zapisany = PlayerPrefs.GetString(ST_LANGUAGE, DOMYSLNY_JEZYK);

        if (DostepneJezyki.Contains(zapisany))
            WczytajJezyk(zapisany);
        else if (DostepneJezyki.Contains(DOMYSLNY_JEZYK))
            WczytajJezyk(DOMYSLNY_JEZYK);
        else if (DostepneJezyki.Count > 0)
            WczytajJezyk(DostepneJezyki[0]);
        else
            GameDebug.LogWarning("LangMenager: Brak plikow jezykow w " + FolderJezykow);
    }
    //------------------------------
    // Jezyki to pliki z folderu jezykow
    void SzukajJezykow()
    {
        DostepneJezyki = new List<string>();

        if (Directory.Exists(FolderJezykow) == false)
            return;

        string[] pliki = Directory.GetFiles(FolderJezykow, "*" + ROZSZERZENIE_PLIKU);
        for (int i = 0; i < pliki.Length; i++)
        {
            DostepneJezyki.Add(Path.GetFileNameWithoutExtension(pliki[i]));
        }
        // The ordinal sort makes index 0, used as the last fallback in Inicjalizuj, the same on
        // every machine.
        DostepneJezyki.Sort(StringComparer.Ordinal);
    }
    //------------------------------
    void WczytajJezyk(string _Jezyk)
    {
        // Entries are built into a new dictionary and swapped in at the end, so lookups never see
        // a half-filled set.
        Dictionary<string, string> teksty = new Dictionary<string, string>();
        string sciezka = Path.Combine(FolderJezykow, _Jezyk + ROZSZERZENIE_PLIKU);

        try
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched
            // during Load.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(sciezka);
            XmlNodeList wpisy = xmlDoc.GetElementsByTagName("Tekst");
            foreach (XmlNode wpis in wpisy)
            {
                XmlAttribute klucz = wpis.Attributes["Klucz"];
                if (klucz == null || string.IsNullOrEmpty(klucz.Value))
                    continue;

                // Tekst elements are found at any depth; a duplicate key keeps the value of the
                // last one read, and an entry with no Klucz is skipped.
                teksty[klucz.Value] = wpis.InnerText;
            }
        }
        catch (Exception e)
        {
            GameDebug.LogWarning("LangMenager: Nie moge wczytac jezyka " + _Jezyk + ": " + e.Message);
        }

        // This also runs after a failed load: whatever entries were read before the error replace
        // the old texts, and the requested language still becomes current.
        Teksty = teksty;
        BrakujaceKlucze.Clear();
        jezyk = _Jezyk;
    }
}
