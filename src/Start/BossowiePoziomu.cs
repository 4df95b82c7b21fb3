using System.Collections.Generic;
using Elementy;
using GameGUI;
using LevelGui;
using UnityEngine;

namespace Start
{
    /// <summary>
    /// Bossowie poziomow: w kazdej scenie poziomu kontener Bosowie bazy elementow z bossami tego poziomu (generator stawia
    /// jednego, losujac z wag, na srodku pokoju walki), portal do pokoju bossa i para portali sekretu w generatorze
    /// i okno portalu na kolejny poziom (opis, Tak, Nie). Portal na kolejny poziom stawia boss po smierci.
    /// </summary>
    public static class BossowiePoziomu
    {
        /// <summary>Portal, ktory boss stawia po smierci na srodku swojego pokoju.</summary>
        public const string PortalNaKolejnyPoziom = "Bossowie/Portal";

        /// <summary>
        /// Bossowie poziomu (scena, prefaby "Bossowie/NAZWA"), w kolejnosci bestiariusza ze statystyk gry (po dwoch na
        /// poziom, Razenroth na ostatnim); wzor bossow (Lepper) w scenie testowej, czyli na poziomie 1.
        /// </summary>
        public static readonly (string scena, string[] bossowie)[] Poziomy =
        {
            ("ScenaTestowa", new[] { "Drzewiec", "Toxyczniak", "Lepper" }),
            ("Podziemia", new[] { "Wybuchacz", "KamiennyGolem" }),
            ("Level_2", new[] { "BombelMan", "Jajko" }),
            ("Pustkowia", new[] { "Armagedon", "Wiatrak" }),
            ("Cmentarz", new[] { "Razenroth" }),
        };

        public static void Zarejestruj()
        {
            BossowieSkile.Zarejestruj();
            BossowiePrefaby.Zarejestruj();
            Engine.RegisterPrefab(PortalNaKolejnyPoziom, PortalNaPoziom);
            Engine.RegisterPrefab("Bossowie/PortalDoBossa", PortalDoBossa);
            Engine.RegisterPrefab("Bossowie/PortaleSekretu", PortaleSekretu);
            Engine.RegisterPrefab("Bossowie/PortalSekretu", () => PortalSekretu("PortalSekretu"));
            Engine.RegisterPrefab("Bossowie/PortalWejsciaSekretu", () => PortalSekretu("PortalWejsciaSekretu"));
            PrefabyPoziomu.DodajDoSceny(DoPoziomu);
        }

        /// <summary>Dodatek sceny poziomu: portale generatora, bossowie poziomu i okno kolejnego poziomu.</summary>
        static void DoPoziomu()
        {
            LevelGenerator generator = Object.FindObjectOfType<LevelGenerator>();
            generator.PortalDoBossa = Resources.Load<GameObject>("Bossowie/PortalDoBossa");
            generator.PortaleSekretu = Resources.Load<GameObject>("Bossowie/PortaleSekretu");

            ElementsDataBase baza = Object.FindObjectOfType<ElementsDataBase>();
            MapElementsCaontainer bosowie = Definicje.Obiekt("Bosowie", baza.transform, typeof(MapElementsCaontainer)).GetComponent<MapElementsCaontainer>();
            bosowie.Grupa = EElementGroup.Bosowie;
            bosowie.Nazwa = "Bosowie";
            foreach (var poziom in Poziomy)
            {
                if (poziom.scena == Application.loadedLevelName)
                {
                    foreach (string boss in poziom.bossowie)
                    {
                        bosowie.Elementy.Add(PrefabyPoziomu.ElementMapy(boss, "Bossowie/" + boss, EElementType.Boss, 10));
                    }
                }
            }

            OknoKolejnegoPoziomu(Object.FindObjectOfType<LevelNewGUIControler>());
        }

        /// <summary>Okno portalu (puste okno GUI poziomu): opis ustawia portal, Tak laduje kolejny poziom lub Outro, Nie zamyka.</summary>
        static void OknoKolejnegoPoziomu(LevelNewGUIControler gui)
        {
            LevelNewGUIOknoKolejnyPoziom okno = gui.OknoKolejnegoPoziomu;
            List<GUISimpleText> teksty = gui.GetComponent<GUITextSeter>().Texty;
            okno.WyswietlanyOpis = Kanwa.Napis("Opis", okno.transform, 50, 200, 600, 200, "", 26);
            okno.WyswietlanyOpis.alignment = TextAnchor.MiddleCenter;
            Kanwa.Klucz(teksty, Kanwa.Przycisk("Tak", okno.transform, 130, 60, 200, 60, "", okno.Event_OnButtonYesClick), "m_tak");
            Kanwa.Klucz(teksty, Kanwa.Przycisk("Nie", okno.transform, 370, 60, 200, 60, "", okno.Event_OnButtonNoClick), "m_nie");
        }

        // ---------------------------------------------------------------- portale

        /// <summary>Portal: obraz i trigger, ktorego dotyka cialo gracza.</summary>
        static GameObject Portal(string nazwa, float promien, System.Type skrypt)
        {
            GameObject portal = Definicje.Obiekt(nazwa, null, typeof(SpriteRenderer), typeof(CircleCollider2D), skrypt);
            portal.layer = (int)EPhisycLayer.ElementSpecjalny;
            SpriteRenderer sprite = portal.GetComponent<SpriteRenderer>();
            sprite.sprite = Definicje.Sprite("Grafika/Bossowie/" + nazwa);
            sprite.sortingLayerName = LayerHelper.SortLayerToString(ESortingLayer.ElementyPodloza);
            CircleCollider2D kolider = portal.GetComponent<CircleCollider2D>();
            kolider.radius = promien;
            kolider.isTrigger = true;
            return portal;
        }

        /// <summary>Portal na kolejny poziom: otwiera okno z pytaniem o kolejny poziom (wg aktualnego poziomu gry).</summary>
        static GameObject PortalNaPoziom()
        {
            GameObject portal = Portal("Portal", 0.5f, typeof(PortalBossa));
            portal.GetComponent<PortalBossa>().WczytanieAutomatyczne = true;
            return portal;
        }

        /// <summary>Portal do bossa na srodku pokoju portalu: sciemnienie, gracz w pokoju walki, walka z bossem.</summary>
        static GameObject PortalDoBossa()
        {
            GameObject portal = Portal("PortalDoBossa", 0.4f, typeof(BossPortal));
            portal.GetComponent<BossPortal>().TeleportClip = Resources.Load<AudioClip>("Dzwieki/teleport");
            return portal;
        }

        /// <summary>Portal sekretu: wlasne SecretPortalInfo (para ustawia generator) i miejsce wyjscia obok, poza triggerem.</summary>
        static GameObject PortalSekretu(string nazwa)
        {
            GameObject portal = Portal(nazwa, 0.4f, typeof(SecretPortal));
            SecretPortal skrypt = portal.GetComponent<SecretPortal>();
            skrypt.info = portal.AddComponent<SecretPortalInfo>();
            skrypt.TeleportClip = Resources.Load<AudioClip>("Dzwieki/teleport");
            skrypt.PortalPosition = Definicje.Obiekt("Wyjscie", portal.transform).transform;
            skrypt.PortalPosition.localPosition = new Vector3(0, -1, 0);
            return portal;
        }

        static GameObject PortaleSekretu()
        {
            SecretPortalInfo info = Definicje.Obiekt("PortaleSekretu", null, typeof(SecretPortalInfo)).GetComponent<SecretPortalInfo>();
            info.PrefabPortaluSekretu = Resources.Load<GameObject>("Bossowie/PortalSekretu");
            info.PrefabPortaluWejsciowego = Resources.Load<GameObject>("Bossowie/PortalWejsciaSekretu");
            return info.gameObject;
        }
    }
}
