/*
 * Tests the player's small bolt end to end. Each test loads the start screen, builds a bolt prefab
 * from code, fires it from the origin and steps frames, then checks monster life, player energy
 * and the recorded hit, miss and destroy events. Zaladuj must run first, because its listeners
 * fill the three lists that the asserts read. The expected numbers assume 60 frames per second: at
 * speed 20 the bolt moves one third of a unit per frame.
 */
using System.Collections.Generic;
using Enemies;
using Itemy;
using UnityEngine;
using Xunit;

namespace Testy
{
    /// <summary>Pocisk gracza: trafienie w potwora (obrazenia ze statystyk, talenty, krytyk, kradziez energii, zdarzenia),
    /// przebicie, pudlo po zasiegu.</summary>
    [Collection("Gra")]
    public class PociskGraczaTests
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so these lists start empty in
        /// every test and hold only events from that test.
        /// </summary>
        readonly List<GameObject> trafienia = new List<GameObject>();
        readonly List<GameObject> pudla = new List<GameObject>();
        readonly List<Vector3> zniszczenia = new List<Vector3>();

        // ekran startowy po 0.5 s (30 klatek) laduje Intro: pociski sa szybkie, wszystko dzieje sie wczesniej
        void Zaladuj()
        {
            Gra.Zaladuj("EkranStartowy");
            GameEvents.AddListener<GameObject>("Event_OnBoltHitEnemy", cel => trafienia.Add(cel));
            GameEvents.AddListener<GameObject>("Event_OnBoltMissEnemy", pocisk => pudla.Add(pocisk));
            // Only the position of a destroyed bolt is kept; the bolt type argument is ignored.
            GameEvents.AddListener<Vector3, ETYpPOcisku>("Event_OnBoltDestroy", (pozycja, typ) => zniszczenia.Add(pozycja));
        }

        // prefab malego pocisku jak w projekcie; strzal jak w PlayerControler: CreatePooled + OnBoltCreateDirection
        static GameObject Strzel(float zasieg, Vector3 kierunek)
        {
            GameObject prefab = Engine.BuildAsset(() =>
            {
                // A trigger collider on a kinematic Rigidbody2D lets the bolt register overlaps
                // with monsters that carry only a BoxCollider2D, without being pushed by physics.
                GameObject p = new GameObject("PociskMaly", typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(SpriteRenderer));
                p.layer = (int)EPhisycLayer.PociskGracza;
                p.GetComponent<Rigidbody2D>().isKinematic = true;
                CircleCollider2D kolider = p.GetComponent<CircleCollider2D>();
                kolider.isTrigger = true;
                kolider.radius = 0.2f;
                PlayerBoolt bolt = p.AddComponent<PlayerBoolt>();
                bolt.Obrazenia = 20;
                bolt.Predkosc = 20;
                bolt.ZasiegPocisku = zasieg;
                bolt.KradziezEnergi = 2;
                return p;
            });
            GameObject pocisk = ObjectPoolManager.CreatePooled(prefab, Vector3.zero, Quaternion.identity, EPoolOptions.DontUsePool);
            // DontRequireReceiver keeps the broadcast from raising an error if no component
            // handles the direction message.
            pocisk.BroadcastMessage("OnBoltCreateDirection", kierunek, SendMessageOptions.DontRequireReceiver);
            return pocisk;
        }

        // kolec bosa Drzewca: cel na warstwie potworow, ktory odejmuje sobie obrazenia z OnApplyDamage
        static DrzewiecSpike Potwor(float x)
        {
            GameObject potwor = new GameObject("Potwor", typeof(BoxCollider2D));
            potwor.layer = (int)EPhisycLayer.Potwory;
            potwor.tag = "Potwor";
            // Monsters sit on the x axis, so a shot along Vector3.right from the origin meets x =
            // 1.5 first and x = 3.5 second.
            potwor.transform.position = new Vector3(x, 0, 0);
            DrzewiecSpike kolec = potwor.AddComponent<DrzewiecSpike>();
            kolec.Zycie = 1000;
            return kolec;
        }

        [Fact]
        public void TrafienieZadajeObrazeniaZeStatystykITalentowKradnieEnergieIKonczyLot()
        {
            Zaladuj();
            CurrentPlayerStats gracz = PlayerProfile.Instance.StatystykiGracza;
            gracz.IloscEnergi = 100;
            gracz.StatystykiGracza.ObrazeniaPociskMaly.Reset(new Vector3(50, 0, 1000));
            gracz.StatystykiGracza.SzansaNaKrytyczne.Reset(new Vector3(100, 0, 100));
            gracz.StatystykiGracza.KradziezEnergi.Reset(new Vector3(3, 0, 200));
            ItemZwiekszDMGPocisku talent = new GameObject("Talent").AddComponent<ItemZwiekszDMGPocisku>();
            talent.SzansaProcentowa = 100;
            talent.ZwiekszoneObrazenia = 100;
            DrzewiecSpike pierwszy = Potwor(1.5f);
            DrzewiecSpike drugi = Potwor(3.5f);

            GameObject pocisk = Strzel(6, Vector3.right);
            // 20 frames is about 6.7 units, past the range of 6. The bolt would reach the second
            // monster at 3.5 if it kept flying, so an untouched second monster shows that the
            // first hit ended the flight.
            Player.Frames(20);

            // 20 +50% statystyki = 30, talent +100% = 60, krytyk +50% = 90
            Assert.Equal(910, pierwszy.Zycie);
            Assert.Equal(1000, drugi.Zycie);
            // 105 is 100 plus the bolt's own theft of 2 plus 3 from the first component of the
            // KradziezEnergi stat.
            Assert.Equal(105, gracz.IloscEnergi);
            Assert.Equal(new[] { pierwszy.gameObject }, trafienia);
            Assert.Empty(pudla);
            Assert.Single(zniszczenia);
            Assert.True(pocisk == null);
        }

        [Fact]
        public void PrzebijajacyPociskTrafiaKolejnePotworyIDolatujacBezPudla()
        {
            Zaladuj();
            PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaKrytyczne.Reset(new Vector3(0, 0, 100));
            DziadekSkil skil = new GameObject("SkilPostaci").AddComponent<DziadekSkil>();
            skil.SzansaNaPrzebicie = 100;
            DrzewiecSpike pierwszy = Potwor(1.5f);
            DrzewiecSpike drugi = Potwor(3.5f);

            // Range 5 and 25 frames (about 8.3 units) let the bolt pass both monsters. With crit
            // chance 0 and no damage talent, each takes the bolt's base 20 (1000 to 980), and
            // reaching the range end still produces no miss event.
            GameObject pocisk = Strzel(5, Vector3.right);
            Player.Frames(25);

            Assert.Equal(980, pierwszy.Zycie);
            Assert.Equal(980, drugi.Zycie);
            Assert.Equal(new[] { pierwszy.gameObject, drugi.gameObject }, trafienia);
            Assert.Empty(pudla);
            Assert.Single(zniszczenia);
            Assert.True(pocisk == null);
        }

        [Fact]
        public void PociskBezCeluLeciZasiegZeStatystykaDystansuIJestPudlem()
        {
            Zaladuj();
            // The asserted end point of about 3 is the bolt's range of 2 plus 1 from this stat's
            // first component.
            PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.DystansPociskMaly.Reset(new Vector3(1, -3, 6));

            GameObject pocisk = Strzel(2, Vector3.up);
            // After 7 frames (about 2.3 units) the bolt is still below the range and no miss has
            // been sent yet.
            Player.Frames(7);

            Assert.False(pocisk == null);
            Assert.Empty(pudla);
            Player.Frames(5);

            Assert.True(pocisk == null);
            Assert.Equal(new[] { pocisk }, pudla);
            Assert.Single(zniszczenia);
            // After 12 frames (about 4 units) the bolt is gone; the window 3 to 3.4 allows for up
            // to one frame's step (about 0.33) past the range before destruction.
            Assert.InRange(zniszczenia[0].y, 3f, 3.4f);
            Assert.Empty(trafienia);
        }
    }
}
