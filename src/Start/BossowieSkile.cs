using System;
using System.Collections.Generic;
using Enemies;
using Itemy;
using Specjalne;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Start
{
    /// <summary>
    /// Skile bossow ("Bossowie/Skile/NAZWA"): ataki potworow ("Potwory/Ataki/") i ich warianty (wiry, piorun, armagedon,
    /// pola spowalniajace, rzucane elementy) oraz to, co rzucaja bossowie: kamienie bufujace bossa, jajka, kolce Drzewca,
    /// bable, tarcza, kolce leczace z kulami. Obrazenia daje im boss (MonsterSkil.Obrazenia) albo licza je same z trudnosci.
    /// </summary>
    public static class BossowieSkile
    {
        public static void Zarejestruj()
        {
            Rejestruj("Wir", () => Wariant<MonsterBolt>("PociskObszarowy", "Wir", b => { b.Predkosc = 3; b.ZasiegPocisku = 12; }));
            Rejestruj("WirScigajacy", () => Wariant<MonsterBolt>("PociskObszarowy", "WirScigajacy", b => { b.Predkosc = 6; b.ZasiegPocisku = 14; }));
            Rejestruj("Piorun", () => Wariant<MonsterBomb>("Wybuch", "Piorun", b => { b.AktywacjaObrazen = 0.6f; b.CzesciBomby = new MosterBombPartSpawner[0]; }));
            // armagedon powstaje bez obrazen od bossa: ma swoje
            Rejestruj("Armagedon", () => Wariant<MonsterAoe>("Ogien", "Armagedon", a => { a.PromienObrazen = 3.5f; a.CzasZycia = 6; a.Obrazenia = 5; a.OdstepAplikacjiObrazen = 1; }));
            Rejestruj("Pajeczyna", () => Spowolnienie("Pajeczyna", 1.2f, -1.5f));
            Rejestruj("Plama", () => Spowolnienie("Plama", 1.5f, -1));
            Rejestruj("KamienBufujacy", Kamien);
            Rejestruj("Jajko", () => Jajko(0.4f));
            Rejestruj("KolecDrzewca", Kolec);
            Rejestruj("Bombel", Bombel);
            Rejestruj("Tarcza", Tarcza);
            Rejestruj("KulaLeczaca", KulaLeczaca);
            Rejestruj("KolecLeczacy", KolecLeczacy);
            foreach (string cel in new[] { "KamienBufujacy", "Jajko", "Pajeczyna", "Plama", "Ogien", "Bombel", "KolecLeczacy", "Potwor" })
            {
                string c = cel;
                Rejestruj("Rzucany" + c, () => Wariant<MonsterElementZucany>("Kamien", "Rzucany" + c, z =>
                {
                    z.Zasieg = new Vector2(1, 3);
                    z.ObiektySpawnowane = new List<GameObject> { Skil(c) };
                }));
            }
        }

        static void Rejestruj(string nazwa, Func<GameObject> budowa)
        {
            Engine.RegisterPrefab("Bossowie/Skile/" + nazwa, budowa);
        }

        /// <summary>
        /// Prefab skila po nazwie: wlasne bossow, ataki potworow ("Potwory/Ataki/": Pocisk, PociskObszarowy, Ogien,
        /// Trucizna, Wybuch, Uderzenie...) i "Potwor" - potwor przywolywany przez bossow.
        /// </summary>
        public static GameObject Skil(string nazwa)
        {
            if (nazwa == "Potwor")
            {
                return Resources.Load<GameObject>(BossowiePrefaby.Przywolany);
            }
            return Resources.Load<GameObject>("Bossowie/Skile/" + nazwa) ?? PotworyPoziomu.Prefab("Potwory/Ataki/" + nazwa);
        }

        /// <summary>Skil bossa: prefab, typ ataku (co ustawia mu boss), wzor strzalu, gdzie powstaje, obrazenia.</summary>
        public static MonsterSkil Skil(string nazwa, EPotworTypAtaku typ, float obrazenia,
            ERodzajAtakuPotwora rodzaj = ERodzajAtakuPotwora.Pojedynczy, EPotworSkilUse uzycie = EPotworSkilUse.UzyjNaCelowniku)
        {
            return new MonsterSkil
            {
                Spawner = Skil(nazwa), TypAtaku = typ, RodzajAtaku = rodzaj, Uzycie = uzycie, Obrazenia = obrazenia,
                ObrazeniaMinimalne = obrazenia / 2, DzwiekAtaku = Resources.Load<AudioClip>("Dzwieki/boss_" + nazwa),
            };
        }

        // ---------------------------------------------------------------- budowa

        /// <summary>
        /// Wariant ataku potworow (jak wariant prefabu): kopia z wlasna nazwa i grafika, ze zmienionymi polami skryptu,
        /// znikajaca ze smiercia bossa.
        /// </summary>
        static GameObject Wariant<T>(string atak, string nazwa, Action<T> zmiana) where T : Component
        {
            GameObject kopia = Object.Instantiate(PotworyPoziomu.Prefab("Potwory/Ataki/" + atak));
            kopia.name = nazwa;
            kopia.GetComponent<SpriteRenderer>().sprite = Definicje.Sprite("Grafika/Bossowie/" + nazwa);
            kopia.AddComponent<DestroyOnBossDead>();
            zmiana(kopia.GetComponent<T>());
            return kopia;
        }

        static GameObject Obiekt(string nazwa, ESortingLayer warstwa, params Type[] komponenty)
        {
            GameObject obiekt = Definicje.Obiekt(nazwa, null, komponenty);
            SpriteRenderer sprite = obiekt.AddComponent<SpriteRenderer>();
            sprite.sprite = Definicje.Sprite("Grafika/Bossowie/" + nazwa);
            sprite.sortingLayerName = LayerHelper.SortLayerToString(warstwa);
            return obiekt;
        }

        /// <summary>Kolider (trigger lub cialo, ktore trafiaja pociski gracza) na warstwie.</summary>
        static CircleCollider2D Kolider(GameObject obiekt, float promien, bool trigger, EPhisycLayer warstwa)
        {
            obiekt.layer = (int)warstwa;
            CircleCollider2D kolider = obiekt.AddComponent<CircleCollider2D>();
            kolider.radius = promien;
            kolider.isTrigger = trigger;
            return kolider;
        }

        /// <summary>Pole spowalniajace gracza (pajeczyna, plama): wariant trucizny potworow, ktorego debuf zabiera szybkosc.</summary>
        static GameObject Spowolnienie(string nazwa, float promien, float szybkosc)
        {
            GameObject pole = Wariant<MonsterAoe>("Trucizna", nazwa, a => { a.PromienObrazen = promien; a.CzasZycia = 6; });
            DebuffFieldOnPlayer debuf = pole.GetComponent<DebuffFieldOnPlayer>();
            debuf.Promien = promien;
            debuf.Debufy = new List<TypDebufu> { new TypDebufu { Opis = nazwa, Statystyka = PotworyPoziomu.StatystykaGracza(EStatystykaGraczaTyp.Szybkosc, szybkosc) } };
            return pole;
        }

        /// <summary>Obiekt z zyciem, ktory bija pociski gracza (cialo na warstwie niszczonych, bez grafu A*), znika ze smiercia bossa.</summary>
        static GameObject Niszczony(string nazwa, float promien, params Type[] komponenty)
        {
            GameObject obiekt = Obiekt(nazwa, ESortingLayer.SrodowiskoNiskie, komponenty);
            obiekt.AddComponent<DestroyOnBossDead>();
            Kolider(obiekt, promien, false, EPhisycLayer.NiszczoneBezAStar);
            return obiekt;
        }

        /// <summary>Kamien golema: poki stoi, boss ma pancerz i redukcje obrazen.</summary>
        static GameObject Kamien()
        {
            GameObject kamien = Niszczony("KamienBufujacy", 0.4f, typeof(BossElementBufujacy));
            BossElementBufujacy skrypt = kamien.GetComponent<BossElementBufujacy>();
            skrypt.Zycie = 60;
            skrypt.DzwiekNiszczenia = Resources.Load<AudioClip>("Dzwieki/kamien_niszczony");
            skrypt.Debufy = new List<EnemyTypStatystyki> { PotworyPoziomu.StatystykaPotwora(EEnemyStatistic.Pancerz, 3), PotworyPoziomu.StatystykaPotwora(EEnemyStatistic.RedukcjaObrazen, 10) };
            return kamien;
        }

        /// <summary>Tarcza Toxyczniaka: dziecko bossa, poki jej gracz nie rozbije, boss bierze mniej obrazen.</summary>
        static GameObject Tarcza()
        {
            GameObject tarcza = Niszczony("Tarcza", 1.1f, typeof(BossElementBufujacy));
            tarcza.GetComponent<CircleCollider2D>().isTrigger = true;
            BossElementBufujacy skrypt = tarcza.GetComponent<BossElementBufujacy>();
            skrypt.Zycie = 150;
            skrypt.DzwiekNiszczenia = Resources.Load<AudioClip>("Dzwieki/tarcza_niszczona");
            skrypt.Debufy = new List<EnemyTypStatystyki> { PotworyPoziomu.StatystykaPotwora(EEnemyStatistic.RedukcjaObrazen, 60) };
            return tarcza;
        }

        /// <summary>Jajko: rosnie od skali startowej do 1, wtedy peka na 1-3 pociski; rozbite wczesniej nic nie wypuszcza.</summary>
        static GameObject Jajko(float skala)
        {
            GameObject jajko = Niszczony("Jajko", 0.4f, typeof(Jajko));
            jajko.transform.localScale = new Vector3(skala, skala, skala);
            Jajko skrypt = jajko.GetComponent<Jajko>();
            skrypt.Zycie = 40;
            skrypt.CzasDoZniszczenia = new Licznik(4);
            skrypt.Ilosc = new Vector2(1, 4);
            skrypt.Skil = Skil("Pocisk", EPotworTypAtaku.PociskZwykly, 8);
            skrypt.RenderGrafiki = jajko.GetComponent<SpriteRenderer>();
            skrypt.Zgliszcza = Definicje.Sprite("Grafika/Bossowie/Jajko_Skorupka");
            skrypt.DzwiekNiszczenia = Resources.Load<AudioClip>("Dzwieki/jajko_peka");
            return jajko;
        }

        /// <summary>Kolec Drzewca: obrazenia kolca ida w bossa.</summary>
        static GameObject Kolec()
        {
            GameObject kolec = Niszczony("KolecDrzewca", 0.4f, typeof(DrzewiecSpike));
            DrzewiecSpike skrypt = kolec.GetComponent<DrzewiecSpike>();
            skrypt.Zycie = 80;
            skrypt.DzwiekSpwanuPoSkajku = Resources.Load<AudioClip>("Dzwieki/kolec_peka");
            return kolec;
        }

        /// <summary>Babel: trafiony pociskiem gracza wybucha i rani bossa (i gracza obok), sam peka po czasie.</summary>
        static GameObject Bombel()
        {
            GameObject babel = Obiekt("Bombel", ESortingLayer.SrodowiskoNiskie, typeof(BombelManBombel), typeof(DestroyOnBossDead));
            Kolider(babel, 0.5f, true, EPhisycLayer.ElementSpecjalny);
            BombelManBombel skrypt = babel.GetComponent<BombelManBombel>();
            skrypt.PromienObrazen = 3;
            skrypt.Obrazenia = 120;
            skrypt.PromienObrazenGracza = 2;
            skrypt.ObrazeniaGraczowi = 10;
            skrypt.BijGracza = true;
            skrypt.CzasZniszczenia = new Licznik(12);
            skrypt.DzwiekExplozji = Resources.Load<AudioClip>("Dzwieki/bombel_wybuch");
            skrypt.EfektyExplozji.Add(Skil("Uderzenie"));
            return babel;
        }

        /// <summary>Kula leczaca: leci za graczem; gdy go dotknie, rani go i leczy bossa.</summary>
        static GameObject KulaLeczaca()
        {
            GameObject kula = Obiekt("KulaLeczaca", ESortingLayer.PociskiSpele, typeof(RazenRothHP));
            kula.AddComponent<Rigidbody2D>().isKinematic = true;
            Kolider(kula, 0.25f, true, EPhisycLayer.PociskPotwora);
            RazenRothHP skrypt = kula.GetComponent<RazenRothHP>();
            skrypt.CzasZycia = new Licznik(6);
            skrypt.Predkosc = new Vector2(2, 3);
            skrypt.LeczoneHP = 100;
            skrypt.Obrazenia = 8;
            skrypt.Komunikat = new KomunikatGUI("g_boss_leczenie", 1, EGuiColorTextCue.Leczenie);
            return kula;
        }

        /// <summary>Kolec leczacy Razenrotha: co 5-10 s wypuszcza kule leczaca; liczony w GameGlobal.</summary>
        static GameObject KolecLeczacy()
        {
            GameObject kolec = Niszczony("KolecLeczacy", 0.4f, typeof(RazenRothSpawnHP));
            RazenRothSpawnHP skrypt = kolec.GetComponent<RazenRothSpawnHP>();
            skrypt.Zycie = 80;
            skrypt.Spawner = Skil("KulaLeczaca");
            skrypt.DzwiekZniszczenia = Resources.Load<AudioClip>("Dzwieki/kolec_peka");
            return kolec;
        }
    }
}
