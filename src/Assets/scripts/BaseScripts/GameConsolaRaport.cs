/*
 * Builds a report of every item in the item database. The constructor walks each container, files
 * each item under its group and rarity, checks each item's stat component against its tooltip
 * component, and sums the absolute numeric tooltip values per statistic, both per group and rarity
 * and across all groups. DrukujRaport then writes two XML files to the given drive: first the
 * weight listing, then the error list and the per-statistic totals split by group.
 * GameConsolaRaportCue keeps parallel lists for one statistic, and FiltrujGrupy narrows them to
 * one group. All data is gathered once, in the constructor, so the report shows the database as it
 * was at that moment.
 */
using UnityEngine;
using System.Collections.Generic;
using Itemy;
using System.IO;
using System.Xml;

/// <summary>
/// A message text paired with its display colour.
/// </summary>
public class ConsoleMessage
{
    public bool UzywanyItem = false;
    public string Message = string.Empty;
    public Color Kolor = Color.white;
    
    public ConsoleMessage(string _Message, Color _Color)
    {
        Message = _Message;
        Kolor = _Color;
    }

}

public class GameConsolaRaport {

    /// <summary>
    /// Items keyed by group and then by rarity. The rarity key comes from each item's Rarity
    /// property.
    /// </summary>
    Dictionary<EItemGroup,Dictionary<EItemRarity,List<GameItem>>> Dziennik;

    /// <summary>
    /// Per group and rarity, a running total for each tooltip statistic. Only Wartosc and Itemy of
    /// these cues are filled.
    /// </summary>
    Dictionary<EItemGroup,Dictionary<EItemRarity,Dictionary<ETooltipStatystka,GameConsolaRaportCue>>> Statystyki;

    /// <summary>
    /// Totals for each tooltip statistic across all groups. Each cue's Itemy, Statystyka and
    /// StataWysw gain one entry per tooltip line, so they stay aligned index for index.
    /// </summary>
    Dictionary< ETooltipStatystka, GameConsolaRaportCue> Podsumowanie;

    

    /// <summary>
    /// One entry per item whose stat check found at least one mismatch.
    /// </summary>
    List<GameConsolaRaportErrors> Errors;


    public GameConsolaRaport()
    {
        Dziennik = new Dictionary<EItemGroup, Dictionary<EItemRarity, List<GameItem>>>();
        Statystyki = new Dictionary<EItemGroup, Dictionary<EItemRarity, Dictionary<ETooltipStatystka, GameConsolaRaportCue>>>();
        Podsumowanie = new Dictionary<ETooltipStatystka, GameConsolaRaportCue>();
        Errors = new List<GameConsolaRaportErrors>();
        
        // The collections must exist before this call, because WypelnDziennik writes into all four
        // of them.
        WypelnDziennik();
        ZnajdzErrory();
      
        
    }
    
    void WypelnDziennik()
    {

        // ItemsDataBase.Instance must already be populated, since the report is built only from
        // what it holds here.
        Dictionary<EItemGroup, ItemsContainer> Kontenery = ItemsDataBase.Instance.Kontenery;

        foreach(KeyValuePair<EItemGroup, ItemsContainer> konter in Kontenery)
        {
            ItemsContainer kont = konter.Value;
            EItemGroup _Grupa = konter.Key;
            // Each group contributes three lists. An item lands in the rarity bucket given by its
            // own Rarity, whichever list held it.
            AddItemDziennik(_Grupa, kont.ItemyNormalne);
            AddItemDziennik(_Grupa, kont.ItemyZadkie);
            AddItemDziennik(_Grupa, kont.ItemyBardzoZadkie);
        }


       


    }

    void AddItemDziennik(EItemGroup _Grupa,List<GameItem> _It)
    {
        // Group entries are created before the item loop, so a group whose lists are all empty
        // still appears, with no rarity children, in every XML file.
        if (!Dziennik.ContainsKey(_Grupa))
        {
            Dziennik.Add(_Grupa, new Dictionary<EItemRarity, List<GameItem>>());
        }
        if (!Statystyki.ContainsKey(_Grupa))
        {
            Statystyki.Add(_Grupa, new Dictionary<EItemRarity, Dictionary<ETooltipStatystka, GameConsolaRaportCue>>());
        }
        Dictionary<EItemRarity, List<GameItem>> d = Dziennik[_Grupa];
        Dictionary<EItemRarity, Dictionary<ETooltipStatystka, GameConsolaRaportCue>> s = Statystyki[_Grupa];

        for (int j = 0; j < _It.Count; j++)
        {
            var ittem = _It[j];
            // Sprawdz czy nie zawiera Bledow

            GameConsolaRaportErrors _err = GameConsolaRaportErrors.CheckErrors(ittem);

            if(_err != null)
            {
                Errors.Add(_err);
            }

            var rt = ittem.Rarity;
            if (!d.ContainsKey(rt))
            {
                d.Add(rt, new List<GameItem>());
            }
            if (!s.ContainsKey(rt))
            {
                s.Add(rt, new Dictionary<ETooltipStatystka, GameConsolaRaportCue>());
            }
            var ss = s[rt];

            // The item is listed even when it has no game object. Only the statistic tallies below
            // need the tooltip.
            d[rt].Add(ittem);
            ItemTooltipInfo tt = null;
            if (ittem.Obiket_Itemu != null)
            {
                tt = ittem.Obiket_Itemu.GetComponent<ItemTooltipInfo>();


            }

            if (tt != null)
            {

                var tooltipstat = tt.Statystyki;
                for (int r = 0; r < tooltipstat.Count; r++)
                {
                    var ts = tooltipstat[r];
                    string _cu = ts.Wartosc;
                    float f = 0;

                    var sst = ts.Statystyka;

                    if (!ss.ContainsKey(sst))
                    {
                        ss.Add(sst, new GameConsolaRaportCue());
                    }


                    if (!Podsumowanie.ContainsKey(sst))
                    {
                        Podsumowanie.Add(sst, new GameConsolaRaportCue());
                    }
                    // Both running totals are read before parsing and written back after, so each
                    // tooltip line adds exactly once to its group total and once to the overall
                    // total.
                    float tv = Podsumowanie[sst].Wartosc;

                    float gv = ss[sst].Wartosc;


                    

                    // Every '%' and 's' is stripped before parsing, e.g. "-15%" becomes "-15" and
                    // "2.5s" becomes "2.5". If parsing throws, the raw text is logged and f stays
                    // 0. The item is still recorded with 0, which keeps the lists aligned.
                    try
                    {
                        string vv = _cu.Replace("%", string.Empty);
                        vv = vv.Replace("s", string.Empty);
                        f = float.Parse(vv);
                    }
                    catch
                    {
                        Debug.Log(_cu);
                    }
                    // Magnitudes are summed, so lines of -10 and +5 for one statistic total 15.
                    f = Mathf.Abs(f);
                    gv += f;
                    ss[sst].Wartosc = gv;
                    // An item with two lines for the same statistic is added twice, once per line.
                    ss[sst].Itemy.Add(ittem);
                    
                    tv += f;
                    Podsumowanie[sst].Wartosc = tv;
                    Podsumowanie[sst].Itemy.Add(ittem);

                    // The group-level cues in ss get no Statystyka or StataWysw entries.
                    // FiltrujGrupy indexes those lists in step with Itemy, so it can only be used
                    // on Podsumowanie cues.
                    Podsumowanie[sst].Statystyka.Add(f);

                    Podsumowanie[sst].StataWysw.Add(_cu);


                }
            }
        }
    }

    /// <summary>
    /// _Dysk is a drive letter, and ":" is appended to build the root path. RaportWag.xml is
    /// written first, then RaportItemow.xml.
    /// </summary>
    public void DrukujRaport(string _Dysk)
    {
        Directory.CreateDirectory(_Dysk + ":");
        DrukujRaportWag(_Dysk);
        XmlWriterSettings xmlsettings = new XmlWriterSettings();
        xmlsettings.Indent = true;

        XmlWriter ww = XmlWriter.Create(_Dysk + "://RaportItemow.xml", xmlsettings);
        ww.WriteStartDocument();
        ww.WriteStartElement("RaportItemow");

        // Holds a count attribute and one Error child per entry in Errors, carrying that item's
        // concatenated error text.
        ww.WriteStartElement("Errory");
        ww.WriteAttributeString("Iloscbledow", Errors.Count.ToString());
        for (int i = 0; i < Errors.Count;i++ )
        {
            var er = Errors[i];
            ww.WriteStartElement("Error");
            ww.WriteAttributeString("Kodbledu", er.Error);
            ww.WriteEndElement();
        }
        ww.WriteEndElement();


        // One element per statistic, named after the enum value, with its overall item count and
        // summed value. Inside it there is one child per group in Dziennik, including groups with
        // no matching lines.
        foreach (KeyValuePair<ETooltipStatystka, GameConsolaRaportCue> pod in Podsumowanie)
        {
            ETooltipStatystka _stat = pod.Key;
            GameConsolaRaportCue cue = pod.Value;

            ww.WriteStartElement(_stat.ToString());
            ww.WriteAttributeString("Iloscitemow", cue.Itemy.Count.ToString());
            ww.WriteAttributeString("Wartosc", cue.Wartosc.ToString());

            foreach (KeyValuePair<EItemGroup, Dictionary<EItemRarity, List<GameItem>>> g in Dziennik)
            {
                EItemGroup grupa = g.Key;
                // Each call overwrites the cue's Filter lists, so they must be read before the
                // next group is filtered.
                cue.FiltrujGrupy(grupa);
                ww.WriteStartElement(grupa.ToString());
                ww.WriteAttributeString("itemy", cue.FilterItems.Count.ToString());
                ww.WriteAttributeString("Wartosc", cue.FilterWartosc.ToString());

                string str = string.Empty;

                for (int i = 0; i < cue.FilterItems.Count; i++)
                {
                    var itab = cue.FilterItems[i];
                    float f1 = cue.FilterStatystyka[i];
                    string wys1 = cue.FilterStataWysw[i];
                    string ste = itab.Rarity.ToString();

                    string name = string.Empty;

                    if (itab.Obiket_Itemu != null)
                    {
                        name = itab.Obiket_Itemu.name;
                    }


                    string concat = ste + ": " + name + " : ";
                    

                    // Each tooltip line becomes " { rarity: object name : Klucz : parsed value(
                    // original text )  } ". The object name stays empty when the item has no game
                    // object.
                    str += " { " + concat + itab.Klucz + " : " + f1.ToString() + "( " + wys1 + " )  } ";
                }
                ww.WriteString(str);


                ww.WriteEndElement();
            }



            ww.WriteEndElement();
        }

        ww.WriteEndElement();
        ww.WriteEndDocument();
        ww.Flush();
        ww.Close();
    }
    /// <summary>
    /// Writes one element per group, then one per rarity, then an Item with group, key and weight.
    /// An Item gets a Statystyki child of its tooltip short infos joined by " | " when it has a
    /// tooltip, and an Opis child with the translated description when that translation is
    /// non-empty. LangMenager.Instance must be available.
    /// </summary>
    public void DrukujRaportWag(string _Dysk)
    {
       
        XmlWriterSettings xmlsettings = new XmlWriterSettings();
        xmlsettings.Indent = true;

        XmlWriter ww = XmlWriter.Create(_Dysk + "://RaportWag.xml", xmlsettings);
        ww.WriteStartDocument();
        ww.WriteStartElement("RaportWag");



        foreach (KeyValuePair<EItemGroup, Dictionary<EItemRarity, List<GameItem>>> group in Dziennik)
        {
            ww.WriteStartElement(group.Key.ToString());
            Dictionary<EItemRarity, List<GameItem>> konter = group.Value;
            foreach (KeyValuePair<EItemRarity, List<GameItem>> ite in konter)
            {
                ww.WriteStartElement(ite.Key.ToString());
                List<GameItem> tab = ite.Value;

                for (int i = 0; i < tab.Count; i++)
                {
                    var itab = tab[i];
                    ItemTooltipInfo tt = null;
                    if (itab.Obiket_Itemu != null)
                    {
                        tt = itab.Obiket_Itemu.GetComponent<ItemTooltipInfo>();


                    }


                    ww.WriteStartElement("Item");

                    ww.WriteAttributeString("Grupa", group.Key.ToString());
                    ww.WriteAttributeString("Klucz", itab.Klucz);
                    ww.WriteAttributeString("WAGA", itab.Waga.ToString());

                    if (tt != null)
                    {
                        var tooltipstat = tt.Statystyki;
                        string str = string.Empty;
                        for (int r = 0; r < tooltipstat.Count; r++)
                        {
                            str += tooltipstat[r].GetInfoSmall() + " | ";
                        }
                        ww.WriteStartElement("Statystyki");
                        ww.WriteAttributeString("Rarity", ite.Key.ToString());
                        ww.WriteString(str);
                        ww.WriteEndElement();
                    }


                    string opis = LangMenager.Instance.GetLangString(itab.WyswietlanyOpis);
                    if (!string.IsNullOrEmpty(opis))
                    {
                        ww.WriteStartElement("Opis");
                        ww.WriteString(opis);
                        ww.WriteEndElement();
                    }

                    ww.WriteEndElement();
                }
                ww.WriteEndElement();
            }


            ww.WriteEndElement();
        }
        ww.WriteEndElement();
        ww.WriteEndDocument();
        ww.Flush();
        ww.Close();
    }

    // Statystyki items 

    public void DrukujRaportBledowStatystyk(string _Dysk)
    {

        // Writes BledyStatystyk.xml with the same layout as RaportWag. DrukujRaport does not call
        // it, so it has to be called on its own.
        XmlWriterSettings xmlsettings = new XmlWriterSettings();
        xmlsettings.Indent = true;

        XmlWriter ww = XmlWriter.Create(_Dysk + "://BledyStatystyk.xml", xmlsettings);
        ww.WriteStartDocument();
        ww.WriteStartElement("BledyStatystyk");



        foreach (KeyValuePair<EItemGroup, Dictionary<EItemRarity, List<GameItem>>> group in Dziennik)
        {
            ww.WriteStartElement(group.Key.ToString());
            Dictionary<EItemRarity, List<GameItem>> konter = group.Value;
            foreach (KeyValuePair<EItemRarity, List<GameItem>> ite in konter)
            {
                ww.WriteStartElement(ite.Key.ToString());
                List<GameItem> tab = ite.Value;

                for (int i = 0; i < tab.Count; i++)
                {
                    var itab = tab[i];
                    ItemTooltipInfo tt = null;
                    if (itab.Obiket_Itemu != null)
                    {
                        tt = itab.Obiket_Itemu.GetComponent<ItemTooltipInfo>();


                    }


                    ww.WriteStartElement("Item");

                    ww.WriteAttributeString("Grupa", group.Key.ToString());
                    ww.WriteAttributeString("Klucz", itab.Klucz);
                    ww.WriteAttributeString("WAGA", itab.Waga.ToString());

                    if (tt != null)
                    {
                        var tooltipstat = tt.Statystyki;
                        string str = string.Empty;
                        for (int r = 0; r < tooltipstat.Count; r++)
                        {
                            str += tooltipstat[r].GetInfoSmall() + " | ";
                        }
                        ww.WriteStartElement("Statystyki");
                        ww.WriteAttributeString("Rarity", ite.Key.ToString());
                        ww.WriteString(str);
                        ww.WriteEndElement();
                    }


                    string opis = LangMenager.Instance.GetLangString(itab.WyswietlanyOpis);
                    if (!string.IsNullOrEmpty(opis))
                    {
                        ww.WriteStartElement("Opis");
                        ww.WriteString(opis);
                        ww.WriteEndElement();
                    }

                    ww.WriteEndElement();
                }
                ww.WriteEndElement();
            }
            ww.WriteEndElement();
        }

        ww.WriteEndElement();
        ww.WriteEndDocument();
        ww.Flush();
        ww.Close();
    }

    void ZnajdzErrory() {
    }

}

/// <summary>
/// Totals for one statistic. Wartosc is the sum of magnitudes, and Itemy, Statystyka and StataWysw
/// hold the item, parsed magnitude and raw text of each contributing tooltip line at the same
/// index.
/// </summary>
public class GameConsolaRaportCue
{
    public List<GameItem> Itemy;
    public List<float> Statystyka;
    public float Wartosc;
    public float FilterWartosc;
    public List<string> StataWysw = new List<string>();
    public List<GameItem> FilterItems = new List<GameItem>();
    public List<float> FilterStatystyka = new List<float>();
    public List<string> FilterStataWysw = new List<string>();

    
    public GameConsolaRaportCue()
    {
        Itemy = new List<GameItem>();
        Statystyka = new List<float>();
        Wartosc = 0;
    }
    /// <summary>
    /// Rebuilds the Filter fields from scratch for one group. For example, Itemy in groups [A, B,
    /// A] with Statystyka [5, 3, 2] filtered on A gives two items and a FilterWartosc of 7.
    /// </summary>
    public void FiltrujGrupy(EItemGroup  _Grupa)
    {
        FilterItems.Clear();
        FilterStatystyka.Clear();
        FilterStataWysw.Clear();
        FilterWartosc = 0;
        for (int i = 0; i < Itemy.Count; i++)
        {
            if (Itemy[i].Grupa == _Grupa)
            {
                FilterItems.Add(Itemy[i]);
                FilterStatystyka.Add(Statystyka[i]);
                FilterStataWysw.Add(StataWysw[i]);
                FilterWartosc += Statystyka[i];
            }
        }
    }
}

/// <summary>
/// Result of comparing an item's ItemStatystyka values with its tooltip lines. Error holds one
/// bracketed block per failing statistic.
/// </summary>
public class GameConsolaRaportErrors
{
    public GameItem Item;
    public ItemStatystyka Statystyka;
    public ItemTooltipInfo Tooltip;
    public string Error = string.Empty;
    /// <summary>
    /// Returns null when the item has no object, when either component or its list of statistics is
    /// missing, or when every statistic passes both checks.
    /// </summary>
    public static GameConsolaRaportErrors CheckErrors(GameItem _Item)
    {
        GameConsolaRaportErrors _wynik = null;

        if(_Item.Obiket_Itemu == null)
        {
            return null;
        }

        ItemStatystyka Stat = _Item.Obiket_Itemu.GetComponent<ItemStatystyka>();

        if (Stat == null)
        {
            return null;
        }
        ItemTooltipInfo Inf = _Item.Obiket_Itemu.GetComponent<ItemTooltipInfo>();

        if(Inf == null)
        {
            return null;
        }
       // Sprawdz Nazwy miedzy Infem a statystykami
       
        TypStatystyki[] Stats = Stat.Statystyka;
        List<ItemTooltipInfoCue> InfStats = Inf.Statystyki;

        if(Stats == null || InfStats == null)
        {
            Debug.Log("Cos nie tak z Errorami");
            return null;
        }
        // Kolejne iteracje przejdz przez statystyki, do kazdej znajdz odpowiednik w infostats
        // Sprawdz czy wartosci sa identyczne
        
        bool[] errorBazowy = new bool[Stats.Length];
        // Despite the names, true means OK. errorBazowy marks that a tooltip line with the same
        // name exists, and errorStatystyki marks that one such line also has the same value.
        bool[] errorStatystyki = new bool[Stats.Length];
        for (int i = 0; i < errorBazowy.Length; i++)
        {
            errorBazowy[i] = false;
            errorStatystyki[i] = false;
            
        }
        

        for (int i = 0; i < Stats.Length;i++)
        {
            
            var stat = Stats[i];
            string StatTolower = stat.Typ.ToString().ToLower();
            bool inflooked = false;
            // Parametry z description powinny sie zawsze zgadzac
            if(stat.Typ == EStatystykaGraczaTyp.Immune || stat.Typ == EStatystykaGraczaTyp.SzansaNaItemBardzoZadki
                || stat.Typ == EStatystykaGraczaTyp.SzansaNaItemBardzozadkiZycia
                || stat.Typ == EStatystykaGraczaTyp.SzansaNaItemZadki ||
                stat.Typ ==  EStatystykaGraczaTyp.SzansaNaItemZadkiZycia)
            {
                // These statistic types pass both checks without consulting the tooltip at all.
                errorStatystyki[i] = true;
                errorBazowy[i] = true;
            }
            else
            {


                // Names are compared as lower-cased enum names. Every same-named tooltip line is
                // examined, and any single one with an equal value is enough to mark a match.
                for (int j = 0; j < InfStats.Count; j++)
                {

                    var inf = InfStats[j];
                    string InfToLower = inf.Statystyka.ToString().ToLower();

                    // Sprawdz Czy nazwa sie zgadza

                    if (!inflooked && StatTolower == InfToLower)
                    {
                        errorBazowy[i] = true;
                        string _val = GetFreeString(inf.Wartosc);
                        float _val2;
                        // An unparseable value leaves the name marked as found but the value
                        // unmatched, so only a parameter error is reported.
                        if (!float.TryParse(_val, out _val2)) continue;


                        // Values are compared truncated to two decimals, e.g. tooltip "2.5s" and a
                        // stat of 2.509 both become 250. The tooltip value is not made absolute,
                        // so "-10%" does not match a stat of 10.
                        int _value = (int)(_val2 * 100);
                        int _value2 = (int)(stat.Wartosc * 100);

                        if (_value == _value2)
                        {
                            errorStatystyki[i] = true;
                        }

                    }


                }
            }
            
        }

        // A statistic failing either check adds one block naming the item's group and key, plus a
        // note for each failed check. All blocks are concatenated into a single string.
        string _error = string.Empty;
        for (int i = 0; i < errorBazowy.Length;i++)
        {
            var st = Stats[i];
            if(!errorBazowy[i] || !errorStatystyki[i])
            {
                _error += " { Blad itemu: " + _Item.Grupa.ToString()+ " " + _Item.Klucz + "  ";
                if (!errorBazowy[i])
                {
                    _error += " Statystyka bledna: " + st.Typ.ToString() + " ";
                }
                if (!errorStatystyki[i])
                {
                    _error += " Bledny parametr: "+ st.Typ.ToString()+ " " + st.Wartosc.ToString() + " ";
                }
                _error += " }";
            }
        }

        if(!string.IsNullOrEmpty(_error))
        {
            return new GameConsolaRaportErrors { Error = _error, Item = _Item, Statystyka = Stat, Tooltip = Inf };
        }


        return _wynik;
    }

    /// <summary>
    /// Removes every '%' and every 's' character, e.g. "12%" becomes "12" and "5s" becomes "5".
    /// </summary>
    static string GetFreeString(string _s)
    {
        string[] n = new string[] { "%", "s" };
        string _s1 = _s;
        for(int i = 0; i < n.Length;i++)
        {
            _s1 = _s1.Replace(n[i], string.Empty);
        }
        return _s1;
    }

    /// <summary>
    /// Returns the first index whose lower-cased type name equals the lower-cased _TolName, or -1
    /// when there is none.
    /// </summary>
    static int FindIndex(TypStatystyki[] _Staty, string _TolName)
    {
        for (int i = 0; i < _Staty.Length; i++) {

            string _Name = _Staty[i].Typ.ToString().ToLower();
            if (_Name == _TolName.ToLower())
            {
                return i;
            }
        }
        return -1; 

    }
}
