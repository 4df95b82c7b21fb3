/*
 * Builds the level once, in Awake, in a fixed order: room layout on a square grid of cells, pixel
 * rectangles, floor and wall tiles with colliders, an empty A* grid, then elements, a graph scan,
 * monsters, player placement, validation and coloring. The layout steps fill the private state
 * (Komorki, KomorkaPokoju, Polaczenia, Kafle), and every later step reads it, so the steps cannot
 * be freely reordered. Room rectangles and reserved element areas are in pixels and are turned
 * into tile indices by dividing by RozmiarTila. Static elements are created before the scan so
 * they block graph nodes, and monsters are created after it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Pathfinding;
using Enemies;
using Elementy;

/// <summary>
/// LevelGenerator.cs
/// Typ: Skrypt
/// Silnik: Unity3D
/// Opis: Generator poziomu (jeden na scene poziomu). W Awake buduje z UstawieniaGeneratora mape (LevelMap):
/// pokoje stoja w siatce komorek, kazdy na srodku swojej komorki, polaczone mostami przez drzwi.
/// Pokoj gracza, zwykle i specjalne pokoje oraz pokoj portalu bossa tworza drzewo mostow; pokoj walki z bossem
/// i pierwszy pokoj sekretu sa za portalami (drzwi bez przejscia, miedzy nimi sciana), dalsze pokoje sekretu
/// lacza mosty. Potem klad podloge i sciany (kafle co jednostke swiata, sciany z BoxCollider2D na warstwie
/// ElementyStatyczne), wypelnia pokoje elementami z ElementsDataBase, skanuje graf A* (GrafKolizji),
/// stawia potwory, koloruje poziom i przenosi gracza do pokoju startowego.
/// Wszystkie losowania ida przez UnityEngine.Random: to samo ziarno daje te sama mape.
/// </summary>
public class LevelGenerator : MonoBehaviour
{
    /// <summary>
    /// Piksele jednego kafla mapy: kafel to jedna jednostka swiata
    /// </summary>
    public static readonly int RozmiarTila = Mathf.RoundToInt(GameHelper.PikseleNaJednostke);

    // kierunki drzwi: 0 - prawo, 1 - gora, 2 - lewo, 3 - dol
    private static readonly int[] KierunekX = { 1, 0, -1, 0 };
    /// <summary>
    /// Even direction indices are horizontal and odd ones vertical, and several methods branch on
    /// Kierunek % 2; k and (k + 2) % 4 are opposite sides.
    /// </summary>
    private static readonly int[] KierunekY = { 0, 1, 0, -1 };
    // nazwy kodow sasiedztwa MapCons (bity: 1 - gora, 2 - prawo, 4 - dol, 8 - lewo)
    private static readonly string[] KodyKafli = { "P_EMPTY", "P_1", "P_2", "P_3", "P_4", "P_5", "P_6", "P_7", "P_8", "P_9", "P_10", "P_11", "P_12", "P_13", "P_14", "P_FULL" };

    public UstawieniaGeneratora Ustawienia = new UstawieniaGeneratora();
    /// <summary>
    /// Grupy elementow wstawiane do pokoi i ich limity
    /// </summary>
    public List<LevelGeneratorElementsInfo> ElementyGeneratora = new List<LevelGeneratorElementsInfo>();
    public UstawieniaSekretow UstawieniaSekretow = new UstawieniaSekretow();
    /// <summary>
    /// Range given to GameHelper.RandomRangeInt for the number of special rooms mixed in with the
    /// normal ones.
    /// </summary>
    public Vector2 IloscPokoiSpecjalnych = new Vector2(1, 2);
    /// <summary>
    /// Counts only the secret rooms attached by bridges; the first secret room behind the portal is
    /// always added on top of this count.
    /// </summary>
    public Vector2 IloscPokoiSekretu = new Vector2(1, 3);
    [Tooltip("Portal do pokoju walki z bossem, stawiany na srodku pokoju portalu bossa")]
    public GameObject PortalDoBossa;
    [Tooltip("Obiekt z SecretPortalInfo: portal wejscia do sekretu i portal sekretu")]
    public GameObject PortaleSekretu;

    [NonSerialized]
    public LevelMap GameMap;
    /// <summary>
    /// Created by UtworzGraf with one node per map tile and scanned once, after static elements are
    /// placed.
    /// </summary>
    [NonSerialized]
    public GridGraph GrafKolizji;
    [NonSerialized]
    public GameObject ObiektySekretow;
    [NonSerialized]
    public Mapsecrets Sekrety;
    [NonSerialized]
    public StatystykaGeneratora Statystyka;

    private static LevelGenerator ObiectInstance;
    /// <summary>
    /// Awake sets the instance, so before that the getter falls back to a scene search and returns
    /// null when no generator exists.
    /// </summary>
    public static LevelGenerator Instance
    {
        get
        {
            if (ObiectInstance == null)
            {
                ObiectInstance = FindObjectOfType<LevelGenerator>();
            }
            return ObiectInstance;
        }
    }

    /// <summary>
    /// Most miedzy dwoma pokojami (albo przejscie przez portal, gdy Pokoj == null)
    /// </summary>
    private class Polaczenie
    {
        /// <summary>
        /// The bridge room, or null for a portal link; UstawWymiary and ZarezerwujMiejsca skip
        /// links without it.
        /// </summary>
        public LevelRoom Pokoj;
        /// <summary>
        /// A is the room already placed and B the new one; Kierunek points from A to B.
        /// </summary>
        public LevelRoom A;
        public LevelRoom B;
        public int Kierunek;
        /// <summary>
        /// Bridge width in tiles, measured across its direction; portal links leave it at 0.
        /// </summary>
        public int Szerokosc;
    }

    private Transform Mapa;
    /// <summary>
    /// Side of the square cell grid; a cell is stored in KomorkaPokoju as y * SzerokoscSiatki + x.
    /// </summary>
    private int SzerokoscSiatki;
    /// <summary>
    /// Tiles per grid cell horizontally and vertically, set in UstawWymiary from the largest room
    /// plus walls and the minimum bridge length.
    /// </summary>
    private int KomorkaX;
    private int KomorkaY;
    /// <summary>
    /// Map size in tiles covers only the occupied range of cells plus a one-tile border on each
    /// side.
    /// </summary>
    private int SzerokoscMapy;
    private int WysokoscMapy;
    /// <summary>
    /// Tile kind per tile: MapCons.TIL_PUSTY for outside space, TIL_PUSTY_POKUJ for floor,
    /// TIL_ZAJETY_NORMALNY for wall.
    /// </summary>
    private byte[,] Kafle;
    private LevelRoom[,] Komorki;
    /// <summary>
    /// Holds only rooms placed in cells, not bridges, so bridges get their rectangles separately
    /// from Polaczenia.
    /// </summary>
    private Dictionary<LevelRoom, int> KomorkaPokoju = new Dictionary<LevelRoom, int>();
    private List<Polaczenie> Polaczenia = new List<Polaczenie>();
    private List<SpriteRenderer> KaflePodlogi = new List<SpriteRenderer>();
    private List<SpriteRenderer> KaflePlotkow = new List<SpriteRenderer>();
    /// <summary>
    /// Cache of Resources.Load results per sprite name; a name with no sprite is cached as null and
    /// not loaded again.
    /// </summary>
    private Dictionary<string, Sprite> Sprajty = new Dictionary<string, Sprite>();
    /// <summary>
    /// Monsters placed by WypelnijPokoje with their room; ZmienPotwory removes each one it
    /// upgrades, so none is upgraded twice.
    /// </summary>
    private List<KeyValuePair<GameObject, LevelRoom>> Potwory = new List<KeyValuePair<GameObject, LevelRoom>>();

    private LevelRoom PokojStartowy;
    private LevelRoom PokojPortaluBossa;
    private LevelRoom PokojWalkiZBossem;
    private LevelRoom PokojWejsciaSekretu;
    private ElementsDataBase Baza;
    private MapElement Boss;
    /// <summary>
    /// Pixel area reserved in UstawBossa; the boss itself is created at its center only after the
    /// graph scan.
    /// </summary>
    private Rectangle ObszarBossa;

    void Awake()
    {
        // The instance is set before generation, so code that runs during generation and reads
        // Instance gets this object.
        ObiectInstance = this;
        GenerujPoziom();
    }

    private void GenerujPoziom()
    {
        Statystyka = new StatystykaGeneratora();
        GameMap = new LevelMap();
        Mapa = new GameObject("Mapa").transform;
        Mapa.parent = transform;
        ObiektySekretow = new GameObject("ObiektySekretow");
        ObiektySekretow.transform.parent = Mapa;
        // Mapsecrets must exist before UlozPokoje, which adds the secret rooms to it.
        Sekrety = new Mapsecrets(this);

        // Order matters: UstawWymiary needs the filled cell grid, PolozKafle needs every RoomRect,
        // and UtworzGraf needs the map size.
        UlozPokoje();
        UstawWymiary();
        PolozKafle();
        UtworzGraf();

        Baza = null;
        // Without an ElementsDataBase in the scene Baza stays null and every element, boss and
        // monster step is skipped; layout, tiles, portals and player placement still run.
        if (FindObjectOfType<ElementsDataBase>() != null)
        {
            Baza = ElementsDataBase.Instance;
        }
        Sekrety.LosujTypsekretu();

        // elementy stale (przed skanem grafu: zaslaniaja wezly)
        ZarezerwujMiejsca();
        // Portals go through WstawWymagany, which falls back to the room center, so they are
        // placed even when their spot is already reserved.
        UstawPortale();
        if (Baza != null)
        {
            InicjalizujElementy();
            // UstawBossa only reserves the boss area here; the boss object waits until after
            // SkanujGraf.
            UstawBossa();
            UstawZawartoscPokoiSpecjalnych();
            UstawKapliczki();
            Sekrety.UstawElementyStatyczne();
            // false fills only non-monster groups; monster groups come in the second call after
            // the scan.
            WypelnijPokoje(false);
        }

        // Scanning after static elements lets their colliders mark nodes as blocked, and scanning
        // before monsters keeps monster colliders out of the graph.
        SkanujGraf();

        // potwory (po skanie: nie zaslaniaja grafu)
        if (Baza != null)
        {
            if (Boss != null)
            {
                StworzElement(Boss, ObszarBossa.Center, Mapa);
            }
            WypelnijPokoje(true);
            // Has to follow WypelnijPokoje(true), which is what fills the Potwory list it draws
            // from.
            UstawZadkiePotwory();
            Sekrety.UstawElementyPotwory();
        }

        UstawGracza();
        // Portal links set door references too (Polacz with _Most false), so the boss fight room
        // and the first secret room are door-linked like the rest.
        Waliduj();
        Statystyka.WyswietlDane();
        // Coloring comes last because it tints the tile renderers collected by PolozKafle.
        GenerujKolorPoziomu();
    }

    #region Uklad pokoi

    /// <summary>
    /// Wielkosc pokoju w kaflach z zakresu: szerokosc x..y, wysokosc width..height
    /// </summary>
    private Size LosujWielkosc(Rect _Zakres)
    {
        // The Rect fields are used as two ranges; Min and Max accept either order and the +1 makes
        // the upper end inclusive for the int Random.Range, so x = 3, y = 5 gives widths 3, 4 or
        // 5.
        int szerokosc = UnityEngine.Random.Range((int)Mathf.Min(_Zakres.x, _Zakres.y), (int)Mathf.Max(_Zakres.x, _Zakres.y) + 1);
        int wysokosc = UnityEngine.Random.Range((int)Mathf.Min(_Zakres.width, _Zakres.height), (int)Mathf.Max(_Zakres.width, _Zakres.height) + 1);
        // A range at zero or below still yields at least a 1x1 room.
        return new Size(Mathf.Max(1, szerokosc), Mathf.Max(1, wysokosc));
    }

    private ERoomContains LosujZawartoscSpecjalna()
    {
        // Each special room gets one of these three contents with equal chance.
        ERoomContains[] zawartosci = { ERoomContains.ItemPiedestal, ERoomContains.SkrzynkaZlota, ERoomContains.SklepLepszy };
        return zawartosci[UnityEngine.Random.Range(0, zawartosci.Length)];
    }

    private void UlozPokoje()
    {
        // pokoje glowne w kolejnosci losowej (zwykle i specjalne)
        List<GeneratorMix> glowne = new List<GeneratorMix>();
        int iloscNormalnych = GameHelper.RandomRangeInt(Ustawienia.IloscPokoiNarmalnych);
        for (int i = 0; i < iloscNormalnych; i++)
        {
            glowne.Add(new GeneratorMix(LosujWielkosc(Ustawienia.WymiaryZwyklegoPokoju)));
        }
        int iloscSpecjalnych = GameHelper.RandomRangeInt(IloscPokoiSpecjalnych);
        for (int i = 0; i < iloscSpecjalnych; i++)
        {
            glowne.Add(new GeneratorMix(LosujWielkosc(Ustawienia.PokujSpecjalny), ERoomDestination.NormalRoom, LosujZawartoscSpecjalna()));
        }
        // Fisher–Yates shuffle that mixes the special rooms among the normal ones in attachment
        // order.
        for (int i = glowne.Count - 1; i > 0; i--)
        {
            int j = UnityEngine.Random.Range(0, i + 1);
            GeneratorMix tmp = glowne[i];
            glowne[i] = glowne[j];
            glowne[j] = tmp;
        }
        int iloscSekretu = GameHelper.RandomRangeInt(IloscPokoiSekretu);

        // The +4 counts the player room, boss portal room, boss fight room and first secret room.
        int wszystkie = glowne.Count + iloscSekretu + 4;
        // A side of 2n + 3 with the start at the center leaves more cells in every direction than
        // any chain of n rooms uses: with 10 rooms the grid is 23x23 and the start sits at cell
        // (11, 11).
        SzerokoscSiatki = 2 * wszystkie + 3;
        Komorki = new LevelRoom[SzerokoscSiatki, SzerokoscSiatki];

        // pokoj gracza na srodku siatki, reszta dorasta do drzewa
        List<LevelRoom> drzewo = new List<LevelRoom>();
        // The grid side is odd, so SzerokoscSiatki / 2 is the exact center cell.
        PokojStartowy = Postaw(LosujWielkosc(Ustawienia.PokujGracza), ERoomType.Room, ERoomDestination.PlayerRoom, ERoomContains.PlayerStart, SzerokoscSiatki / 2, SzerokoscSiatki / 2);
        drzewo.Add(PokojStartowy);

        for (int i = 0; i < glowne.Count; i++)
        {
            GeneratorMix mix = glowne[i];
            ERoomType typ = ERoomType.Room;
            ERoomDestination cel = ERoomDestination.NormalRoom;
            ERoomContains zawiera = ERoomContains.Nic;
            // Mixes that are not normal become Special rooms with the mix's destination and
            // contents; the rest are plain rooms.
            if (!mix.IsNormalRoom)
            {
                typ = ERoomType.Special;
                cel = mix.Destination;
                zawiera = mix.Contains;
            }
            // Each main room attaches to a free side of a room already in the tree, so all of them
            // are linked to the start by bridges.
            drzewo.Add(DoczepPokoj(drzewo, null, mix.RoomSize, typ, cel, zawiera));
        }

        // portal bossa jak najdalej od startu, z wolna komorka obok na pokoj walki z bossem
        Dictionary<LevelRoom, int> odleglosci = OdleglosciOd(PokojStartowy);
        // The distances, counted in doors before this room exists, make DoczepPokoj choose only
        // among the farthest rooms and only cells that still have a free neighbour for the boss
        // fight room.
        PokojPortaluBossa = DoczepPokoj(drzewo, odleglosci, LosujWielkosc(Ustawienia.PokujBossPoratl), ERoomType.Room, ERoomDestination.BoosRoom, ERoomContains.Nic);
        drzewo.Add(PokojPortaluBossa);
        // A free side exists here because DoczepPokoj accepted the cell only when MaWolnegoSasiada
        // found one.
        int kierunek = LosujWolnyKierunek(PokojPortaluBossa);
        PokojWalkiZBossem = PostawObok(PokojPortaluBossa, kierunek, LosujWielkosc(Ustawienia.PokujBossFight), ERoomType.Special, ERoomDestination.BoosFightRoom, ERoomContains.Boss);
        // false makes a portal link: doors on both rooms and no bridge between them.
        Polacz(PokojPortaluBossa, PokojWalkiZBossem, kierunek, false);

        // sekret: pierwszy pokoj za portalem obok zwyklego pokoju, dalsze przez mosty
        PokojWejsciaSekretu = WybierzWejscieSekretu(drzewo, out kierunek);
        // kierunek now holds the side chosen by WybierzWejscieSekretu for the secret root room.
        LevelRoom korzen = PostawObok(PokojWejsciaSekretu, kierunek, LosujWielkosc(Ustawienia.PokujSpecjalny), ERoomType.SecretStart, ERoomDestination.SecretRoom, ERoomContains.Nic);
        Polacz(PokojWejsciaSekretu, korzen, kierunek, false);
        Sekrety.AddRoom(korzen);
        List<LevelRoom> sekret = new List<LevelRoom>();
        sekret.Add(korzen);
        for (int i = 0; i < iloscSekretu; i++)
        {
            // Later secret rooms attach only to the secret tree, so they are bridged to secret
            // rooms and never to main rooms.
            LevelRoom pokoj = DoczepPokoj(sekret, null, LosujWielkosc(Ustawienia.WymiaryZwyklegoPokoju), ERoomType.Room, ERoomDestination.SecretRoom, ERoomContains.Nic);
            sekret.Add(pokoj);
            Sekrety.AddRoom(pokoj);
        }
    }

    private LevelRoom Postaw(Size _Wielkosc, ERoomType _Typ, ERoomDestination _Cel, ERoomContains _Zawiera, int _X, int _Y)
    {
        LevelRoom pokoj = new LevelRoom(Rectangle.Empty, _Wielkosc.Width, _Wielkosc.Height, _Typ, _Cel, _Zawiera);
        Komorki[_X, _Y] = pokoj;
        // Cell index y * width + x; PostawObok, WolnaKomorka and UstawWymiary decode it with % and
        // /.
        KomorkaPokoju[pokoj] = _Y * SzerokoscSiatki + _X;
        GameMap.DodajPokoj(pokoj);
        return pokoj;
    }

    private LevelRoom PostawObok(LevelRoom _Pokoj, int _Kierunek, Size _Wielkosc, ERoomType _Typ, ERoomDestination _Cel, ERoomContains _Zawiera)
    {
        int komorka = KomorkaPokoju[_Pokoj];
        // No bounds check here: callers pass a direction that WolnaKomorka has already found free.
        int x = komorka % SzerokoscSiatki + KierunekX[_Kierunek];
        int y = komorka / SzerokoscSiatki + KierunekY[_Kierunek];
        return Postaw(_Wielkosc, _Typ, _Cel, _Zawiera, x, y);
    }

    private bool WolnaKomorka(LevelRoom _Pokoj, int _Kierunek)
    {
        int komorka = KomorkaPokoju[_Pokoj];
        int x = komorka % SzerokoscSiatki + KierunekX[_Kierunek];
        int y = komorka / SzerokoscSiatki + KierunekY[_Kierunek];
        // Cells outside the grid count as occupied.
        if (x < 0 || y < 0 || x >= SzerokoscSiatki || y >= SzerokoscSiatki)
        {
            return false;
        }
        return Komorki[x, y] == null;
    }

    private int LosujWolnyKierunek(LevelRoom _Pokoj)
    {
        List<int> wolne = new List<int>();
        for (int k = 0; k < 4; k++)
        {
            if (WolnaKomorka(_Pokoj, k))
            {
                wolne.Add(k);
            }
        }
        // Needs at least one free side; with none, indexing the empty list fails.
        return wolne[UnityEngine.Random.Range(0, wolne.Count)];
    }

    /// <summary>
    /// Stawia nowy pokoj w wolnej komorce obok jednego z _Drzewo i laczy je mostem. Z _Odleglosci (portal bossa):
    /// tylko obok pokoi najdalszych od startu i tylko tam gdzie obok nowego zostaje wolna komorka
    /// </summary>
    private LevelRoom DoczepPokoj(List<LevelRoom> _Drzewo, Dictionary<LevelRoom, int> _Odleglosci, Size _Wielkosc, ERoomType _Typ, ERoomDestination _Cel, ERoomContains _Zawiera)
    {
        List<KeyValuePair<LevelRoom, int>> miejsca = new List<KeyValuePair<LevelRoom, int>>();
        int najdalej = -1;
        for (int i = 0; i < _Drzewo.Count; i++)
        {
            LevelRoom pokoj = _Drzewo[i];
            // With distances the start room is skipped once other rooms exist, so the boss portal
            // room never hangs directly off the start.
            if (_Odleglosci != null && pokoj == PokojStartowy && _Drzewo.Count > 1)
            {
                continue;
            }
            for (int k = 0; k < 4; k++)
            {
                if (!WolnaKomorka(pokoj, k))
                {
                    continue;
                }
                if (_Odleglosci != null)
                {
                    // Candidates without a further free cell, or closer than the best distance so
                    // far, are skipped.
                    if (!MaWolnegoSasiada(pokoj, k) || _Odleglosci[pokoj] < najdalej)
                    {
                        continue;
                    }
                    // A farther room drops every candidate collected so far: with distances 1, 3,
                    // 2, 3 only the free sides of the two rooms at 3 remain.
                    if (_Odleglosci[pokoj] > najdalej)
                    {
                        najdalej = _Odleglosci[pokoj];
                        miejsca.Clear();
                    }
                }
                miejsca.Add(new KeyValuePair<LevelRoom, int>(pokoj, k));
            }
        }
        // Needs at least one candidate; an empty list makes this index fail.
        KeyValuePair<LevelRoom, int> miejsce = miejsca[UnityEngine.Random.Range(0, miejsca.Count)];
        LevelRoom nowy = PostawObok(miejsce.Key, miejsce.Value, _Wielkosc, _Typ, _Cel, _Zawiera);
        // true: the new room is linked through a bridge room.
        Polacz(miejsce.Key, nowy, miejsce.Value, true);
        return nowy;
    }

    /// <summary>
    /// Czy komorka w kierunku _Kierunek od pokoju ma obok siebie jeszcze jedna wolna komorke
    /// </summary>
    private bool MaWolnegoSasiada(LevelRoom _Pokoj, int _Kierunek)
    {
        int komorka = KomorkaPokoju[_Pokoj];
        int x = komorka % SzerokoscSiatki + KierunekX[_Kierunek];
        int y = komorka / SzerokoscSiatki + KierunekY[_Kierunek];
        for (int k = 0; k < 4; k++)
        {
            int sx = x + KierunekX[k];
            int sy = y + KierunekY[k];
            // The originating room's cell is occupied, so it never counts as the free neighbour.
            if (sx >= 0 && sy >= 0 && sx < SzerokoscSiatki && sy < SzerokoscSiatki && Komorki[sx, sy] == null)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Pokoj w ktorym stanie portal do sekretu: zwykly pokoj z wolna komorka obok, przy ktorej zmiesci sie kolejny pokoj sekretu (a gdy takiego brak - dowolny z drzewa)
    /// </summary>
    private LevelRoom WybierzWejscieSekretu(List<LevelRoom> _Drzewo, out int _Kierunek)
    {
        List<KeyValuePair<LevelRoom, int>> zwykle = new List<KeyValuePair<LevelRoom, int>>();
        List<KeyValuePair<LevelRoom, int>> inne = new List<KeyValuePair<LevelRoom, int>>();
        for (int i = 0; i < _Drzewo.Count; i++)
        {
            LevelRoom pokoj = _Drzewo[i];
            for (int k = 0; k < 4; k++)
            {
                if (!WolnaKomorka(pokoj, k) || !MaWolnegoSasiada(pokoj, k))
                {
                    continue;
                }
                // Plain normal rooms are preferred; the start, special and boss portal rooms are
                // used only when no normal room has a fitting side.
                if (pokoj.RoomType == ERoomType.Room && pokoj.RoomDestination == ERoomDestination.NormalRoom)
                {
                    zwykle.Add(new KeyValuePair<LevelRoom, int>(pokoj, k));
                }
                else
                {
                    inne.Add(new KeyValuePair<LevelRoom, int>(pokoj, k));
                }
            }
        }
        List<KeyValuePair<LevelRoom, int>> miejsca = zwykle.Count > 0 ? zwykle : inne;
        KeyValuePair<LevelRoom, int> miejsce = miejsca[UnityEngine.Random.Range(0, miejsca.Count)];
        _Kierunek = miejsce.Value;
        return miejsce.Key;
    }

    /// <summary>
    /// Laczy pokoje drzwiami: przez nowy most (_Most) albo bezposrednio (portal, bez przejscia).
    /// Szerokosc mostu z Ustawienia.Most.x..y kafli (nie szerszy niz pokoje), dlugosc co najmniej Most.width..height
    /// </summary>
    private void Polacz(LevelRoom _A, LevelRoom _B, int _Kierunek, bool _Most)
    {
        Polaczenie polaczenie = new Polaczenie();
        polaczenie.A = _A;
        polaczenie.B = _B;
        polaczenie.Kierunek = _Kierunek;

        if (!_Most)
        {
            UstawDrzwi(_A, _B, _Kierunek);
            Polaczenia.Add(polaczenie);
            return;
        }

        int szerokosc = GameHelper.RandomRangeInt(new Vector2(Ustawienia.Most.x, Ustawienia.Most.y));
        // A horizontal bridge's width runs along Y, so it is capped by the lower of the two room
        // heights, and a vertical one by the narrower room width: rooms 4 and 6 tiles tall with a
        // drawn width of 5 give a bridge 4 tiles wide.
        if (_Kierunek % 2 == 0)
        {
            szerokosc = Mathf.Min(szerokosc, Mathf.Min(_A.UnitY, _B.UnitY));
        }
        else
        {
            szerokosc = Mathf.Min(szerokosc, Mathf.Min(_A.UnitX, _B.UnitX));
        }
        // Never narrower than one tile.
        polaczenie.Szerokosc = Mathf.Max(1, szerokosc);
        // The bridge starts with an empty rectangle and zero size; UstawWymiary fills both once
        // cell sizes are known.
        polaczenie.Pokoj = new LevelRoom(Rectangle.Empty, 0, 0, ERoomType.Bridge, ERoomDestination.NormalRoom, ERoomContains.Nic);
        GameMap.DodajPokoj(polaczenie.Pokoj);
        // Doors run A to bridge and bridge to B, so walking doors from A to B passes through the
        // bridge room.
        UstawDrzwi(_A, polaczenie.Pokoj, _Kierunek);
        UstawDrzwi(polaczenie.Pokoj, _B, _Kierunek);
        Polaczenia.Add(polaczenie);
    }

    private void UstawDrzwi(LevelRoom _A, LevelRoom _B, int _Kierunek)
    {
        switch (_Kierunek)
        {
            case 0:
                _A.RightDoorRoom = _B;
                _B.LeftDoorRoom = _A;
                break;
            case 1:
                _A.UpDoorRoom = _B;
                _B.DownDoorRoom = _A;
                break;
            case 2:
                _A.LeftDoorRoom = _B;
                _B.RightDoorRoom = _A;
                break;
            // Any direction other than 0, 1 or 2 is treated as down.
            default:
                _A.DownDoorRoom = _B;
                _B.UpDoorRoom = _A;
                break;
        }
    }

    /// <summary>
    /// Ilu drzwi trzeba przejsc od _Start do kazdego pokoju
    /// </summary>
    private Dictionary<LevelRoom, int> OdleglosciOd(LevelRoom _Start)
    {
        Dictionary<LevelRoom, int> odleglosci = new Dictionary<LevelRoom, int>();
        Queue<LevelRoom> kolejka = new Queue<LevelRoom>();
        odleglosci[_Start] = 0;
        kolejka.Enqueue(_Start);
        // Breadth-first over door links, so each value is the fewest doors from _Start; bridges
        // are rooms here, so a room one bridge away gets distance 2.
        while (kolejka.Count > 0)
        {
            LevelRoom pokoj = kolejka.Dequeue();
            LevelRoom[] sasiedzi = { pokoj.LeftDoorRoom, pokoj.RightDoorRoom, pokoj.UpDoorRoom, pokoj.DownDoorRoom };
            for (int i = 0; i < sasiedzi.Length; i++)
            {
                if (sasiedzi[i] != null && !odleglosci.ContainsKey(sasiedzi[i]))
                {
                    odleglosci[sasiedzi[i]] = odleglosci[pokoj] + 1;
                    kolejka.Enqueue(sasiedzi[i]);
                }
            }
        }
        return odleglosci;
    }

    /// <summary>
    /// Z komorek siatki liczy kafle pokoi i mostow (RoomRect w pikselach)
    /// </summary>
    private void UstawWymiary()
    {
        // maxX and maxY track the largest room in tiles, and the min and max cell values find the
        // occupied part of the grid so unused border cells add no tiles.
        int maxX = 1;
        int maxY = 1;
        int minKomorkaX = SzerokoscSiatki;
        int minKomorkaY = SzerokoscSiatki;
        int maxKomorkaX = 0;
        int maxKomorkaY = 0;
        foreach (KeyValuePair<LevelRoom, int> para in KomorkaPokoju)
        {
            maxX = Mathf.Max(maxX, para.Key.UnitX);
            maxY = Mathf.Max(maxY, para.Key.UnitY);
            int x = para.Value % SzerokoscSiatki;
            int y = para.Value / SzerokoscSiatki;
            minKomorkaX = Mathf.Min(minKomorkaX, x);
            minKomorkaY = Mathf.Min(minKomorkaY, y);
            maxKomorkaX = Mathf.Max(maxKomorkaX, x);
            maxKomorkaY = Mathf.Max(maxKomorkaY, y);
        }
        // miedzy podlogami sasiednich pokoi: dwie sciany i co najmniej most
        int dlugoscMostu = Mathf.Max(1, (int)Mathf.Max(Ustawienia.Most.width, Ustawienia.Most.height));
        // Cell size fits the largest room, walls and the shortest bridge: a largest room 10 tiles
        // wide and a bridge length of 2 give KomorkaX 15.
        KomorkaX = maxX + 3 + dlugoscMostu;
        KomorkaY = maxY + 3 + dlugoscMostu;
        // The +2 adds a one-tile border around all cells; each cell origin below is shifted by
        // that 1.
        SzerokoscMapy = (maxKomorkaX - minKomorkaX + 1) * KomorkaX + 2;
        WysokoscMapy = (maxKomorkaY - minKomorkaY + 1) * KomorkaY + 2;

        foreach (KeyValuePair<LevelRoom, int> para in KomorkaPokoju)
        {
            LevelRoom pokoj = para.Key;
            // The room is centered in its cell: shifted cell column 2, KomorkaX 15 and a room 10
            // wide give x = 2 * 15 + 1 + 2 = 33.
            int x = (para.Value % SzerokoscSiatki - minKomorkaX) * KomorkaX + 1 + (KomorkaX - pokoj.UnitX) / 2;
            int y = (para.Value / SzerokoscSiatki - minKomorkaY) * KomorkaY + 1 + (KomorkaY - pokoj.UnitY) / 2;
            // RoomRect is stored in pixels; ProstokatKafli converts from tile coordinates.
            pokoj.RoomRect = ProstokatKafli(x, y, pokoj.UnitX, pokoj.UnitY);
        }

        for (int i = 0; i < Polaczenia.Count; i++)
        {
            Polaczenie p = Polaczenia[i];
            if (p.Pokoj == null)
            {
                continue;
            }
            LevelRoom a = p.A;
            LevelRoom b = p.B;
            // Directions 2 and 3 swap the ends, so a is always the left or lower room and the
            // bridge spans from a to b.
            if (p.Kierunek == 2 || p.Kierunek == 3)
            {
                a = p.B;
                b = p.A;
            }
            int x;
            int y;
            int szerokosc;
            int wysokosc;
            if (p.Kierunek % 2 == 0)
            {
                // poziomy: od prawej krawedzi a do lewej b, pas na srodku wiersza komorek
                x = a.RoomRect.Right / RozmiarTila;
                // The bridge fills the tiles between a's right edge and b's left edge, so its
                // length is the gap between the rooms.
                szerokosc = b.RoomRect.Left / RozmiarTila - x;
                // Subtracting 1 undoes the border, integer division gives a's cell row, and the
                // bridge is centered in that row like rooms are: bottom tile 23, KomorkaY 15,
                // width 3 give y = 15 + 1 + 6 = 22.
                y = (a.RoomRect.Bottom / RozmiarTila - 1) / KomorkaY * KomorkaY + 1 + (KomorkaY - p.Szerokosc) / 2;
                wysokosc = p.Szerokosc;
            }
            else
            {
                // pionowy: od gornej krawedzi a do dolnej b, pas na srodku kolumny komorek
                y = a.RoomRect.Top / RozmiarTila;
                // Vertical length is the gap between a's top edge and b's bottom edge; x below
                // centers the bridge in a's cell column the same way.
                wysokosc = b.RoomRect.Bottom / RozmiarTila - y;
                x = (a.RoomRect.Left / RozmiarTila - 1) / KomorkaX * KomorkaX + 1 + (KomorkaX - p.Szerokosc) / 2;
                szerokosc = p.Szerokosc;
            }
            // Bridges get their tile size here; Polacz left it at 0.
            p.Pokoj.UnitX = szerokosc;
            p.Pokoj.UnitY = wysokosc;
            p.Pokoj.RoomRect = ProstokatKafli(x, y, szerokosc, wysokosc);
        }
    }

    /// <summary>
    /// Prostokat w pikselach kafli od (_X, _Y) (lewy dolny kafel) o _Szerokosc na _Wysokosc kafli
    /// </summary>
    private Rectangle ProstokatKafli(int _X, int _Y, int _Szerokosc, int _Wysokosc)
    {
        // The Y passed is the top edge: a tile origin (2, 3) with size 4x2 gives x 2t, y 5t, width
        // 4t and height 2t, with t = RozmiarTila.
        return new Rectangle(_X * RozmiarTila, (_Y + _Wysokosc) * RozmiarTila, _Szerokosc * RozmiarTila, _Wysokosc * RozmiarTila);
    }

    #endregion

    #region Kafle i sciany

    private void PolozKafle()
    {
        Kafle = new byte[SzerokoscMapy, WysokoscMapy];
        for (int x = 0; x < SzerokoscMapy; x++)
        {
            for (int y = 0; y < WysokoscMapy; y++)
            {
                // Every tile starts as empty outside space.
                Kafle[x, y] = MapCons.TIL_PUSTY;
            }
        }

        List<LevelRoom> pokoje = GameMap.PobierzPokoje(ERoomType.All, ERoomDestination.All, ERoomContains.All);
        for (int i = 0; i < pokoje.Count; i++)
        {
            Rectangle r = pokoje[i].RoomRect;
            for (int x = r.Left / RozmiarTila; x < r.Right / RozmiarTila; x++)
            {
                for (int y = r.Bottom / RozmiarTila; y < r.Top / RozmiarTila; y++)
                {
                    // Bridges are in the room list, so their tiles become floor as well.
                    Kafle[x, y] = MapCons.TIL_PUSTY_POKUJ;
                }
            }
        }
        // sciana na kazdym pustym kaflu przy podlodze
        for (int x = 0; x < SzerokoscMapy; x++)
        {
            for (int y = 0; y < WysokoscMapy; y++)
            {
                // A wall goes on every empty tile that touches floor in any of the eight
                // directions, so corners close too.
                if (Kafle[x, y] == MapCons.TIL_PUSTY && PrzyPodlodze(x, y))
                {
                    Kafle[x, y] = MapCons.TIL_ZAJETY_NORMALNY;
                }
            }
        }

        // podloga: kafle pod obiektem pokoju
        for (int i = 0; i < pokoje.Count; i++)
        {
            // Each room or bridge gets its own parent object at its center, holding its floor
            // tiles.
            LevelRoom pokoj = pokoje[i];
            Rectangle r = pokoj.RoomRect;
            GameObject obiektPokoju = new GameObject("Pokoj_" + i + " " + pokoj.RoomType + " " + pokoj.RoomDestination);
            obiektPokoju.transform.position = GameHelper.PixelToUnit(r.Center);
            obiektPokoju.transform.parent = Mapa;
            for (int x = r.Left / RozmiarTila; x < r.Right / RozmiarTila; x++)
            {
                for (int y = r.Bottom / RozmiarTila; y < r.Top / RozmiarTila; y++)
                {
                    // The floor sprite is chosen by which of the four neighbours are also floor.
                    KaflePodlogi.Add(PolozKafel("Podloze_", KodSasiedztwa(x, y, MapCons.TIL_PUSTY_POKUJ), x, y, ESortingLayer.Tile, obiektPokoju.transform));
                    Statystyka.TilePodloza++;
                }
            }
        }

        Transform plotki = new GameObject("Plotki").transform;
        plotki.parent = Mapa;
        for (int x = 0; x < SzerokoscMapy; x++)
        {
            for (int y = 0; y < WysokoscMapy; y++)
            {
                if (Kafle[x, y] == MapCons.TIL_ZAJETY_NORMALNY)
                {
                    // Fence sprites use the same neighbour code, counting wall neighbours instead.
                    KaflePlotkow.Add(PolozKafel("Plot_", KodSasiedztwa(x, y, MapCons.TIL_ZAJETY_NORMALNY), x, y, ESortingLayer.Plotki, plotki));
                    Statystyka.TilePlotki++;
                }
            }
        }

        // Colliders read the final Kafle, so walls are built last.
        PostawSciany();
    }

    private bool PrzyPodlodze(int _X, int _Y)
    {
        for (int dx = -1; dx <= 1; dx++)
        {
            for (int dy = -1; dy <= 1; dy++)
            {
                int x = _X + dx;
                int y = _Y + dy;
                // Neighbours outside the map are ignored; the tile itself is included but is empty
                // when called from PolozKafle.
                if (x >= 0 && y >= 0 && x < SzerokoscMapy && y < WysokoscMapy && Kafle[x, y] == MapCons.TIL_PUSTY_POKUJ)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Kod MapCons kafla: bity sasiadow tego samego rodzaju (1 - gora, 2 - prawo, 4 - dol, 8 - lewo); P_FULL - ze wszystkich stron
    /// </summary>
    private byte KodSasiedztwa(int _X, int _Y, byte _Rodzaj)
    {
        byte kod = MapCons.P_EMPTY;
        // Floor above and to the right only gives 1 | 2 = 3, sprite P_3; all four sides give 15,
        // sprite P_FULL.
        if (RodzajKafla(_X, _Y + 1) == _Rodzaj) kod |= MapCons.P_1;
        if (RodzajKafla(_X + 1, _Y) == _Rodzaj) kod |= MapCons.P_2;
        if (RodzajKafla(_X, _Y - 1) == _Rodzaj) kod |= MapCons.P_4;
        if (RodzajKafla(_X - 1, _Y) == _Rodzaj) kod |= MapCons.P_8;
        return kod;
    }

    private byte RodzajKafla(int _X, int _Y)
    {
        if (_X < 0 || _Y < 0 || _X >= SzerokoscMapy || _Y >= WysokoscMapy)
        {
            // Outside the map counts as empty, so edge tiles get no neighbour bit on that side.
            return MapCons.TIL_PUSTY;
        }
        return Kafle[_X, _Y];
    }

    private SpriteRenderer PolozKafel(string _Nazwa, byte _Kod, int _X, int _Y, ESortingLayer _Warstwa, Transform _Rodzic)
    {
        // The code, 0 to 15, indexes KodyKafli to build the resource name.
        string nazwa = _Nazwa + KodyKafli[_Kod];
        Sprite sprajt;
        if (!Sprajty.TryGetValue(nazwa, out sprajt))
        {
            sprajt = Resources.Load<Sprite>(nazwa);
            Sprajty[nazwa] = sprajt;
        }
        GameObject kafel = new GameObject(nazwa, typeof(SpriteRenderer));
        kafel.transform.position = SrodekKafla(_X, _Y);
        kafel.transform.parent = _Rodzic;
        SpriteRenderer render = kafel.GetComponent<SpriteRenderer>();
        render.sprite = sprajt;
        render.sortingLayerName = LayerHelper.SortLayerToString(_Warstwa);
        return render;
    }

    private Vector3 SrodekKafla(int _X, int _Y)
    {
        // Tile centers sit half a tile in, in pixels, then convert to world units.
        return GameHelper.PixelToUnit(new Vector3((_X + 0.5f) * RozmiarTila, (_Y + 0.5f) * RozmiarTila, 0f));
    }

    /// <summary>
    /// Kolidery scian: kafle scian zlaczone w jak najwieksze prostokaty, po jednym BoxCollider2D
    /// </summary>
    private void PostawSciany()
    {
        Transform sciany = new GameObject("Sciany").transform;
        sciany.parent = Mapa;
        int warstwa = LayerMask.NameToLayer(LayerHelper.PhisycLayerToString(EPhisycLayer.ElementyStatyczne));
        // One tile's size in world units, taken from the x of the converted pixel size.
        float kafel = GameHelper.PixelToUnit(RozmiarTila, RozmiarTila).x;
        // Marks tiles already covered by a collider so no wall tile is covered twice.
        bool[,] zajete = new bool[SzerokoscMapy, WysokoscMapy];

        for (int y = 0; y < WysokoscMapy; y++)
        {
            for (int x = 0; x < SzerokoscMapy; x++)
            {
                if (zajete[x, y] || Kafle[x, y] != MapCons.TIL_ZAJETY_NORMALNY)
                {
                    continue;
                }
                int szerokosc = 1;
                // Greedy merge: extend right along the row first, then add rows above while that
                // whole span is still uncovered wall; a 3x2 block of wall tiles becomes one
                // collider 3 wide and 2 tall.
                while (x + szerokosc < SzerokoscMapy && !zajete[x + szerokosc, y] && Kafle[x + szerokosc, y] == MapCons.TIL_ZAJETY_NORMALNY)
                {
                    szerokosc++;
                }
                int wysokosc = 1;
                while (y + wysokosc < WysokoscMapy && CalyWierszSciany(x, y + wysokosc, szerokosc, zajete))
                {
                    wysokosc++;
                }
                for (int i = 0; i < szerokosc; i++)
                {
                    for (int j = 0; j < wysokosc; j++)
                    {
                        zajete[x + i, y + j] = true;
                    }
                }

                GameObject sciana = new GameObject("Sciana", typeof(BoxCollider2D));
                sciana.layer = warstwa;
                // The collider center is the midpoint of its first and last tile centers.
                sciana.transform.position = (SrodekKafla(x, y) + SrodekKafla(x + szerokosc - 1, y + wysokosc - 1)) / 2f;
                sciana.transform.parent = sciany;
                sciana.GetComponent<BoxCollider2D>().size = new Vector2(szerokosc * kafel, wysokosc * kafel);
            }
        }
    }

    private bool CalyWierszSciany(int _X, int _Y, int _Szerokosc, bool[,] _Zajete)
    {
        for (int i = 0; i < _Szerokosc; i++)
        {
            // A row counts only if every tile in the span is an uncovered wall.
            if (_Zajete[_X + i, _Y] || Kafle[_X + i, _Y] != MapCons.TIL_ZAJETY_NORMALNY)
            {
                return false;
            }
        }
        return true;
    }

    #endregion

    #region Graf A*

    private void UtworzGraf()
    {
        // Reuses an AstarPath already in the scene, otherwise adds one to this object.
        AstarPath astar = FindObjectOfType<AstarPath>();
        if (astar == null)
        {
            astar = gameObject.AddComponent<AstarPath>();
        }
        float kafel = GameHelper.PixelToUnit(RozmiarTila, RozmiarTila).x;
        GridGraph graf = new GridGraph();
        // Centered on the map with one node per tile, so node (x, y) lies on tile (x, y).
        graf.center = new Vector3(SzerokoscMapy * kafel / 2f, WysokoscMapy * kafel / 2f, 0f);
        // Only these three physics layers block nodes; wall colliders are on ElementyStatyczne.
        graf.mask = LayerMask.GetMask(LayerHelper.PhisycLayerToString(EPhisycLayer.ElementyStatyczne),
            LayerHelper.PhisycLayerToString(EPhisycLayer.ElementNiszczony),
            LayerHelper.PhisycLayerToString(EPhisycLayer.ElementSpecjalny));
        GrafKolizji = (GridGraph)astar.data.AddGraph(graf);
        GrafKolizji.SetDimensions(SzerokoscMapy, WysokoscMapy, kafel);
    }

    /// <summary>
    /// Skan grafu: wezly pod scianami i elementami (nie triggerami) sa zajete
    /// </summary>
    private void SkanujGraf()
    {
        // Triggers are ignored while scanning, then the previous physics setting is restored.
        bool triggery = Physics2D.raycastsHitTriggers;
        Physics2D.raycastsHitTriggers = false;
        GrafKolizji.Scan();
        Physics2D.raycastsHitTriggers = triggery;
    }

    #endregion

    #region Elementy

    /// <summary>
    /// Odstep (piksele) dodawany do wielkosci elementu w pokoju, wedlug rodzaju pokoju
    /// </summary>
    public int PobierzGestoscPokoju(LevelRoom _Pokoj)
    {
        // Destination wins over type: the boss fight room is Special but gets the boss spacing.
        switch (_Pokoj.RoomDestination)
        {
            case ERoomDestination.PlayerRoom:
                return Ustawienia.GestoscPokojuStartowego;
            case ERoomDestination.BoosRoom:
            case ERoomDestination.BoosFightRoom:
                return Ustawienia.GestoscPokojuBoss;
            case ERoomDestination.SecretRoom:
                return Ustawienia.GestoscPokojuSpecial;
        }
        if (_Pokoj.RoomType == ERoomType.Special)
        {
            return Ustawienia.GestoscPokojuSpecial;
        }
        return Ustawienia.GestoscPokojuNormalnego;
    }

    private void InicjalizujElementy()
    {
        for (int i = 0; i < ElementyGeneratora.Count; i++)
        {
            LevelGeneratorElementsInfo info = ElementyGeneratora[i];
            info.Initialize();
            // Each group gets a parent object under the map for the elements WypelnijPokoje
            // places.
            info.TransformGrup = new GameObject("Elementy_" + info.Grupa);
            info.TransformGrup.transform.parent = Mapa;
        }
    }

    /// <summary>
    /// Miejsca ktorych elementy nie moga zajac: przed drzwiami mostow, start gracza, miejsce gracza po portalu do bossa
    /// </summary>
    private void ZarezerwujMiejsca()
    {
        int t = RozmiarTila;
        for (int i = 0; i < Polaczenia.Count; i++)
        {
            Polaczenie p = Polaczenia[i];
            if (p.Pokoj == null)
            {
                continue;
            }
            Rectangle most = p.Pokoj.RoomRect;
            // Directions 0 and 1 point right or up from A, so A is the left or lower room; 2 and 3
            // swap them.
            LevelRoom lewyDolny = p.Kierunek < 2 ? p.A : p.B;
            LevelRoom prawyGorny = p.Kierunek < 2 ? p.B : p.A;
            if (p.Kierunek % 2 == 0)
            {
                // Reserves a 2-tile strip inside each room edge that faces the bridge, one tile
                // longer than the bridge on each side.
                lewyDolny.RoomElements.Add(new Rectangle(lewyDolny.RoomRect.Right - 2 * t, most.Top + t, 2 * t, most.Height + 2 * t));
                prawyGorny.RoomElements.Add(new Rectangle(prawyGorny.RoomRect.Left, most.Top + t, 2 * t, most.Height + 2 * t));
            }
            else
            {
                lewyDolny.RoomElements.Add(new Rectangle(most.Left - t, lewyDolny.RoomRect.Top, most.Width + 2 * t, 2 * t));
                prawyGorny.RoomElements.Add(new Rectangle(most.Left - t, prawyGorny.RoomRect.Bottom + 2 * t, most.Width + 2 * t, 2 * t));
            }
        }

        Vector2 srodek = PokojStartowy.RoomRect.Center;
        // A 2x2-tile area around the start room center, where UstawGracza puts the player.
        PokojStartowy.RoomElements.Add(new Rectangle(new Vector2(2 * t, 2 * t), (int)srodek.x, (int)srodek.y));
        // PlayerControler.PortalPlayeraDoBosa stawia gracza 100 pikseli od lewej krawedzi, w polowie wysokosci
        Rectangle walka = PokojWalkiZBossem.RoomRect;
        // A 2x2-tile area at the left edge of the boss fight room, around half its height.
        PokojWalkiZBossem.RoomElements.Add(new Rectangle(walka.Left, walka.Y - walka.Height / 2 + t, 2 * t, 2 * t));
    }

    /// <summary>
    /// Portal do bossa na srodku pokoju portalu i para portali sekretu
    /// </summary>
    private void UstawPortale()
    {
        if (PortalDoBossa != null)
        {
            // The boss portal is parented to the map, not to ObiektySekretow.
            WstawWymagany(PokojPortaluBossa, ElementZObiektu(PortalDoBossa), Mapa);
        }
        UstawPortaleSekretu(PokojWejsciaSekretu, Sekrety.RootRoom);
    }

    /// <summary>
    /// Para portali sekretu: wejscie na srodku pokoju obok sekretu i portal na srodku jego pierwszego pokoju, kazdy wskazuje drugi
    /// </summary>
    void UstawPortaleSekretu(LevelRoom _Wejscie, LevelRoom _Sekret)
    {
        // Any missing prefab, room or component ends here quietly with no portal pair.
        if (PortaleSekretu == null || _Wejscie == null || _Sekret == null)
        {
            return;
        }
        SecretPortalInfo info = PortaleSekretu.GetComponent<SecretPortalInfo>();
        if (info == null || info.PrefabPortaluWejsciowego == null || info.PrefabPortaluSekretu == null)
        {
            return;
        }

        // Both portals go under ObiektySekretow.
        GameObject sekret = WstawWymagany(_Sekret, ElementZObiektu(info.PrefabPortaluSekretu), ObiektySekretow.transform);
        GameObject wejscie = WstawWymagany(_Wejscie, ElementZObiektu(info.PrefabPortaluWejsciowego), ObiektySekretow.transform);
        if (sekret == null || wejscie == null)
        {
            return;
        }

        SecretPortal portalSekretu = sekret.GetComponentInChildren<SecretPortal>();
        SecretPortal portalWejscia = wejscie.GetComponentInChildren<SecretPortal>();
        if (portalSekretu == null || portalWejscia == null || portalSekretu.info == null || portalWejscia.info == null)
        {
            return;
        }
        // Each portal points at the other, making a two-way link.
        portalWejscia.info.PortalPrzejscia = portalSekretu;
        portalSekretu.info.PortalPrzejscia = portalWejscia;
    }

    /// <summary>
    /// Element mapy z samego prefabu (portale): wielkosc z jego ElementKolizja
    /// </summary>
    private MapElement ElementZObiektu(GameObject _Obiekt)
    {
        MapElement element = new MapElement();
        element.Obiekt = _Obiekt;
        element.KLucz = _Obiekt.name;
        // No container is set here, so these elements go through WstawWymagany only and never
        // reach Policz, which reads Kontener.
        element.Inicjalizuj();
        return element;
    }

    /// <summary>
    /// Boss z grupy Bosowie: miejsce na srodku pokoju walki teraz, sam boss po skanie grafu
    /// </summary>
    private void UstawBossa()
    {
        Boss = null;
        MapElementsCaontainer bosowie;
        if (!Baza.Kontenery.TryGetValue(EElementGroup.Bosowie, out bosowie))
        {
            return;
        }
        // Boss stays null when the draw gives nothing, and GenerujPoziom then creates no boss.
        Boss = bosowie.LosowyElementZWag();
        if (Boss == null)
        {
            return;
        }
        Vector2 srodek = PokojWalkiZBossem.RoomRect.Center;
        // The boss size is reserved without room spacing, centered in the fight room.
        ObszarBossa = new Rectangle(Boss.Wielkosc, (int)srodek.x, (int)srodek.y);
        PokojWalkiZBossem.RoomElements.Add(ObszarBossa);
    }

    /// <summary>
    /// Wszystkie elementy bazy danego typu (z kazdego kontenera)
    /// </summary>
    private List<MapElement> ElementyTypu(EElementType _Typ)
    {
        List<MapElement> lista = new List<MapElement>();
        foreach (KeyValuePair<EElementGroup, MapElementsCaontainer> kontener in Baza.Kontenery)
        {
            // Each container appends its matching elements to the same list.
            kontener.Value.PobierzElementyTypu(_Typ, ref lista);
        }
        return lista;
    }

    private void UstawZawartoscPokoiSpecjalnych()
    {
        // Only Special rooms with the NormalRoom destination, that is the ones built from special
        // mixes.
        List<LevelRoom> specjalne = GameMap.PobierzPokoje(ERoomType.Special, ERoomDestination.NormalRoom, ERoomContains.All);
        for (int i = 0; i < specjalne.Count; i++)
        {
            // The pedestal is the default; chest and better-shop contents map to their own element
            // types.
            EElementType typ = EElementType.PiedestalNaItem;
            if (specjalne[i].RoomContains == ERoomContains.SkrzynkaZlota)
            {
                typ = EElementType.SkrzynkaOtwierana;
            }
            else if (specjalne[i].RoomContains == ERoomContains.SklepLepszy)
            {
                typ = EElementType.Sklep;
            }
            List<MapElement> lista = ElementyTypu(typ);
            if (lista.Count == 0)
            {
                continue;
            }
            // The first element's container is used for the weighted draw over the whole gathered
            // list.
            MapElement element = lista[0].Kontener.LosujElementZWag(ref lista);
            // Placed at the room center and counted only if the area was free.
            if (WstawElement(specjalne[i], element, true, Mapa) != null)
            {
                Policz(element);
            }
        }
    }

    private void UstawKapliczki()
    {
        List<MapElement> kapliczki = ElementyTypu(EElementType.Kapliczka);
        if (kapliczki.Count == 0)
        {
            return;
        }
        List<LevelRoom> pokoje = GameMap.PobierzPokoje(ERoomType.Room, ERoomDestination.NormalRoom, ERoomContains.All);
        int postawione = 0;
        // Rooms are tried in list order, each with SzansaNaKapliczke percent, until MaxKapliczek
        // shrines are placed, so later rooms get a chance only after earlier ones fail.
        for (int i = 0; i < pokoje.Count && postawione < Ustawienia.MaxKapliczek; i++)
        {
            if (!GameHelper.SzansaProcentowa(Ustawienia.SzansaNaKapliczke))
            {
                continue;
            }
            MapElement kapliczka = kapliczki[0].Kontener.LosujElementZWag(ref kapliczki);
            if (WstawElement(pokoje[i], kapliczka, false, Mapa) != null)
            {
                Policz(kapliczka);
                postawione++;
            }
        }
    }

    private static bool GrupaPotworow(EElementGroup _Grupa)
    {
        return _Grupa == EElementGroup.Potwory || _Grupa == EElementGroup.MiniBosowie;
    }

    /// <summary>
    /// Czy elementy grupy wstawia sie do pokoju: kafle, drzewa wokol poziomu, bosowie (jeden, osobno),
    /// elementy niegenerowane i bufy nigdy; do pokoju walki z bossem tylko brudy i ozdoby bossa;
    /// do pokoju gracza bez potworow i zabijaczy
    /// </summary>
    private bool GrupaWPokoju(EElementGroup _Grupa, LevelRoom _Pokoj)
    {
        // Bridges never receive elements.
        if (_Pokoj.RoomType == ERoomType.Bridge)
        {
            return false;
        }
        switch (_Grupa)
        {
            case EElementGroup.TilePodloza:
            case EElementGroup.TilePlotki:
            case EElementGroup.DrzewaOtaczajacePoziom:
            case EElementGroup.Bosowie:
            case EElementGroup.ElementyNieGenerowane:
            case EElementGroup.BufyGracza:
            case EElementGroup.BufyPotwora:
            case EElementGroup.DebufyGracza:
            case EElementGroup.NIezidentyfikowany:
                return false;
        }
        // The boss fight room takes only boss groups, and boss groups go into no other room.
        bool bossa = _Grupa == EElementGroup.BrudyBosa || _Grupa == EElementGroup.ElementyOzdobneBosa;
        if (_Pokoj.RoomDestination == ERoomDestination.BoosFightRoom)
        {
            return bossa;
        }
        if (bossa)
        {
            return false;
        }
        // The start room gets no monsters or Zabijacze.
        if (_Pokoj.RoomDestination == ERoomDestination.PlayerRoom && (GrupaPotworow(_Grupa) || _Grupa == EElementGroup.Zabijacze))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Wypelnia pokoje elementami grup z ElementyGeneratora (_Potwory: tylko grupy potworow, inaczej tylko pozostale)
    /// w granicach ich limitow na pokoj i na poziom
    /// </summary>
    private void WypelnijPokoje(bool _Potwory)
    {
        List<LevelRoom> pokoje = GameMap.PobierzPokoje(ERoomType.All, ERoomDestination.All, ERoomContains.All);
        for (int p = 0; p < pokoje.Count; p++)
        {
            LevelRoom pokoj = pokoje[p];
            for (int i = 0; i < ElementyGeneratora.Count; i++)
            {
                LevelGeneratorElementsInfo info = ElementyGeneratora[i];
                MapElementsCaontainer kontener;
                // A group is used only when its monster flag matches this pass, it fits the room
                // and the database has a container for it.
                if (GrupaPotworow(info.Grupa) != _Potwory || !GrupaWPokoju(info.Grupa, pokoj) || !Baza.Kontenery.TryGetValue(info.Grupa, out kontener))
                {
                    continue;
                }
                info.ClearPokuj();
                int losowania = info.GetIloscLosowan(pokoj);
                // LimitWyczerpany ends the draws early, even with draws left for this room.
                for (int l = 0; l < losowania && !info.LimitWyczerpany; l++)
                {
                    // A refused add still uses up one draw.
                    if (!info.CanAdd())
                    {
                        continue;
                    }
                    MapElement element = kontener.LosowyElementZWag();
                    if (element == null)
                    {
                        // No element from the container ends this group's draws for this room.
                        break;
                    }
                    GameObject obiekt = WstawElement(pokoj, element, false, info.TransformGrup.transform);
                    if (obiekt == null)
                    {
                        // No free spot: the draw is used up and nothing is counted.
                        continue;
                    }
                    info.AddElement();
                    Policz(element);
                    kontener.ElementDoUsuniecia(element);
                    if (_Potwory)
                    {
                        // Only monsters enter Potwory, for the later rare upgrades.
                        Potwory.Add(new KeyValuePair<GameObject, LevelRoom>(obiekt, pokoj));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Zadkie i bardzo zadkie potwory sposrod postawionych (szanse i ilosci z UstawieniaGeneratora)
    /// </summary>
    private void UstawZadkiePotwory()
    {
        // The two rolls are independent; the very rare pass draws from monsters left after the
        // rare pass.
        if (GameHelper.SzansaProcentowa(Ustawienia.SznsaNaZadkiegoPotwora))
        {
            ZmienPotwory(GameHelper.RandomRangeInt(Ustawienia.IloscZadkichPotworow), EEnemySkilType.Zadki);
        }
        if (GameHelper.SzansaProcentowa(Ustawienia.SzansaNaBardzozadkiegoPotwora))
        {
            ZmienPotwory(GameHelper.RandomRangeInt(Ustawienia.IloscBardzozadkichPotworow), EEnemySkilType.BardzoZadki);
        }
    }

    private void ZmienPotwory(int _Ilosc, EEnemySkilType _Typ)
    {
        // Stops early when fewer monsters remain than requested.
        for (int i = 0; i < _Ilosc && Potwory.Count > 0; i++)
        {
            int index = UnityEngine.Random.Range(0, Potwory.Count);
            KeyValuePair<GameObject, LevelRoom> potwor = Potwory[index];
            Potwory.RemoveAt(index);
            potwor.Key.BroadcastMessage("MESSAGE_CREATE_MONSTER_SPECIAL", _Typ, SendMessageOptions.DontRequireReceiver);
            // The flag is added with |=, keeping the room's other contents.
            potwor.Value.RoomContains |= ERoomContains.PotworZadki;
        }
    }

    /// <summary>
    /// Wstawia element do pokoju (na srodku albo w losowym miejscu) jesli jego obszar z gestoscia pokoju jest wolny
    /// </summary>
    private GameObject WstawElement(LevelRoom _Pokoj, MapElement _Element, bool _Centruj, Transform _Rodzic)
    {
        if (_Pokoj == null || _Element == null || _Element.Obiekt == null)
        {
            return null;
        }
        // Room spacing is added to width and height: a 64x64 element in a room with spacing 32
        // needs a free 96x96 area.
        int gestosc = PobierzGestoscPokoju(_Pokoj);
        Vector2 wielkosc = new Vector2(_Element.Wielkosc.x + gestosc, _Element.Wielkosc.y + gestosc);
        Rectangle obszar;
        if (_Centruj)
        {
            Vector2 srodek = _Pokoj.RoomRect.Center;
            obszar = new Rectangle(wielkosc, (int)srodek.x, (int)srodek.y);
        }
        else
        {
            // Random spot inside the room for the enlarged size.
            obszar = _Pokoj.RoomRect.RandomRectangleInside(wielkosc, 0);
        }
        // The area is checked against areas already reserved in this room; on failure nothing is
        // created.
        if (!_Pokoj.MogeWstawicElement(obszar))
        {
            return null;
        }
        // Reserved before creation so later placements in this room avoid it.
        _Pokoj.RoomElements.Add(obszar);
        return StworzElement(_Element, obszar.Center, _Rodzic);
    }

    /// <summary>
    /// Element bez ktorego poziomu nie da sie przejsc (portale): na srodku pokoju, a gdy tam zajete - i tak na srodku
    /// </summary>
    private GameObject WstawWymagany(LevelRoom _Pokoj, MapElement _Element, Transform _Rodzic)
    {
        GameObject obiekt = WstawElement(_Pokoj, _Element, true, _Rodzic);
        // Returns directly on success and on missing input; only a blocked center reaches the
        // fallback.
        if (obiekt != null || _Pokoj == null || _Element == null || _Element.Obiekt == null)
        {
            return obiekt;
        }
        GameDebug.LogWarning("LevelGenerator: brak wolnego miejsca na " + _Element.KLucz + ", stawiam na srodku pokoju " + _Pokoj.RoomRect);
        Vector2 srodek = _Pokoj.RoomRect.Center;
        // The fallback reserves the bare element size, without spacing, and places it over
        // whatever already occupies the center.
        _Pokoj.RoomElements.Add(new Rectangle(_Element.Wielkosc, (int)srodek.x, (int)srodek.y));
        return StworzElement(_Element, srodek, _Rodzic);
    }

    private GameObject StworzElement(MapElement _Element, Vector2 _Piksele, Transform _Rodzic)
    {
        Vector3 pozycja = GameHelper.PixelToUnit(_Piksele);
        // The z value is taken from the position by ZMenager.
        pozycja = ZMenager.Instance.CreateZFromPosition(pozycja);
        Vector3 rotacja = Vector3.zero;
        if (_Element.MogeObracac)
        {
            rotacja = GameHelper.RandomRotateZ_360();
        }
        GameObject kopia = ObjectPoolManager.CreatePooled(_Element.Obiekt, pozycja, Quaternion.Euler(rotacja), EPoolOptions.DontUsePool);
        if (kopia != null && _Rodzic != null)
        {
            kopia.transform.parent = _Rodzic;
        }
        // Count grows on every creation, including the boss and portals, while Policz is only
        // called for elements drawn from containers.
        _Element.Count++;
        return kopia;
    }

    /// <summary>
    /// Dolicza postawiony element do jego kontenera i do statystyki jego grupy (a elementy specjalne - ich typu)
    /// </summary>
    private void Policz(MapElement _Element)
    {
        // Listed groups return early; the type switch runs only for other groups, such as special
        // room contents and shrines.
        _Element.Kontener.Count++;
        switch (_Element.Grupa)
        {
            case EElementGroup.Zabijacze: Statystyka.Zabijacze++; return;
            case EElementGroup.BrudyNaTile: Statystyka.BudyNaTile++; return;
            case EElementGroup.ElementyOzdobnePokoju: Statystyka.ElementyOzdobnePokoju++; return;
            case EElementGroup.DzrewaPokoju: Statystyka.DzrewaPokoju++; return;
            case EElementGroup.KamieniePokoju: Statystyka.KamieniePokoju++; return;
            case EElementGroup.ElementyKrzaki: Statystyka.ElementyKrzaki++; return;
            case EElementGroup.ElementyNIszczone: Statystyka.ElementyNIszczone++; return;
            case EElementGroup.Eventy: Statystyka.Eventy++; return;
            case EElementGroup.ElementyZadkie: Statystyka.ElementyZadkie++; return;
            case EElementGroup.SpecialneCzeste: Statystyka.SpecialneCzeste++; return;
            case EElementGroup.Dodatki: Statystyka.Dodatki++; return;
            case EElementGroup.OzdobyNiszczone: Statystyka.OzdobyNiszczone++; return;
            case EElementGroup.MiniBosowie: Statystyka.MiniBosowie++; return;
        }
        switch (_Element.Typ)
        {
            case EElementType.SkrzynkaOtwierana: Statystyka.SkrzynkaOtwierana++; break;
            case EElementType.PiedestalNaItem: Statystyka.PiedestalNaItem++; break;
            case EElementType.Kapliczka: Statystyka.Kapliczka++; break;
            case EElementType.Sklep: Statystyka.Sklep++; break;
        }
    }

    #endregion

    /// <summary>
    /// Koloruje podloge i plotki poziomu kolorami z UstawieniaGeneratora: ciemnymi, jasnymi albo z obu list
    /// (GameSettingsObiect.LevelColors: 0 - ciemne, 1 - jasne, 2 - mieszane)
    /// </summary>
    public void GenerujKolorPoziomu()
    {
        List<RandomColors> kolory = new List<RandomColors>();
        int ustawienie = GameSettingsObiect.Instance.LevelColors;
        // Setting 0 uses dark colors only, 1 light only, any other value both lists.
        if (ustawienie != 1)
        {
            kolory.AddRange(Ustawienia.CiemneKolory);
        }
        if (ustawienie != 0)
        {
            kolory.AddRange(Ustawienia.JasneKolory);
        }

        Color podloga = Color.white;
        Color plotki = Color.white;
        // With no colors in the lists, the tiles stay white.
        if (kolory.Count > 0)
        {
            // Floor and fence colors are drawn independently and may be the same.
            podloga = kolory[UnityEngine.Random.Range(0, kolory.Count)].Kolor;
            plotki = kolory[UnityEngine.Random.Range(0, kolory.Count)].Kolor;
        }
        for (int i = 0; i < KaflePodlogi.Count; i++)
        {
            KaflePodlogi[i].color = podloga;
        }
        for (int i = 0; i < KaflePlotkow.Count; i++)
        {
            KaflePlotkow[i].color = plotki;
        }
    }

    /// <summary>
    /// Gracz (obiekt z tagiem Player) na srodek pokoju startowego
    /// </summary>
    private void UstawGracza()
    {
        GameObject gracz = GameObject.FindGameObjectWithTag("Player");
        if (gracz == null)
        {
            return;
        }
        Vector3 pozycja = GameHelper.PixelToUnit(PokojStartowy.RoomRect.Center);
        // The player keeps its own z.
        pozycja.z = gracz.transform.position.z;
        gracz.transform.position = pozycja;
    }

    /// <summary>
    /// Z pokoju startowego musi dac sie dojsc przez drzwi do kazdego pokoju
    /// </summary>
    private void Waliduj()
    {
        List<LevelRoom> wszystkie = GameMap.PobierzPokoje(ERoomType.All, ERoomDestination.All, ERoomContains.All);
        List<LevelRoom> osiagalne = new List<LevelRoom>();
        // Walidate fills osiagalne from the start room, and the count is compared with all rooms,
        // bridges included.
        PokojStartowy.Walidate(osiagalne);
        if (osiagalne.Count == wszystkie.Count)
        {
            return;
        }
        // The rooms missing from osiagalne are listed afterwards through DispErr.
        GameDebug.ThrowException("LevelGenerator: walidacja nieudana, pokoi: " + wszystkie.Count + " osiagalnych: " + osiagalne.Count);
        for (int i = 0; i < wszystkie.Count; i++)
        {
            if (!osiagalne.Contains(wszystkie[i]))
            {
                wszystkie[i].DispErr();
            }
        }
    }
}
