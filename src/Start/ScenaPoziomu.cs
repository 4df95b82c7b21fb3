/*
 * Describes the five game levels as data and builds a level scene from one entry. Zarejestruj
 * registers one builder per Poziomy entry under its Scena name. Each builder calls Poziom, which
 * fills GameSettings, then creates the camera, music, Z manager, blood manager and the two
 * databases. After that it builds the player hierarchy, configures LevelGenerator from the entry,
 * builds the level GUI and adds the extras from PrefabyPoziomu. Levels differ only in their
 * generator room counts, the underground flag, two base colours and the music clip chosen by name.
 */
using Specjalne;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Start
{
    /// <summary>
    /// Sceny poziomow (ScenaTestowa, Podziemia, Level_2, Pustkowia, Cmentarz - jak je laduje LevelLoader): generator mapy
    /// z ustawieniami poziomu, bazy elementow i itemow, gracz, kamera, GUI poziomu, menagery Z i krwi, muzyka.
    /// Poziomy roznia sie ustawieniami generatora (ilosc pokoi, podziemia), kolorami i muzyka.
    /// </summary>
    public static class ScenaPoziomu
    {
        /// <summary>Ustawienia jednego poziomu.</summary>
        public class UstawieniaPoziomu
        {
            /// <summary>
            /// Scena is the scene name that the builder is registered under with Engine.
            /// </summary>
            public string Scena;
            /// <summary>
            /// Poziom is copied into GameSettings.PoziomDoWczytania when the scene is built.
            /// </summary>
            public ERodzajPoziomu Poziom;
            /// <summary>
            /// Nazwa selects the music clip, e.g. "Muzyka/Las".
            /// </summary>
            public string Nazwa;
            /// <summary>
            /// Podziemia is set only for the second entry and is passed straight to the generator
            /// settings.
            /// </summary>
            public bool Podziemia;
            /// <summary>
            /// PokojeNormalne is copied unchanged into IloscPokoiNarmalnych; the first two levels
            /// use (3, 4) and the rest use (4, 5).
            /// </summary>
            public Vector2 PokojeNormalne;
            /// <summary>
            /// Ciemny and Jasny are the lower bounds of the dark and light colour ranges; Kolor
            /// adds 20 to each channel to get the upper bounds.
            /// </summary>
            public (int r, int g, int b) Ciemny;
            public (int r, int g, int b) Jasny;
        }

        /// <summary>
        /// Zarejestruj registers exactly these five entries, in this order.
        /// </summary>
        public static readonly UstawieniaPoziomu[] Poziomy =
        {
            new UstawieniaPoziomu { Scena = "ScenaTestowa", Poziom = ERodzajPoziomu.Poziom_1, Nazwa = "Las", PokojeNormalne = new Vector2(3, 4), Ciemny = (40, 70, 40), Jasny = (120, 170, 100) },
            new UstawieniaPoziomu { Scena = "Podziemia", Poziom = ERodzajPoziomu.Poziom_2, Nazwa = "Podziemia", Podziemia = true, PokojeNormalne = new Vector2(3, 4), Ciemny = (50, 45, 45), Jasny = (140, 130, 120) },
            new UstawieniaPoziomu { Scena = "Level_2", Poziom = ERodzajPoziomu.Poziom_3, Nazwa = "Bagna", PokojeNormalne = new Vector2(4, 5), Ciemny = (40, 60, 50), Jasny = (110, 140, 110) },
            new UstawieniaPoziomu { Scena = "Pustkowia", Poziom = ERodzajPoziomu.Poziom_4, Nazwa = "Pustkowia", PokojeNormalne = new Vector2(4, 5), Ciemny = (90, 70, 40), Jasny = (200, 170, 120) },
            new UstawieniaPoziomu { Scena = "Cmentarz", Poziom = ERodzajPoziomu.Poziom_5, Nazwa = "Cmentarz", PokojeNormalne = new Vector2(4, 5), Ciemny = (40, 40, 60), Jasny = (120, 120, 150) },
        };

        public static void Zarejestruj()
        {
            // Level prefabs are registered before any level builder exists.
            PrefabyPoziomu.Zarejestruj();
            foreach (UstawieniaPoziomu poziom in Poziomy)
            {
                // The lambda captures this local, so each registered builder keeps its own
                // settings entry.
                UstawieniaPoziomu p = poziom;
                Engine.RegisterScene(p.Scena, () => Poziom(p));
            }
        }

        /// <summary>
        /// Poziom builds in a fixed order: settings, camera, music, managers and databases, player,
        /// generator, GUI, extras.
        /// </summary>
        public static void Poziom(UstawieniaPoziomu poziom)
        {
            GameSettings.RodzajSceny = ERodzajSceny.Poziom;
            GameSettings.PoziomDoWczytania = poziom.Poziom; // scena jest tym poziomem (i AktualnyPoziom, chyba ze konsola go zablokowala)

            GameObject kamera = SceneStartowe.Kamera();
            // The camera is placed at z = -10 so that sprites at z = 0 lie in front of it.
            kamera.transform.position = new Vector3(0, 0, -10);
            // The orthographic size comes from GameSettings, so every level is shown at the same
            // zoom.
            kamera.GetComponent<Camera>().orthographicSize = GameSettings.CameraOrtoSize;
            kamera.AddComponent<CameraFallow>();
            Definicje.Obiekt("EventSystem", null, typeof(EventSystem));
            MusicPlayer muzyka = Definicje.Obiekt("Muzyka", null, typeof(MusicPlayer)).GetComponent<MusicPlayer>();
            // The clip is looked up as "Muzyka/" + Nazwa; Resources.Load returns null when no clip
            // exists under that path.
            muzyka.MuzykaPoziomu = Resources.Load<AudioClip>("Muzyka/" + poziom.Nazwa);
            muzyka.MuzykaBossa = Resources.Load<AudioClip>("Muzyka/Boss");

            // The Z manager object is named with ZMenager.MENAGER_NAME rather than a literal.
            Definicje.Obiekt(ZMenager.MENAGER_NAME, null, typeof(ZMenager));
            // Each manager or database object is created first and then filled by PrefabyPoziomu.
            PrefabyPoziomu.Krew(Definicje.Obiekt("BloodMenager", null, typeof(BloodMenager)).GetComponent<BloodMenager>());
            PrefabyPoziomu.Itemy(Definicje.Obiekt("ItemsDataBase", null, typeof(ItemsDataBase)).GetComponent<ItemsDataBase>());
            PrefabyPoziomu.Elementy(Definicje.Obiekt("ElementsDataBase", null, typeof(ElementsDataBase)).GetComponent<ElementsDataBase>());

            // The player hierarchy is built before the generator object is created; the returned
            // controller is not kept here.
            Gracz();
            Generator(poziom);
            ScenaPoziomuGui.Zbuduj();
            // Extras are added last, after the generator and the GUI exist.
            PrefabyPoziomu.DodatkiPoziomu();
        }

        /// <summary>Generator: pokoje na tyle duze, by gracz mijal elementy; poziom maly, by ladowal sie szybko.</summary>
        static void Generator(UstawieniaPoziomu poziom)
        {
            LevelGenerator generator = Definicje.Obiekt("LevelGenerator", null, typeof(LevelGenerator)).GetComponent<LevelGenerator>();
            // The whole settings object is replaced, so values set on the component before this
            // line are not kept.
            generator.Ustawienia = new UstawieniaGeneratora
            {
                Podziemia = poziom.Podziemia,
                IloscPokoiNarmalnych = poziom.PokojeNormalne,
                WymiaryZwyklegoPokoju = new Rect(6, 8, 6, 8),
                PokujGracza = new Rect(7, 8, 7, 8),
                PokujBossPoratl = new Rect(5, 6, 5, 6),
                PokujBossFight = new Rect(8, 9, 8, 9),
                PokujSpecjalny = new Rect(5, 6, 5, 6),
                Most = new Rect(2, 2, 2, 2),
                GestoscPokojuNormalnego = 20,
                GestoscPokojuSpecial = 20,
                GestoscPokojuBoss = 20,
                GestoscPokojuStartowego = 20,
                MaxKapliczek = 1,
                SzansaNaKapliczke = 40,
            };
            // Each level gets exactly one dark and one light colour range.
            generator.Ustawienia.CiemneKolory.Add(Kolor("ciemny", poziom.Ciemny));
            generator.Ustawienia.JasneKolory.Add(Kolor("jasny", poziom.Jasny));
            // Every level gets one special room and one secret room, whatever its entry says.
            generator.IloscPokoiSpecjalnych = new Vector2(1, 1);
            generator.IloscPokoiSekretu = new Vector2(1, 1);
            // Generator elements from PrefabyPoziomu are appended to the list already on the
            // component.
            generator.ElementyGeneratora.AddRange(PrefabyPoziomu.ElementyGeneratora());
        }

        /// <summary>
        /// Builds a colour range from one base colour, e.g. Las dark (40, 70, 40) gives R 40–60, G
        /// 70–90 and B 40–60.
        /// </summary>
        static RandomColors Kolor(string nazwa, (int r, int g, int b) k)
        {
            return new RandomColors
            {
                Nazwa = nazwa, R_Min = k.r, R_Max = k.r + 20, G_Min = k.g, G_Max = k.g + 20, B_Min = k.b, B_Max = k.b + 20,
            };
        }

        /// <summary>
        /// Gracz: korzen z tagiem Player (generator stawia go w pokoju startowym), pod nim cialo z PlayerControler
        /// (tag Gracz, warstwa Gracz, Rigidbody2D, kolider) z warstwami grafiki postaci, celownikami i zwlokami.
        /// </summary>
        static PlayerControler Gracz()
        {
            // The root has no parent and no components; only its "Player" tag marks it.
            GameObject korzen = Definicje.Obiekt("Gracz", null);
            korzen.tag = "Player";
            // The body carries physics, the footstep audio, the global animator and
            // PlayerControler together on one object.
            GameObject cialo = Definicje.Obiekt("ObiektGracza", korzen.transform,
                typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(AudioSource), typeof(Animator), typeof(PlayerControler));
            cialo.tag = "Gracz";
            // The physics layer comes from the EPhisycLayer enum cast to its integer value.
            cialo.layer = (int)EPhisycLayer.Gracz;
            cialo.GetComponent<CircleCollider2D>().radius = 0.3f;
            AudioSource kroki = cialo.GetComponent<AudioSource>();
            // With playOnAwake off, the footstep source stays silent until something plays it.
            kroki.playOnAwake = false;

            PlayerControler gracz = cialo.GetComponent<PlayerControler>();
            gracz.Postacie = PrefabyPoziomu.ParametryPostaci();
            gracz.GraczCialo = cialo.GetComponent<Rigidbody2D>();
            gracz.ObiektGracza = cialo.transform;
            gracz.AnimacjaGlobalna = cialo.GetComponent<Animator>();
            gracz.DzwiekChodzenia = kroki;
            gracz.BicieSercaGracza = Resources.Load<AudioClip>("Dzwieki/bicie_serca");
            // A hit leaves a single kind of blood dirt, with SzansaNaSpawnBrudu 50, on the Krew
            // sorting layer.
            gracz.KrewDostania = new[] { new TypBrudu { SzansaNaSpawnBrudu = 50, WarstwaBrudu = ESortingLayer.Krew } };

            // All body layers share the Gracz sorting layer, so sortingOrder 0 to 6 stacks them:
            // shadow, legs, cape, armour, shoulders, head, cap. A higher order is drawn over a
            // lower one.
            gracz.SpriteCien = Warstwa("Cien", cialo.transform, ESortingLayer.Gracz, 0);
            gracz.SpriteNogi = Warstwa("Nogi", cialo.transform, ESortingLayer.Gracz, 1);
            gracz.Nogi = gracz.SpriteNogi.transform;
            // The cape, armour, shoulder, head and cap layers are children of "Animacja", which
            // has its own Animator; the shadow and legs stay directly under the body.
            GameObject animacja = Definicje.Obiekt("Animacja", cialo.transform, typeof(Animator));
            gracz.GraczAnimacja = animacja.transform;
            gracz.Animacja = animacja.GetComponent<Animator>();
            gracz.SpritePeleryna = Warstwa("Peleryna", animacja.transform, ESortingLayer.Gracz, 2);
            gracz.SpriteZbroja = Warstwa("Zbroja", animacja.transform, ESortingLayer.Gracz, 3);
            gracz.SpriteNaramienniki = Warstwa("Naramienniki", animacja.transform, ESortingLayer.Gracz, 4);
            // Shoulders and head each get a separate Animator in addition to the one on
            // "Animacja".
            gracz.AnimacjaNaramow = gracz.SpriteNaramienniki.gameObject.AddComponent<Animator>();
            gracz.SpriteGlowa = Warstwa("Glowa", animacja.transform, ESortingLayer.Gracz, 5);
            gracz.AnimacjaGlowy = gracz.SpriteGlowa.gameObject.AddComponent<Animator>();
            gracz.SpriteCzapka = Warstwa("Czapka", animacja.transform, ESortingLayer.Gracz, 6);

            // Both aim points sit on the +x side at 0.6 and 0.7, while the item generator point
            // sits opposite at -0.6.
            gracz.CelownikMaly = Definicje.Obiekt("CelownikMaly", cialo.transform).transform;
            gracz.CelownikMaly.localPosition = new Vector3(0.6f, 0, 0);
            gracz.CelownikDuzy = Definicje.Obiekt("CelownikDuzy", cialo.transform).transform;
            gracz.CelownikDuzy.localPosition = new Vector3(0.7f, 0, 0);
            gracz.ItemGeneratorPosition = Definicje.Obiekt("ItemGeneratorPosition", cialo.transform).transform;
            gracz.ItemGeneratorPosition.localPosition = new Vector3(-0.6f, 0, 0);
            gracz.SwiatloLatarki = Definicje.Obiekt("SwiatloLatarki", cialo.transform);

            // The corpse sprite uses its own Zwloki sorting layer and starts inactive.
            SpriteRenderer zwloki = Warstwa("Zwloki", cialo.transform, ESortingLayer.Zwloki, 0);
            zwloki.sprite = Definicje.Sprite("Postacie/Zwloki");
            gracz.ZwlokiGracza = zwloki.gameObject;
            zwloki.gameObject.SetActive(false);
            // The hit glow is tinted red and placed on EfektyNadGraczem.
            gracz.PoswiataDostania = Warstwa("PoswiataDostania", cialo.transform, ESortingLayer.EfektyNadGraczem, 0);
            gracz.PoswiataDostania.sprite = Definicje.Sprite("Postacie/PoswiataDostania");
            gracz.PoswiataDostania.color = Color.red;
            return gracz;
        }

        /// <summary>
        /// Creates a child object with a SpriteRenderer, turns the ESortingLayer value into a
        /// sorting layer name through LayerHelper, and sets the given order.
        /// </summary>
        static SpriteRenderer Warstwa(string nazwa, Transform rodzic, ESortingLayer warstwa, int kolejnosc)
        {
            SpriteRenderer sprite = Definicje.Obiekt(nazwa, rodzic, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
            sprite.sortingLayerName = LayerHelper.SortLayerToString(warstwa);
            sprite.sortingOrder = kolejnosc;
            return sprite;
        }
    }
}
