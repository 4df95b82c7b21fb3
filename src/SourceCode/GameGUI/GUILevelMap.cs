/*
 * Builds a minimap of the generated level out of UI Images and keeps it updated. GUILevelMap
 * builds it lazily on first use from Start or any public entry point. It takes the bounding box of
 * all rooms, centres the map on it and scales the larger extent to MapClipArea. Each room frame is
 * wrapped in a GUILevelMapCele, which tracks discovery. UpdateMapLogic marks rooms as visited,
 * while UpdateMap, run every frame, repaints frames, moves the player icon and refreshes item
 * icons. Quest and item markers are kept in separate lists, at most one per spawner object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GameGUI
{
    /// <summary>
    /// Links one world LevelRoom to its map Image and paints that Image according to the room's
    /// discovery state.
    /// </summary>
    public class GUILevelMapCele
    {
        public LevelMap Mapa;
        public LevelRoom PokujSwiata;
        public Image PokujMapy;
        public GUILevelMap GuiMapa;
        Color KolorPokoju;

        //Pobrane z GUI_Mapa
        Color Odkryta;
        Color CzesciowoOdkryta;

        public GUILevelMapCele(LevelMap _Mapa, LevelRoom _PokujSwiata, Image _PokujMapy, GUILevelMap _GuiMapa)
        {
            Mapa = _Mapa;
            PokujSwiata = _PokujSwiata;
            PokujMapy = _PokujMapy;
            // Keeps the Image's colour from before CreateMap clears it; the undiscovered state
            // reuses its RGB with alpha 0.
            KolorPokoju = PokujMapy.color;
            GuiMapa = _GuiMapa;
            Odkryta = GuiMapa.Odkryta;
            CzesciowoOdkryta = GuiMapa.CzesciowoOdkryta;
            InitalizeColors();
        }
        /// <summary>
        /// With _UpdateGrafiki false it only updates discovery, and with true it only repaints. The
        /// player position is truncated to int before the RoomRect test, so (10.7, 3.2) is tested
        /// as (10, 3).
        /// </summary>
        public void Update(Vector3 _PozycjaGracza, bool _UpdateGrafiki)
        {
            if (!_UpdateGrafiki)
            {
                bool PlayerIn = PokujSwiata.RoomRect.Contains((int)_PozycjaGracza.x, (int)_PozycjaGracza.y);
                // Runs only on first entry: the room becomes discovered and each neighbour linked
                // through the four doors is promoted.
                if (PokujSwiata.OdkrytyPokuj != ELevelRoomDiscovered.Odkryty && PlayerIn)
                {
                    PokujSwiata.OdkrytyPokuj = ELevelRoomDiscovered.Odkryty;

                    if (PokujSwiata.LeftDoorRoom != null)
                        PrzestawPokuj(PokujSwiata.LeftDoorRoom);
                    if (PokujSwiata.RightDoorRoom != null)
                        PrzestawPokuj(PokujSwiata.RightDoorRoom);
                    if (PokujSwiata.UpDoorRoom != null)
                        PrzestawPokuj(PokujSwiata.UpDoorRoom);
                    if (PokujSwiata.DownDoorRoom != null)
                        PrzestawPokuj(PokujSwiata.DownDoorRoom);
                }
            }
            if (_UpdateGrafiki)
                UstawKolory();
        }
        /// <summary>
        /// Only promotes Nieodkryty, so a fully discovered neighbour is never downgraded.
        /// </summary>
        void PrzestawPokuj(LevelRoom _Pokuj)
        {
            if (_Pokuj.OdkrytyPokuj == ELevelRoomDiscovered.Nieodkryty)
                _Pokuj.OdkrytyPokuj = ELevelRoomDiscovered.CzesciowoOdkryty;
        }
        /// <summary>
        /// Undiscovered rooms are drawn invisible; the other two states use the colours taken from
        /// GUILevelMap.
        /// </summary>
        void UstawKolory()
        {
            switch (PokujSwiata.OdkrytyPokuj)
            {
                case ELevelRoomDiscovered.Nieodkryty:
                    KolorPokoju.a = 0f;
                    break;

                case ELevelRoomDiscovered.CzesciowoOdkryty:
                    KolorPokoju = CzesciowoOdkryta;
                    break;

                case ELevelRoomDiscovered.Odkryty:
                    KolorPokoju = Odkryta;
                    break;
            }
            PokujMapy.color = KolorPokoju;
        }
        void InitalizeColors()
        {
            if (PokujSwiata.RoomDestination == ERoomDestination.SecretRoom)
            {
                Odkryta = GuiMapa.Odkryta;
                CzesciowoOdkryta = GuiMapa.CzesciowoOdkryta;
            }
            else
            {
                Odkryta = GuiMapa.Odkryta;
                CzesciowoOdkryta = GuiMapa.CzesciowoOdkryta;
            }
        }
    }
    
    public class GUILevelMap : MonoBehaviour
    {
        public Color Odkryta;
        public Color CzesciowoOdkryta;
        public Color Special_Odkryta;
        public Color Special_CzesciowoOdkryta;
        public GameObject IkonaQuesta;
        public GameObject IkonaItemu;
        public RectTransform QuestClipArea;
        public RectTransform ItemsClipArea;
        public RectTransform MapClipArea;
        public GameObject ObrazekMapy;
        public RectTransform IkonaGracza;
        public Image IkonaGraczaImage;
        public GameObject PanelMapy;

        /// <summary>
        /// Bounding box of all rooms in RoomRect units, with Top above Bottom.
        /// </summary>
        LevelMap Mapa;
        List<LevelRoom> Pokoje;
        List<GUILevelMapIcon> IkonyQuestow = new List<GUILevelMapIcon>();
        List<GUILevelMapIcon> IkonyItemow = new List<GUILevelMapIcon>();
        int Left;
        int Right;
        int Top;
        int Bottom;

        /// <summary>
        /// Room units per UI unit; set by CreateMap and divided into every map coordinate.
        /// </summary>
        [System.NonSerialized]
        public float Scale;
        [System.NonSerialized]
        public int centerX;
        [System.NonSerialized]
        public int centerY;
        List<GUILevelMapCele> PokojeMapy;

        /// <summary>
        /// Guards the lazy CreateMap call repeated in each public entry point and in Start.
        /// </summary>
        bool IsMapCreated = false;
        bool walidate;

        /// <summary>
        /// Builds the map first so Scale and the centre are set before a marker exists. It returns
        /// null when this spawner already has a quest icon.
        /// </summary>
        public GUILevelMapIcon DodajIkoneQuesta(GameObject _Spawner, Sprite _Ikona, Vector3 _Pozycja)
        {
            if (!IsMapCreated)
            {
                CreateMap();
                IsMapCreated = true;
            }
            if (!GameoObiectExist(_Spawner, IkonyQuestow))
            {
                GUILevelMapIcon a = DodajIkoneMarker(QuestClipArea, IkonaQuesta, _Spawner, _Ikona, _Pozycja);
                IkonyQuestow.Add(a);
                return a;
            }
            return null;
        }
        public void UsunIkoneQuesta(GameObject _Spawner)
        {
            UsunIkoneMarker(IkonyQuestow, _Spawner);
        }

        public GUILevelMapIcon DodajIkoneItemu(GameObject _Spawner, Sprite _Ikona, Vector3 _Pozycja)
        {
            if (!IsMapCreated)
            {
                CreateMap();
                IsMapCreated = true;
            }
            if (!GameoObiectExist(_Spawner, IkonyItemow))
            {
                GUILevelMapIcon a = DodajIkoneMarker(ItemsClipArea, IkonaItemu, _Spawner, _Ikona, _Pozycja);
                IkonyItemow.Add(a);
                return a;
            }
            return null;
        }
        public void UsunIkoneItemu(GameObject _Spawner)
        {
            UsunIkoneMarker(IkonyItemow, _Spawner);
        }
        /// <summary>
        /// Logs when the spawner has no icon, but still scans. It removes only the first match,
        /// destroying its image object through ObjectPoolManager.
        /// </summary>
        void UsunIkoneMarker(List<GUILevelMapIcon> _Lista, GameObject _Spawner)
        {
            if (!GameoObiectExist(_Spawner, _Lista))
            {
                GameDebug.Log(string.Format("GUILevelMap BRAK OBIEKTU NA LISCIE IKON"));
            }
            for (int i = 0; i < _Lista.Count; i++)
            {
                if (_Lista[i].Spawner == _Spawner)
                {
                    ObjectPoolManager.DestroyPooled(_Lista[i].Obraz.gameObject, EPoolOptions.DontUsePool);
                    _Lista.RemoveAt(i);
                    i--;
                    break;
                }
            }
        }
        /// <summary>
        /// Parents the new marker with worldPositionStays false, so its local layout comes from the
        /// prefab. It also looks up the room containing _Pozycja in the level map.
        /// </summary>
        GUILevelMapIcon DodajIkoneMarker(RectTransform _ClipArea, GameObject MarkerPrefab, GameObject _Spawner, Sprite _Ikona, Vector3 _Pozycja)
        {
            GameObject child = ObjectPoolManager.CreatePooled(MarkerPrefab, _ClipArea.position, Quaternion.identity, EPoolOptions.DontUsePool);

            child.transform.SetParent(_ClipArea.transform, false);

            child.SetActive(true);
            Image Image = child.GetComponent<Image>();
            RectTransform trans = child.transform as RectTransform;
            GUILevelMapIcon marker = new GUILevelMapIcon(this, Image, trans, _Ikona, _Spawner, _Pozycja);
            marker.MapaPoziomu = LevelGenerator.Instance.GameMap;
            if (marker.MapaPoziomu == null)
                Debug.Log("Mapa null");
            marker.Pokuj = GameMapHelper.FindRoom(LevelGenerator.Instance.GameMap, _Pozycja);
            return marker;
        }

        /// <summary>
        /// Linear search by spawner; O(n) per add or remove.
        /// </summary>
        bool GameoObiectExist(GameObject _Spawner,List<GUILevelMapIcon> _Lista)
        {
            bool Exist = false;
            for (int i = 0; i < _Lista.Count; i++)
            {
                if (_Lista[i].Spawner == _Spawner)
                {
                    return true;
                }
            }
            return Exist;
        }
        /// <summary>
        /// Reads Pokoje[0] directly, so the level must contain at least one room. Example: rooms
        /// spanning x 0..200 and y 0..100 with a clip width of 400 give centre (100,50) and Scale
        /// 0.5. A 20-wide room centred at (150,50) then sits at (100,0) with width 40.
        /// </summary>
        void CreateMap()
        {
            PokojeMapy = new List<GUILevelMapCele>();
            Mapa = LevelGenerator.Instance.GameMap;
            Pokoje = Mapa.PobierzPokoje(ERoomType.All, ERoomDestination.All, ERoomContains.All);

            LevelRoom Pokoj1 = Pokoje[0];
            Left = Pokoj1.RoomRect.Left;
            Right = Pokoj1.RoomRect.Right;
            Top = Pokoj1.RoomRect.Top;
            Bottom = Pokoj1.RoomRect.Bottom;

            for (int i = 1; i < Pokoje.Count; i++)
            {
                LevelRoom Pokoj = Pokoje[i];
                DetectDistance(Pokoj);
            }
            // Integer division, so an odd extent rounds the centre down.
            centerX = Left + (Right - Left) / 2;
            centerY = Bottom + (Top - Bottom) / 2;
            float DifWidth = (Right - Left);
            float DifHight = (Top - Bottom);

            // The larger extent is divided by the clip area's width in both branches.
            if (DifWidth >= DifHight)
            {
                Scale = DifWidth / MapClipArea.sizeDelta.x;
            }
            else
            {
                Scale = DifHight / MapClipArea.sizeDelta.x;
            }

            //DODAJE RAMKI POKOI MAPY
            for (int i = 0; i < Pokoje.Count; i++)
            {
                GameObject child = ObjectPoolManager.CreatePooled(ObrazekMapy, MapClipArea.position, Quaternion.identity, EPoolOptions.DontUsePool);

                child.transform.SetParent(MapClipArea.transform, false);

                child.SetActive(true);
                Rectangle rect = Pokoje[i].RoomRect;

                Vector2 RoomCenter = rect.Center;
                float roomX = RoomCenter.x - centerX;
                float roomY = RoomCenter.y - centerY;

                RectTransform rectT = child.transform as RectTransform;
                rectT.anchoredPosition = new Vector2(roomX / Scale, roomY / Scale);
                rectT.sizeDelta = new Vector2(rect.Width / Scale, rect.Height / Scale);

                GUILevelMapCele mapRoom = new GUILevelMapCele(Mapa, Pokoje[i], child.GetComponent<Image>(), this);
                // Frames start fully transparent until UpdateMap repaints them from their
                // discovery state.
                child.GetComponent<Image>().color = Color.white * 0f;
                PokojeMapy.Add(mapRoom);
            }
        }
        /// <summary>
        /// Widens the bounding box to include the given room; CreateMap seeds it with the first
        /// room.
        /// </summary>
        public void DetectDistance(LevelRoom ro)
        {
            if (Left > ro.RoomRect.Left) Left = ro.RoomRect.Left;
            if (Right < ro.RoomRect.Right) Right = ro.RoomRect.Right;

            if (Top < ro.RoomRect.Top) Top = ro.RoomRect.Top;
            if (Bottom > ro.RoomRect.Bottom) Bottom = ro.RoomRect.Bottom;
        }
        /// <summary>
        /// Only updates discovery, not graphics. UnitToPIxels puts the player position in the same
        /// units as RoomRect.
        /// </summary>
        public void UpdateMapLogic()
        {
            if (!IsMapCreated)
            {
                CreateMap();
                IsMapCreated = true;
            }
            Vector3 Pos = PlayerControler.Instance.transform.position;
            Pos = GameHelper.UnitToPIxels(Pos);

            float xpos = Pos.x - centerX;
            float ypos = Pos.y - centerY;

            for (int i = 0; i < PokojeMapy.Count; i++)
            {
                PokojeMapy[i].Update(Pos,false);
            }
        }
        /// <summary>
        /// Called every frame from Update, so the map is repainted and the player icon moved each
        /// frame.
        /// </summary>
        public void UpdateMap()
        {
            if (!IsMapCreated)
            {
                CreateMap();
                IsMapCreated = true;
            }
            Vector3 Pos = PlayerControler.Instance.transform.position;
            Pos = GameHelper.UnitToPIxels(Pos);

            float xpos = Pos.x - centerX;
            float ypos = Pos.y - centerY;
            if(IkonaGracza != null)
            {
                // Outside the bounding box the player icon is hidden by zero alpha instead of
                // being moved.
                if(PlayerOnMap((int)Pos.x,(int)Pos.y))
                {
                    IkonaGracza.anchoredPosition = new Vector2(xpos / Scale, ypos / Scale);
                    IkonaGracza.rotation = PlayerControler.Instance.transform.rotation;
                    IkonaGraczaImage.color = Color.white * 1f;
                }
                else
                {
                    IkonaGraczaImage.color = Color.white * 0;
                }
            }
            for (int i = 0; i < PokojeMapy.Count; i++)
            {
                PokojeMapy[i].Update(Pos, true);
            }
            for (int i = 0; i < IkonyItemow.Count; i++)
            {
                IkonyItemow[i].UpdateItemu();
            }
        }
        /// <summary>
        /// The bounds are half-open in both axes: x in [Left, Right) and y in (Bottom, Top]. With
        /// Left 0 and Right 200, x = 200 is off the map.
        /// </summary>
        public bool PlayerOnMap(int x,int y)
        {
            if(Left <= x && x < Right)
            {
                if(y <= Top && y > Bottom)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Asks every room to collect its related rooms and compares that count with the total room
        /// count. Missing rooms are recorded only for the first room that fails. On any failure it
        /// scans door links and calls DispErr on both rooms at the first door whose neighbour has
        /// no door on the opposite side.
        /// </summary>
        void Walidate()
        {
            List<LevelRoom> Rooms = new List<LevelRoom>();
            List<LevelRoom> BrakujacePokoje = new List<LevelRoom>();

            for (int i = 0; i < PokojeMapy.Count; i++)
            {
                Rooms.Add(PokojeMapy[i].PokujSwiata);
            }

            bool DisplayError = false;
            for (int i = 0; i < Rooms.Count; i++)
            {
                List<LevelRoom> Children = new List<LevelRoom>();
                Rooms[i].Walidate(Children);
                if (Children.Count != Rooms.Count)
                {
                    if (BrakujacePokoje.Count == 0)
                        for (int j = 0; j < Rooms.Count; j++)
                        {
                            if (!Children.Contains(Rooms[j]))
                            {
                                BrakujacePokoje.Add(Rooms[j]);
                            }
                        }
                    GameDebug.ThrowException("GUILevelMap: Walidacja nieudana. Ilosc pokoi sie nie zgadza.");
                    GameDebug.ThrowException("GUILevelMap: pokoi: " + Rooms.Count + " walidowanych: " + Children.Count);
                    DisplayError = true;
                }
            }
            if (DisplayError == false)
            {
                GameDebug.Log("Walidacja mapy OK");
            }
            else
            {
                for (int i = 0; i < Rooms.Count; i++)
                {
                    LevelRoom Pokoj = Rooms[i];
                    if (Pokoj.LeftDoorRoom != null)
                    {
                        if (Pokoj.LeftDoorRoom.RightDoorRoom != null) { }
                        else
                        {
                            Pokoj.DispErr();
                            Pokoj.LeftDoorRoom.DispErr();
                            break;
                        }
                    }
                    if (Pokoj.RightDoorRoom != null)
                    {
                        if (Pokoj.RightDoorRoom.LeftDoorRoom != null) { }
                        else
                        {
                            Pokoj.DispErr();
                            Pokoj.RightDoorRoom.DispErr();
                            break;
                        }
                    }
                    if (Pokoj.UpDoorRoom != null)
                    {
                        if (Pokoj.UpDoorRoom.DownDoorRoom != null) { }
                        else
                        {
                            Pokoj.DispErr();
                            Pokoj.UpDoorRoom.DispErr();
                            break;
                        }
                    }
                    if (Pokoj.DownDoorRoom != null)
                    {
                        if (Pokoj.DownDoorRoom.UpDoorRoom != null) { }
                        else
                        {
                            Pokoj.DispErr();
                            Pokoj.DownDoorRoom.DispErr();
                            break;
                        }
                    }
                }
            }
        }
        void Start()
        {
            if (!IsMapCreated)
            {
                CreateMap();
                IsMapCreated = true;
            }
        }
        /// <summary>
        /// Repaints the map each frame; discovery changes only through UpdateMapLogic.
        /// </summary>
        void Update()
        {
            UpdateMap();
            if (!walidate)
            {
                walidate = true;
            }
        }
    }
}
