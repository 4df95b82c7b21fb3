/*
 * Places one icon on the level map at the map point matching a world position, and hides or shows
 * it by whether its room is discovered. Setting SpawnerPozycja moves the icon through
 * GameMapHelper.WorldToMapPosition. When KalkulujPokuj is set, it also looks up the room with
 * GameMapHelper.FindRoom. UpdateItemu then sets the icon's alpha from that room. KalkulujPokuj and
 * MapaPoziomu are not set by the constructor. Callers set them, then set SpawnerPozycja again or
 * call KalkulujPokujMapy, before they call UpdateItemu.
 */
using UnityEngine;
using UnityEngine.UI;
using Elementy;

namespace GameGUI
{
    public class GUILevelMapIcon
    {
        public GUILevelMap Mapa;
        public Image Obraz;
        public RectTransform Pozycja;
        private Sprite ikona;
        public Sprite Ikona
        {
            get
            {
                return ikona;
            }
            // Obraz must be assigned first, since this setter writes to it.
            set
            {
                ikona = value;
                Obraz.sprite = ikona;
            }
        }

        public GameObject Spawner;

        private Vector3 spawnerpozycja;
        // Pozycja w świecie z której obliczana jest pozycja ikony 
        public Vector3 SpawnerPozycja
        {
            get
            {
                return spawnerpozycja;
            }
            // Order matters: the room lookup and the icon position both read the new stored value.
            set
            {
                spawnerpozycja = value;
                if (KalkulujPokuj)
                {
                    KalkulujPokujMapy();
                }

                KlalkulujPozycjeIkony();

            }
        }
        public bool AutoUpdate;

        public LevelRoom Pokuj;  // pokuj w ktorym jest item
        public LevelMap MapaPoziomu;

        // Oblicza pokuj w  ktorym znajduje się obiekt dla którego stworzono obraz 
        public bool KalkulujPokuj;


        /// <summary>
        /// Fields are assigned in an order the setters depend on. Obraz comes before Ikona, and
        /// Mapa and Pozycja before SpawnerPozycja. KalkulujPokuj is still false here, so no room is
        /// found yet.
        /// </summary>
        public GUILevelMapIcon(GUILevelMap _Mapa, Image _Obraz, RectTransform _Pozycja, Sprite _Ikona, GameObject _Spawner,Vector3 _WorldPosition)
        {
            Mapa = _Mapa;
            Obraz = _Obraz;
            Pozycja = _Pozycja;
            Spawner = _Spawner;
            Ikona = _Ikona;
            SpawnerPozycja = _WorldPosition;
            // A null spawner is only logged; the icon is still built and positioned.
            if (_Spawner == null)
            {
                GameDebug.Log("GUILevelMap Spawner NULL");
            }


        }



        // Okresla pokoj w którym znajduje się obiekt  
        public void KalkulujPokujMapy()
        {

            Pokuj = GameMapHelper.FindRoom(MapaPoziomu, spawnerpozycja);

        }

        // aktualizuje wyswietlanie itemu 
        public void UpdateItemu()
        {


            // Pokuj stays null until a room lookup has run.
            if (Pokuj == null)
            {
                GameDebug.ThrowException("GUILevelMap: Brak Pokoju w GUILevelMapIcon ");
                return;
            }

            Color tmpC = Obraz.color;

            if (Pokuj.OdkrytyPokuj == ELevelRoomDiscovered.Odkryty)
            {
                // A discovered room shows the icon at 80% opacity. Any other state makes it fully
                // transparent.
                tmpC.a = 80f / 100f;
            }
            else
            {
                tmpC.a = 0f;
            }

            Obraz.color = tmpC;


        }

        // Oblicza poyoje ikony na mapie 
        void KlalkulujPozycjeIkony()
        {

            // Pobieramy pozycje poprzez Mapa
            Vector2 playerPos = GameMapHelper.WorldToMapPosition(Mapa, SpawnerPozycja);


            Pozycja.anchoredPosition = playerPos;


        }







    }
}
