/*
 * Drives a Unity game through scripted input and frame steps to check items, map places, talents,
 * character skills, shops and loot rules against live game state. Each test loads a scene and
 * places items, monsters or places through the item generator or Resources prefabs. It then sends
 * input strings to Player.Execute, advances frames or seconds, and asserts on the shared
 * singletons read through Gracz and Staty and on the text dump from Gra.Ekran. Frames are stepped
 * between setup and checks because Start, trigger handlers and Object.Destroy only take effect on
 * later frames. Several tests change global singletons such as LootMenager, GameSettings and stat
 * buffs directly and then read the results from them.
 */
using System.Collections.Generic;
using System.Linq;
using Enemies;
using Itemy;
using Specjalne;
using LevelGui;
using UnityEngine;
using Xunit;

namespace Testy
{
    /// <summary>
    /// xUnit never runs tests of the same collection in parallel. These tests need that, because
    /// they all drive one scene and share the singletons behind Gracz and Staty.
    /// </summary>
    [Collection("Gra")]
    public class PrzedmiotyTests
    {
        /// <summary>
        /// Reads the singleton on every access instead of caching it, so after a scene reload every
        /// helper sees the new player.
        /// </summary>
        static PlayerControler Gracz { get { return PlayerControler.Instance; } }
        /// <summary>
        /// The tests read and overwrite life, energy, gold, key and crystal counts here directly. A
        /// value written here stays for the rest of the test unless it is set back.
        /// </summary>
        static CurrentPlayerStats Staty { get { return PlayerProfile.Instance.StatystykiGracza; } }

        /// <summary>Poziom 1 z ziarnem 1, po rozjasnieniu ekranu.</summary>
        static void Poziom()
        {
            Gra.Zaladuj("ScenaTestowa");
            // This must run after loading, because it acts on the scene that was just loaded.
            GameSettings.DisablePause(); // okno innego testu moglo zostawic pauze
            Player.Frames(30);
        }

        static GameItem Item(string klucz)
        {
            // Every test builds real items from keys through this lookup. Only the weighted-draw
            // test creates GameItem objects itself, through Wazony.
            return ItemsGenerator.Instance.PobierzItemOKluczu(klucz);
        }

        /// <summary>Item lezacy w punkcie (bez odrzutu), jak wypada z ItemsGenerator.</summary>
        static ItemLezacy Upusc(string klucz, Vector3 pozycja)
        {
            // The generator returns false when it placed nothing. The assertion then stops the
            // test before Last() could return some other item already lying in the scene.
            Assert.True(ItemsGenerator.Instance.LoasujItemWypadajacy(Item(klucz), pozycja, false));
            // The last object FindObjectsOfType returns is taken as the fresh drop. Callers that
            // drop several items in a row, such as the currency and clothing steps, ignore this
            // return value.
            return Object.FindObjectsOfType<ItemLezacy>().Last();
        }

        static Vector3 Obok(float x)
        {
            // Offsets only along x, in world units. A positive value is to the right, which is the
            // direction key D walks the player.
            return Gracz.transform.position + new Vector3(x, 0, 0);
        }

        /// <summary>Gracz odchodzi w lewo i wraca (trigger itemu pod nim wchodzi od nowa).</summary>
        static void OdejdzIWroc()
        {
            // Walks left for 30 frames and then right for 30, so the player leaves and re-enters
            // the trigger. The life, energy and shrine steps use this to retry a pickup that
            // standing still does not repeat.
            Player.Execute("key A 30");
            Player.Execute("key D 30");
            // Five more frames let the pickup and the destruction of the lying object finish
            // before the caller asserts.
            Player.Frames(5);
        }

        // ---------------------------------------------------------------- zadania

        [Fact]
        public void PrzejscieNadItememZakladaGoAlboZamieniaZycieIEnergiaPelneOdmawiajaWalutyDodajaZNapisem()
        {
            Poziom();
            // buty do wolnego slotu: gracz po nie idzie
            ItemLezacy buty = Upusc("Buty_Wedrowca_1_n", Obok(1.5f));
            // Thirty frames of walking right cover the 1.5 units to the boots, so the boots are
            // picked up by walking onto them.
            Player.Execute("key D 30");
            // Unity's overloaded == reports a destroyed object as null. Assert.Null compares only
            // the real reference and would miss it, so the tests write this check as Assert.True(x
            // == null).
            Assert.True(buty == null);
            Assert.Equal("Buty_Wedrowca_1_n", Gracz.AktywneItemy.Buty.Item.Klucz);
            Assert.Contains("ui Image Buty sprite=Buty_Wedrowca_1_n", Gra.Ekran());

            // drugie buty: zamiana, stare leza na ziemi
            ItemLezacy drugie = Upusc("Buty_Biegacza_1_n", Gracz.transform.position);
            // The item lies under the player, so no walking is needed. Two frames give the trigger
            // and the swap time to run.
            Player.Frames(2);
            Assert.Equal("Buty_Biegacza_1_n", Gracz.AktywneItemy.Buty.Item.Klucz);
            // The same lying object survives and now holds the old boots, with its key and its
            // sprite both switched. The swap reuses the object instead of destroying it.
            Assert.Equal("Buty_Wedrowca_1_n", drugie.Item.Klucz);
            Assert.Equal("Buty_Wedrowca_1_n", drugie.GetComponent<SpriteRenderer>().sprite.name);
            // Removed by hand so the old boots do not keep lying at the player's feet while the
            // next items are dropped there.
            Object.Destroy(drugie.gameObject);

            // zycie przy pelnym zyciu zostaje, przy niepelnym leczy
            ItemLezacy zycie = Upusc("Zycie_1_n", Gracz.transform.position);
            Player.Frames(2);
            // At full life the life item is not taken, which is why this == null check is false.
            Assert.False(zycie == null);
            // Worked: life is lowered to 50 and the trigger is re-entered. The item adds 25,
            // giving the 75 checked below, and it is destroyed when used.
            Staty.IloscZycia = 50;
            OdejdzIWroc();
            Assert.True(zycie == null);
            Assert.Equal(75, Staty.IloscZycia);
            Assert.Contains("text \"Życie +25\"", Gra.Ekran());

            // energia tak samo
            ItemLezacy energia = Upusc("Energia_1_n", Gracz.transform.position);
            Player.Frames(2);
            Assert.False(energia == null);
            // Energy starts at 100. The check accepts 150 to 160 rather than an exact sum, so any
            // gain of 50 to 60 passes.
            Staty.IloscEnergi = 100;
            OdejdzIWroc();
            Assert.True(energia == null);
            Assert.InRange(Staty.IloscEnergi, 150, 160);

            // zloto, klucz, krysztal: dodaja swoje wartosci z napisem
            int zloto = Staty.IloscZlota, klucze = Staty.IloscKluczy, krysztaly = Staty.IloscWalutyBosa;
            Upusc("Zloto_1_n", Gracz.transform.position);
            Upusc("Klucz_1_n", Gracz.transform.position);
            Upusc("Boss_Waluta_1_n", Gracz.transform.position);
            // All three currencies drop at the player's feet. Two frames are enough for every one
            // to be taken, and the last assertion confirms that nothing is left lying.
            Player.Frames(2);
            Assert.Equal(zloto + 5, Staty.IloscZlota);
            Assert.Equal(klucze + 1, Staty.IloscKluczy);
            Assert.Equal(krysztaly + 1, Staty.IloscWalutyBosa);
            string ekran = Gra.Ekran();
            Assert.Contains("text \"Złoto +5\"", ekran);
            Assert.Contains("text \"Klucz +1\"", ekran);
            Assert.Contains("text \"Kryształ +1\"", ekran);
            Assert.Empty(Object.FindObjectsOfType<ItemLezacy>());
        }

        [Fact]
        public void ZalozoneUbraniaZmieniajaStatystykiWOknieStatystykAZdjeteJeOddaja()
        {
            Poziom();
            // Four wearable items for four separate slots, all dropped at the player's feet and
            // taken in the same two frames.
            foreach (string klucz in new[] { "Buty_Wedrowca_1_n", "Zbroja_Skorzana_1_n", "Peleryna_Cienia_1_n", "Kaptur_Maga_1_n" })
            {
                Upusc(klucz, Gracz.transform.position);
            }
            Player.Frames(2);
            // Worked: base speed 4 plus 0.5 from the wanderer's boots gives 4.5. The tooltip test
            // below reads the same +0.5.
            Assert.Equal(4.5f, Gracz.MojeStatystyki.Szybkosc.FixedWartosc);
            // Clicking the button label toggles the stats window. Each check clicks it again
            // afterwards to close the window.
            Player.Execute("click \"Statystyki [R]\"");
            Player.Frames(1);
            string ekran = Gra.Ekran();
            // One Text component holds all five values, separated by newlines, in the order given
            // by the trailing comment. The comparison needs that exact order.
            Assert.Contains("ui Text \"100\n250\n4.5\n10\n0\"", ekran);   // zycie, energia, szybkosc, regeneracja, kradziez
            Assert.Contains("ui Text \"10%\n3\n0%\n0%\"", ekran);         // unik, pancerz, redukcje

            // zamiana butow (okno zamkniete, gra idzie): statystyka starych zdjeta, nowych polozona
            Player.Execute("click \"Statystyki [R]\"");
            Upusc("Buty_Biegacza_1_n", Gracz.transform.position);
            Player.Frames(2);
            Player.Execute("click \"Statystyki [R]\"");
            Player.Frames(1);
            // Worked: the runner's boots replace the wanderer's and speed goes from 4.5 to 5. So
            // the old +0.5 was taken off and +1 put on: 4 + 1 = 5. The other four values in the
            // text stay as before.
            Assert.Contains("ui Text \"100\n250\n5\n10\n0\"", Gra.Ekran());
            Player.Execute("click \"Statystyki [R]\"");
        }

        /// <summary>Potwor z prefabu potworow, postawiony w punkcie (po klatce jest zainicjalizowany).</summary>
        static Monster Potwor(Vector3 pozycja)
        {
            // Loads the monster prefab from the resource path held by Start.PotworyPoziomu.Szaman,
            // places it at the given point and returns its Monster component.
            Monster potwor = Object.Instantiate(Resources.Load<GameObject>(global::Start.PotworyPoziomu.Szaman), pozycja, Quaternion.identity).GetComponent<Monster>();
            // One frame lets the monster initialize before callers read its statistics or damage
            // it.
            Player.Frames(1);
            return potwor;
        }

        /// <summary>Ksiega do slotu (zamiana z poprzednia), gotowa do uzycia, i klawisz E.</summary>
        static void UzyjKsiegi(string klucz)
        {
            Upusc(klucz, Gracz.transform.position);
            Player.Frames(2);
            // The book must end up in the cooldown slot. A book already there is swapped out onto
            // the ground.
            Assert.Equal(klucz, Gracz.AktywneItemy.ItemUzywalnyCD.Item.Klucz);
            // Clears the player's book cooldown, so books used one after another in the same test
            // each work at once.
            Gracz.ResetKsiegi();
            Player.Execute("key E");
        }

        [Fact]
        public void MiksturaDzialaZBufemIZnikaZeSlotuAKazdaKsiegaRobiSwojeZOdnowieniem()
        {
            // Uses the level set up by the monster test class. Other attackers would disturb the
            // life and damage numbers checked below.
            PotworyTests.PoziomBezPotworow();   // ogary z sasiednich pokoi dobiegaja do gracza
            Upusc("Mikstura_Odpornosci_1_n", Gracz.transform.position);
            Player.Frames(2);
            Assert.Contains("ui Image Mikstura sprite=Mikstura_Odpornosci_1_n", Gra.Ekran());
            // Q uses the one-shot item. Its slot then empties, and the potion's icon moves to buff
            // slot b_0.
            Player.Execute("key Q");
            Player.Frames(1);
            Assert.Null(Gracz.AktywneItemy.ItemUzywalnyRaz.Item);
            Assert.Equal(1f, Gracz.MojeStatystyki.Immune.FixedWartosc);
            string ekran = Gra.Ekran();
            Assert.Contains("ui Image b_0 sprite=Mikstura_Odpornosci_1_n", ekran);
            Assert.DoesNotContain("ui Image Mikstura sprite", ekran);
            // Thirty direct damage from a monster while immune leaves life at 100.
            Gracz.OnApplyDamage(new Event_ApplyDmg(30, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Potwor));
            Assert.Equal(100, Staty.IloscZycia);
            // Eight and a half seconds is past the potion buff, so both the immunity value and its
            // icon are gone afterwards.
            Player.Execute("seconds 8.5");
            Assert.Equal(0f, Gracz.MojeStatystyki.Immune.FixedWartosc);
            Assert.DoesNotContain("ui Image b_0", Gra.Ekran());

            // lalka voodoo: polowa zycia potwora w zasiegu; odnowienie 10 s
            Monster potwor = Potwor(Obok(2));
            MonsterStatisticController statystyki = potwor.GetComponent<MonsterStatisticController>();
            float zycie = statystyki.Statystyki.WartoscZycia;
            UzyjKsiegi("Ksiega_Voodoo_1_n");
            Player.Frames(1);
            // Read one frame after use. The 45 to 55 % band around half allows for rounding.
            float polowa = statystyki.Statystyki.WartoscZycia;
            Assert.InRange(polowa, zycie * 0.45f, zycie * 0.55f);
            // Sixty frames is well under the 10-second cooldown. The second E press must leave the
            // monster's life unchanged, and the book must stay in its slot.
            Player.Frames(60);
            Player.Execute("key E");
            Player.Frames(1);
            Assert.Equal(polowa, statystyki.Statystyki.WartoscZycia);
            Assert.Contains("ui Image Ksiega sprite=Ksiega_Voodoo_1_n", Gra.Ekran());

            // klatwa: potwor w zasiegu zwalnia o polowe na 5 s
            float predkosc = statystyki.Statystyki.Predkosc.FixedWartosc;
            UzyjKsiegi("Ksiega_Klatwy_1_n");
            // Twenty frames let the curse reach the monster and attach a debuff child object,
            // which the next assertion looks for.
            Player.Frames(20);
            Assert.NotNull(potwor.GetComponentInChildren<EnemyDebuffStatystyka>());
            Assert.True(statystyki.Statystyki.Predkosc.FixedWartosc < predkosc);
            // The monster is removed, so the area books below have no target. They still spawn
            // their own objects, and those are what is counted.
            Object.Destroy(potwor.gameObject);
            Player.Frames(1);

            // pierscien pociskow, bomby, armagedon (wybuchy po kolei), tarcza (pancerz z bufem na 10 s)
            UzyjKsiegi("Ksiega_Pierscienia_1_n");
            Player.Frames(1);
            // One frame after use, the ring book has created exactly 12 player bolts.
            Assert.Equal(12, Object.FindObjectsOfType<PlayerBoolt>().Length);
            // Sixty frames separate each book's effects from the next count.
            Player.Frames(60);
            UzyjKsiegi("Ksiega_Bomb_1_n");
            Player.Frames(1);
            // The bomb book places four AoE objects in the same frame.
            Assert.Equal(4, Object.FindObjectsOfType<PlayerAoe>().Length);
            Player.Frames(60);
            UzyjKsiegi("Ksiega_Armagedonu_1_n");
            // The armageddon explosions come one after another. The loop therefore keeps the
            // largest count seen in any of 120 frames instead of a single reading.
            int wybuchy = 0;
            for (int i = 0; i < 120; i++)
            {
                Player.Frames(1);
                wybuchy = System.Math.Max(wybuchy, Object.FindObjectsOfType<PlayerAoe>().Length);
            }
            // The peak must lie between 2 and 6. After 120 frames the KsiegaArmagedon object must
            // also be gone.
            Assert.InRange(wybuchy, 2, 6);
            Assert.Null(Object.FindObjectOfType<KsiegaArmagedon>());
            UzyjKsiegi("Ksiega_Tarczy_1_n");
            Player.Frames(1);
            // Worked: armor goes from 0 to 10 while the shield buff shows in slot b_0. After 10.5
            // s both are back to 0.
            Assert.Equal(10f, Gracz.MojeStatystyki.Pancerz.FixedWartosc);
            Assert.Contains("ui Image b_0 sprite=Ksiega_Tarczy_1_n", Gra.Ekran());
            Player.Execute("seconds 10.5");
            Assert.Equal(0f, Gracz.MojeStatystyki.Pancerz.FixedWartosc);
            Assert.DoesNotContain("ui Image b_0", Gra.Ekran());
        }

        static ItemLezacy[] Lezace()
        {
            // FindObjectsOfType returns only active objects, so this lists the items lying in the
            // scene right now.
            return Object.FindObjectsOfType<ItemLezacy>();
        }

        static void Sprzataj()
        {
            foreach (ItemLezacy item in Lezace())
            {
                // Object.Destroy is deferred to the end of the frame. The one frame after the loop
                // is what makes Lezace() empty for the caller's next check.
                Object.Destroy(item.gameObject);
            }
            Player.Frames(1);
        }

        /// <summary>Niszczona skrzynka z bazy elementow postawiona w punkcie i rozbita jednym mocnym ciosem.</summary>
        static void RozbijSkrzynke(Vector3 pozycja)
        {
            // The crate prefab is loaded from Resources. One frame lets it initialize before the
            // hit.
            GameObject skrzynka = Object.Instantiate(Resources.Load<GameObject>("Miejsca/SkrzynkaNiszczona"), pozycja, Quaternion.identity);
            Player.Frames(1);
            // SendMessage calls OnApplyDamage on any component of the crate that has it. A hit of
            // 100 is expected to break the crate in one blow.
            skrzynka.SendMessage("OnApplyDamage", new Event_ApplyDmg(100, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Gracz));
            Player.Frames(2);
            // Two frames later the crate must be destroyed. The check uses Unity's == null for
            // destroyed objects.
            Assert.True(skrzynka == null);
        }

        /// <summary>Klikniecie w srodek kontrolki o nazwie (pod oknem GUI poziomu).</summary>
        static void Kliknij(string sciezka)
        {
            // The path is looked up under the level GUI's own transform, not from the scene root.
            Transform t = Object.FindObjectOfType<LevelNewGUIControler>().transform.Find(sciezka);
            Rect r = ((RectTransform)t).ScreenRect();
            // Clicks the centre of the element's screen rectangle, truncated to whole pixels for
            // the command string.
            Player.Execute("click " + (int)r.center.x + " " + (int)r.center.y);
        }

        [Fact]
        public void ZabicieDajeXpNowyPoziomDajePunktyKtoreOknoTalentowWydajeResetujeIOduczaZaZlotoAPrzyciskSwieciGdySa()
        {
            Poziom();
            TalentsMenager talenty = TalentsMenager.Instance;
            // Starts from a clean talent state, so the level, points and XP asserted below count
            // only what this test gives.
            talenty.Reset();
            Player.Frames(1);
            Assert.DoesNotContain("PoswiataTalentow", Gra.Ekran());

            // zabity potwor: 16 XP na pasku
            Potwor(Obok(2.5f)).OnApplyDamage(new Event_ApplyDmg(1000, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Gracz));
            Player.Frames(2);
            Assert.Equal(16, talenty.XP);
            Assert.Contains("ui Slider 16 (20, 44", Gra.Ekran());

            // nowy poziom: punkt talentu i statystyki, napis, swiecacy przycisk talentow
            talenty.XP = talenty.ExpNaPoziom - 10;
            Potwor(Obok(2.5f)).OnApplyDamage(new Event_ApplyDmg(1000, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Gracz));
            // Thirty frames let the level-up text and the talents button glow appear.
            Player.Frames(30);
            Assert.Equal((1, 1, 1, 6), (talenty.Poziom, talenty.PunktyTalentow, talenty.PunktyStatystyk, talenty.XP));
            string ekran = Gra.Ekran();
            Assert.Contains("ui Text \"Nowy poziom!\"", ekran);
            Assert.Contains("ui Image PoswiataTalentow", ekran);

            // okno talentow: punkt statystyki w zycie, reset za 10 zlota
            Staty.IloscZlota = 45;
            Player.Execute("click \"Talenty [T]\"");
            Player.Frames(1);
            Assert.Contains("ui Text \"Poziom 1\"", Gra.Ekran());
            // Worked: the only stat point goes into life, 100 to 110. Once no stat points remain,
            // the plus buttons are gone on the next frame.
            Kliknij("OknoTalentow/Plus_stat_zycie");
            Assert.Equal(110f, Gracz.MojeStatystyki.Zycie.FixedWartosc);
            Assert.Equal(0, talenty.PunktyStatystyk);
            Player.Frames(1);
            Assert.DoesNotContain("Plus_stat", Gra.Ekran());
            // The reset undoes the +10 life and returns the stat point, for 10 of the 45 gold.
            Player.Execute("click \"Resetuj\"");
            Assert.Equal(100f, Gracz.MojeStatystyki.Zycie.FixedWartosc);
            Assert.Equal((1, 35), (talenty.PunktyStatystyk, Staty.IloscZlota));

            // talent za 3 punkty, oduczenie oddaje punkty za 20 zlota
            talenty.DodajPoziom(2);
            Player.Execute("click \"Berserker\"");
            Player.Execute("click \"Naucz\"");
            Assert.True(talenty.PobierzTalentOpis("talent_berserker").IsEarned);
            Assert.Equal(0, talenty.PunktyTalentow);
            // Learning attaches the talent's component under the player, where Na<T> finds it in
            // other tests.
            Assert.NotNull(Gracz.GetComponentInChildren<ItemTalentBerserker>());
            Player.Frames(1);
            // Unlearning gives back all 3 points and costs 20 gold: 35 − 20 = 15.
            Player.Execute("click \"Oducz\"");
            Assert.False(talenty.PobierzTalentOpis("talent_berserker").IsEarned);
            Assert.Equal((3, 15), (talenty.PunktyTalentow, Staty.IloscZlota));

            // bez punktow przycisk nie swieci
            talenty.PunktyTalentow = 0;
            talenty.PunktyStatystyk = 0;
            // The talents window is still open from earlier, so this click closes it. Two frames
            // later the glow is absent because both point counts are 0.
            Player.Execute("click \"Talenty [T]\"");
            Player.Frames(2);
            Assert.DoesNotContain("PoswiataTalentow", Gra.Ekran());
        }

        /// <summary>Debuf na graczu jak go klada ataki potworow (PlayerDebuffPuter): obiekty debufow jako dzieci gracza.</summary>
        static void NalozDebufy(params GameObject[] debufy)
        {
            // A throwaway object carries the putter and is destroyed right after the call. The
            // debuffs it placed must therefore live on the player, not on this object.
            PlayerDebuffPuter puter = new GameObject("Atak").AddComponent<PlayerDebuffPuter>();
            puter.Debufy = debufy.ToList();
            puter.DebuffOnPlayer();
            Object.Destroy(puter.gameObject);
            // One frame lets the new debuff objects start and change stats before the caller
            // asserts.
            Player.Frames(1);
        }

        [Fact]
        public void ZDebufowNaJednejStatystyceDzialaNajsilniejszyAKazdyKonczySieZeSwoimZrodlem()
        {
            Poziom();
            // Engine.BuildAsset makes the custom debuff object from this lambda. Its particle
            // duration of 1 second sets the time the 1.2-second check below waits for.
            GameObject silny = Engine.BuildAsset(() =>
            {
                GameObject d = new GameObject("SilneSpowolnienie", typeof(ParticleSystem), typeof(DestroyAfterParticlesEnd));
                d.GetComponent<ParticleSystem>().duration = 1;
                d.AddComponent<PlayerDebuffStatystyka>().Debufy = new List<TypDebufu>
                {
                    new TypDebufu { Statystyka = global::Start.PrzedmiotyPoziomu.Stat(EStatystykaGraczaTyp.Szybkosc, -1.5f) },
                };
                return d;
            });
            // spowolnienie z gry: -1 na 3 s, oslabienie: -2 zasiegu na 4 s
            NalozDebufy(Resources.Load<GameObject>("Potwory/Debufy/Spowolnienie"), Resources.Load<GameObject>("Potwory/Debufy/Oslabienie"));
            // Worked: base speed 4 with the -1 slowdown gives 3, and the weakening sets small-bolt
            // range to -2.
            Assert.Equal(3f, Gracz.MojeStatystyki.Szybkosc.FixedWartosc);
            Assert.Equal(-2f, Gracz.MojeStatystyki.DystansPociskMaly.FixedWartosc);
            NalozDebufy(silny);
            // Worked: with -1 and -1.5 both active, speed is 4 − 1.5 = 2.5. Adding them would give
            // 4 − 2.5 = 1.5.
            Assert.Equal(2.5f, Gracz.MojeStatystyki.Szybkosc.FixedWartosc);   // tylko najsilniejszy, nie suma
            Player.Execute("seconds 1.2");
            // After 1.2 s the strong debuff's object is gone, so the -1 slowdown applies again.
            Assert.Equal(3f, Gracz.MojeStatystyki.Szybkosc.FixedWartosc);     // silny skonczyl sie ze swoim obiektem
            Player.Execute("seconds 2");
            // At 3.2 s in total, the 3-second slowdown has ended and speed is back at base 4. The
            // 4-second weakening still holds range at -2.
            Assert.Equal(4f, Gracz.MojeStatystyki.Szybkosc.FixedWartosc);
            Assert.Equal(-2f, Gracz.MojeStatystyki.DystansPociskMaly.FixedWartosc);
            // At 4.2 s the weakening has ended as well, and range is back at 0.
            Player.Execute("seconds 1");
            Assert.Equal(0f, Gracz.MojeStatystyki.DystansPociskMaly.FixedWartosc);
        }

        static GameObject Postaw(string miejsce, Vector3 pozycja)
        {
            // Loads a place prefab by resource path and places it. One frame lets it set itself up
            // before the caller reads its sprite.
            GameObject obiekt = Object.Instantiate(Resources.Load<GameObject>(miejsce), pozycja, Quaternion.identity);
            Player.Frames(1);
            return obiekt;
        }

        static void Odejdz()
        {
            // Forty frames walking left take the player out of a place's trigger. The chest step
            // then walks back with key D 40.
            Player.Execute("key A 40");
            Player.Frames(2);
        }

        /// <summary>Klucze itemow na graczu: sloty, plecak i pety.</summary>
        static List<string> Zalozone()
        {
            ActivePlayerItems a = Gracz.AktywneItemy;
            // Lists the eight equipment slots, then the backpack and pet slots. Empty slots, where
            // Item is null, are filtered out before the keys are read.
            return new[] { a.CzarMaly, a.CzarDuzy, a.ItemUzywalnyRaz, a.ItemUzywalnyCD, a.Buty, a.Zbroja, a.Glowa, a.Peleryna }
                .Concat(a.Plecak).Concat(a.Pety).Where(s => s.Item != null).Select(s => s.Item.Klucz).ToList();
        }

        [Fact]
        public void SkrzyniaNaKluczPiedestalKapliczkaOgniskoIKopalniaZlotaDzialajaIGeneratorMaJeWBazie()
        {
            PotworyTests.PoziomBezPotworow();   // ogary z sasiednich pokoi dobiegaja do gracza
            // Flattens every element of every container in the element database into one list, so
            // each key and type can be searched at once.
            List<MapElement> elementy = ElementsDataBase.Instance.Kontenery.Values.SelectMany(k => k.Elementy).ToList();
            foreach (string klucz in new[] { "skrzynia", "piedestal", "kapliczka", "ognisko", "kopalnia_zlota", "kupiec", "hazardzista", "kantor", "sklep_domowy", "skrzynka_niszczona" })
            {
                Assert.Contains(elementy, e => e.KLucz == klucz);
            }
            Assert.Contains(elementy, e => e.Typ == EElementType.SkrzynkaOtwierana);
            Assert.Contains(elementy, e => e.Typ == EElementType.PiedestalNaItem);
            Assert.Contains(elementy, e => e.Typ == EElementType.Kapliczka);
            // Exactly four shop elements must carry the sklepikarze tag: the merchant, gambler,
            // exchange and home shop keys checked above.
            Assert.Equal(4, elementy.Count(e => e.Typ == EElementType.Sklep && e.Tagi == "sklepikarze"));
            Assert.Contains(elementy, e => e.Tagi == "kopalniezlota");
            int wypadle = 0;
            // Counts every item spawn event from here to the end of the test. It is set back to 0
            // before the chest step.
            GameEvents.AddListener<GameItem, Vector3>("Event_OnItemSpawn", (i, p) => wypadle++);

            // ognisko leczy co 5 s, poki gracz przy nim stoi
            GameObject ognisko = Postaw("Miejsca/Ognisko", Gracz.transform.position);
            // Worked: life is set to 50 with the fire under the player. After 5.1 s one heal of 10
            // gives 60 and the heal text.
            Staty.IloscZycia = 50;
            Player.Execute("seconds 5.1");
            Assert.Equal(60, Staty.IloscZycia);
            Assert.Contains("text \"Życie +10\"", Gra.Ekran());
            // Thirty-five frames left take the player away from the fire. Six more seconds bring
            // no heal, so the fire heals only while the player is near.
            Player.Execute("key A 35");
            Player.Execute("seconds 6");
            Assert.Equal(60, Staty.IloscZycia);
            Object.Destroy(ognisko);
            // The player walks back, so the next places are placed where the fire stood.
            Player.Execute("key D 35");

            // kopalnia zlota: po wybudowaniu kazde zloto daje o 1 wiecej
            GameObject kopalnia = Postaw("Miejsca/KopalniaZlota", Gracz.transform.position);
            // Two frames let the mine switch to its built sprite.
            Player.Frames(2);
            Assert.Equal("KopalniaZlota_Wybudowana", kopalnia.GetComponent<SpriteRenderer>().sprite.name);
            int zloto = Staty.IloscZlota;
            Upusc("Zloto_1_n", Gracz.transform.position);
            Player.Frames(2);
            // Worked: a gold pickup that gives 5 elsewhere gives 6 while the built mine exists,
            // and the text shows +6.
            Assert.Equal(zloto + 6, Staty.IloscZlota);
            Assert.Contains("text \"Złoto +6\"", Gra.Ekran());
            Object.Destroy(kopalnia);

            // skrzynia bez klucza zamknieta; z kluczem otwiera sie, zabiera klucz i sypie loot
            Sprzataj();
            wypadle = 0;
            Staty.IloscKluczy = 0;
            GameObject skrzynia = Postaw("Miejsca/Skrzynia", Gracz.transform.position);
            // With no key, 30 frames at the chest spawn nothing.
            Player.Frames(30);
            Assert.Equal(0, wypadle);
            Staty.IloscKluczy = 1;
            // The player is already standing there when the key is given, so nothing happens.
            // Walking out and back in re-enters the trigger, this time with the key.
            Odejdz();
            Player.Execute("key D 40");
            Player.Frames(60);
            Assert.Equal(0, Staty.IloscKluczy);
            Assert.Equal("Skrzynia_Otwarta", skrzynia.GetComponent<SpriteRenderer>().sprite.name);
            // Worked: the one key is spent, the sprite switches to open, and three spawn events
            // follow.
            Assert.Equal(3, wypadle);
            Object.Destroy(skrzynia);
            Sprzataj();

            // piedestal: daje swoj item; drugi (z butami) zamienia je z zalozonymi
            GameObject piedestal = Postaw("Miejsca/Piedestal", Obok(1.5f));
            // The pedestal's sprite name is the key of its item, so Zalozone must contain it after
            // the player steps on.
            string dany = piedestal.GetComponent<SpriteRenderer>().sprite.name;
            Player.Execute("key D 30");
            Assert.Contains(dany, Zalozone());
            // The wanderer's boots are put on, so the second pedestal has boots to swap with.
            Upusc("Buty_Wedrowca_1_n", Gracz.transform.position);
            Player.Frames(2);
            Object.Destroy(piedestal);
            // Instantiated without Postaw, so Grupa is set to boots before any frame runs on the
            // new pedestal.
            GameObject drugi = Object.Instantiate(Resources.Load<GameObject>("Miejsca/Piedestal"), Obok(-1.5f), Quaternion.identity);
            drugi.GetComponent<Elementy.PiedestalItemu>().Grupa = EItemyLosowane.Buty;
            Player.Frames(1);
            string naPiedestale = drugi.GetComponent<SpriteRenderer>().sprite.name;
            Player.Execute("key A 30");
            // Worked: walking left onto it puts the pedestal's boots on, and the pedestal then
            // shows the wanderer's boots.
            Assert.Equal(naPiedestale, Gracz.AktywneItemy.Buty.Item.Klucz);
            Assert.Equal("Buty_Wedrowca_1_n", drugi.GetComponent<SpriteRenderer>().sprite.name);
            Object.Destroy(drugi);

            // kapliczka: buf raz, z napisem i ikona
            GameObject kapliczka = Postaw("Miejsca/Kapliczka", Gracz.transform.position);
            Player.Frames(2);
            // Worked: small-bolt damage is 20, so the shrine's buff adds 5 to reach 25. Its icon
            // goes to b_0 and the shrine turns to its taken sprite.
            Assert.Equal(25f, Gracz.MojeStatystyki.ObrazeniaPociskMaly.FixedWartosc);
            string ekran = Gra.Ekran();
            Assert.Contains("ui Image b_0 sprite=Kapliczka_Sily_1_n", ekran);
            Assert.Contains("text \"Błogosławieństwo!\"", ekran);
            Assert.Equal("Kapliczka_Wzieta", kapliczka.GetComponent<SpriteRenderer>().sprite.name);
            // Re-entering the taken shrine leaves damage at 25, so the buff is not applied a
            // second time.
            OdejdzIWroc();
            Assert.Equal(25f, Gracz.MojeStatystyki.ObrazeniaPociskMaly.FixedWartosc);
            Object.Destroy(kapliczka);

        }

        /// <summary>Miejsce 2,5 w prawo od gracza; gracz podchodzi (w zasiegu triggera).</summary>
        static GameObject Podejdz(string miejsce)
        {
            // The place appears 2.5 units right. Twenty frames walking right put the player within
            // its trigger, and Wroc walks the same 20 frames back.
            GameObject obiekt = Postaw(miejsce, Obok(2.5f));
            Player.Execute("key D 20");
            Player.Frames(1);
            return obiekt;
        }

        /// <summary>Gracz wraca tam, skad podszedl (poza zasieg), miejsce znika.</summary>
        static void Wroc(GameObject miejsce)
        {
            Player.Execute("key A 20");
            Player.Frames(1);
            // The player has already left before the place is destroyed. The tests then check that
            // its window is inactive.
            Object.Destroy(miejsce);
        }

        [Fact]
        public void KupiecSprzedajeZaZlotoZeZnizkaHazardzistaGraKantorWymieniaASklepDomowyOdblokowujeZaKrysztaly()
        {
            Poziom();
            LevelNewGUIControler gui = LevelNewGUIControler.Instance;

            // kupiec: sklep otwiera sie przy nim; klucz za 3 zlota (-20 % z amuletu kupca: 2), kupiony wypada przy kupcu
            Upusc("Amulet_Kupca_1_n", Gracz.transform.position);
            // With 0 gold the shop shows the key but no Kup button.
            Staty.IloscZlota = 0;
            GameObject kupiec = Podejdz("Miejsca/Kupiec");
            Assert.True(gui.SklepNpc.gameObject.activeSelf);
            string ekran = Gra.Ekran();
            Assert.Contains("ui Text \"Kupiec\"", ekran);
            Assert.Contains("ui Image Ikona sprite=Klucz_1_n", ekran);
            Assert.DoesNotContain("ui Button \"Kup\"", ekran);
            Staty.IloscZlota = 10;
            Player.Frames(1);
            // Worked: a key price of 3 with 20 % off shows 2. The price-rule test below finds the
            // same 3 → 2.
            Assert.Contains("ui Text \"2\"", Gra.Ekran());
            Vector3 punkt = Vector3.zero;
            // Records where the bought item spawns. The check allows 0.5 to 1.5 units from the
            // merchant.
            GameEvents.AddListener<GameItem, Vector3>("Event_OnItemSpawn", (i, p) => punkt = p);
            Player.Execute("click \"Kup\"");
            Player.Frames(1);
            // Worked: 10 − 2 = 8 gold, and the bought key's icon leaves the shop.
            Assert.Equal(8, Staty.IloscZlota);
            Assert.InRange(Vector3.Distance(punkt, kupiec.transform.position), 0.5f, 1.5f);
            Assert.DoesNotContain("ui Image Ikona sprite=Klucz_1_n", Gra.Ekran());
            Wroc(kupiec);
            Assert.False(gui.SklepNpc.gameObject.activeSelf);

            // hazardzista: gra za 15 zlota
            GameObject hazardzista = Podejdz("Miejsca/Hazardzista");
            ekran = Gra.Ekran();
            Assert.Contains("ui Text \"Hazard\"", ekran);
            Assert.Contains("ui Text \"15\"", ekran);
            Assert.DoesNotContain("ui Button \"Graj\"", ekran);
            // Worked: 20 gold covers the 15 stake, so one play leaves 5. Either of the two result
            // texts is accepted.
            Staty.IloscZlota = 20;
            Player.Frames(1);
            Player.Execute("click \"Graj\"");
            Player.Frames(1);
            Assert.Equal(5, Staty.IloscZlota);
            ekran = Gra.Ekran();
            Assert.True(ekran.Contains("ui Text \"Wygrałeś przedmiot!\"") || ekran.Contains("ui Text \"Tym razem nic...\""));
            Wroc(hazardzista);
            Assert.False(gui.OknoHazardu.gameObject.activeSelf);

            // kantor: 40 zlota za krysztal, krysztal za 5 zlota
            GameObject kantor = Podejdz("Miejsca/Kantor");
            // Worked: 45 gold pays 40 for a crystal, leaving 5. One frame later the
            // gold-to-crystal button is hidden, since 5 cannot pay another 40.
            Staty.IloscZlota = 45;
            int krysztaly = Staty.IloscWalutyBosa;
            Player.Frames(1);
            Kliknij("OknoWymianyWalut/ZlotoNaKrysztaly");
            Assert.Equal((5, krysztaly + 1), (Staty.IloscZlota, Staty.IloscWalutyBosa));
            Player.Frames(1);
            Assert.False(gui.OknoWymianyWalut.GoldKrysztaly.gameObject.activeSelf);
            // One crystal goes back for 5 gold, giving 10 gold and the starting crystal count
            // again.
            Kliknij("OknoWymianyWalut/KrysztalyNaZloto");
            Assert.Equal((10, krysztaly), (Staty.IloscZlota, Staty.IloscWalutyBosa));
            Wroc(kantor);

            // sklep domowy: odblokowanie za krysztaly (zaznaczona karta, przycisk kupna)
            Staty.IloscWalutyBosa = 12;
            GameObject sklep = Podejdz("Miejsca/SklepDomowy");
            ekran = Gra.Ekran();
            Assert.Contains("ui Text \"Pogromca Razenrotha\"", ekran);
            Assert.Contains("ui Text \"12\"", ekran);
            Assert.DoesNotContain("ui Button \"Kup\"", ekran);
            Kliknij("OknoSklepu/Karta_0/Tlo");
            Player.Frames(1);
            // Worked: buying card 0 unlocks its achievement globally and costs 5 crystals, 12 − 5
            // = 7.
            Kliknij("OknoSklepu/Karta_0/Kup");
            Assert.True(AchievementsSystem.Instance.GetAchievement("wid_przejdz_gre").NauczonyGlobalny);
            Assert.Equal(7, Staty.IloscWalutyBosa);
            Kliknij("OknoSklepu/Karta_3/Tlo");
            Player.Frames(1);
            // Card 3 costs 20 and only 7 are left, so its Kup button stays hidden even while the
            // card is selected.
            Assert.False(gui.OknoSklepu.transform.Find("Karta_3/Kup").gameObject.activeSelf);   // 20 krysztalow: za drogo
            Wroc(sklep);
            Assert.False(gui.OknoSklepu.gameObject.activeSelf);
        }

        static void Mysz(string sciezka)
        {
            // Moves the mouse to the centre of a GUI element, then waits one frame for the hover
            // tooltip to appear.
            Rect r = ((RectTransform)Object.FindObjectOfType<LevelNewGUIControler>().transform.Find(sciezka)).ScreenRect();
            Player.Execute("mouse " + (int)r.center.x + " " + (int)r.center.y);
            Player.Frames(1);
        }

        [Fact]
        public void PodniesionyItemPokazujeOknoAMyszNadSlotemGraczaISklepuPokazujeDymekItemu()
        {
            Poziom();
            Upusc("Buty_Wedrowca_1_n", Gracz.transform.position);
            Player.Frames(2);
            string ekran = Gra.Ekran();
            Assert.Contains("ui Text \"Zdobyty przedmiot\"", ekran);
            Assert.Contains("ui Text \"Buty wędrowca\"", ekran);
            Assert.Contains("ui Text \"Szybciej chodzisz.\"", ekran);
            // The pickup window is gone 2.5 s after pickup.
            Player.Execute("seconds 2.5");
            Assert.DoesNotContain("Zdobyty przedmiot", Gra.Ekran());

            // mysz nad butami w plecaku: dymek z nazwa, wlasciwosciami i opisem; zejscie chowa dymek
            Mysz("Plecak/Buty");
            ekran = Gra.Ekran();
            Assert.Contains("ui Image Ikona sprite=Buty_Wedrowca_1_n", ekran);
            Assert.Contains("ui Text \"Buty wędrowca\"", ekran);
            Assert.Contains("ui Text \"Właściwości przedmiotu\"", ekran);
            Assert.Contains("ui Text \"Szybkość:   +0.5\"", ekran);
            Assert.Contains("ui Text \"Szybciej chodzisz.\"", ekran);
            // Moving the mouse away from the slot hides the tooltip on the next frame.
            Player.Execute("mouse 640 360");
            Player.Frames(1);
            Assert.DoesNotContain("Buty wędrowca", Gra.Ekran());

            // mysz nad malym pociskiem na pasku speli
            Mysz("PasekSpeli/MalyPocisk");
            Assert.Contains("ui Text \"Iskra\"", Gra.Ekran());

            // mysz nad kluczem w sklepie kupca
            GameObject kupiec = Podejdz("Miejsca/Kupiec");
            // The key is in Slot_4 of the merchant's shop, as the two texts checked below show.
            Mysz("SklepNpc/Slot_4/Ikona");
            ekran = Gra.Ekran();
            Assert.Contains("ui Text \"Klucz\"", ekran);
            Assert.Contains("ui Text \"Otwiera skrzynię.\"", ekran);
            Wroc(kupiec);
        }

        // ---------------------------------------------------------------- dzialanie talentow, itemow pasywnych i skili postaci

        /// <summary>Obrazenia kazdego trafienia potwora (zdarzenie potwora) i ilosc stworzonych pociskow gracza.</summary>
        class Walka
        {
            /// <summary>
            /// Records every hit reported by the enemy damage event, in order. Tests read entry 0
            /// as the first bolt's hit.
            /// </summary>
            public readonly List<Event_ApplyDmg> Trafienia = new List<Event_ApplyDmg>();
            /// <summary>
            /// Counts player bolts created since the last Zeruj, extra bolts from talents and items
            /// included.
            /// </summary>
            public int Pociski;

            public Walka()
            {
                GameEvents.AddListener<GameObject, Event_ApplyDmg>("Event_OnEnemyTakeDamage", (g, d) => Trafienia.Add(d));
                GameEvents.AddListener<PlayerBoolt>("Event_OnBoltCreate", b => Pociski++);
                // Crit chance is pushed to -100, so the checked damage, such as 20 × 1.4 = 28, is
                // not changed by a random crit.
                Gracz.MojeStatystyki.SzansaNaKrytyczne.BufyAktywne = -100;   // bez krytykow
            }

            /// <summary>
            /// Clears both counters before a shot. The listeners stay registered, so they go on
            /// counting.
            /// </summary>
            public void Zeruj()
            {
                Trafienia.Clear();
                Pociski = 0;
            }
        }

        /// <summary>Gracz celuje mysza w potwora i strzela (0 maly, 1 duzy pocisk); pocisk leci i trafia.</summary>
        static void Strzel(Component cel, int przycisk = 0)
        {
            // Turns the target's world position into screen pixels for the mouse command.
            Vector3 p = Camera.main.WorldToScreenPoint(cel.transform.position);
            Player.Execute("mouse " + (int)p.x + " " + (int)p.y);
            // Forty frames to aim, then a press of the chosen button, then 30 frames for the bolt
            // to fly and hit.
            Player.Frames(40);
            Player.Execute("press " + przycisk + " 1");
            Player.Frames(30);
        }

        static void Cios(float obrazenia, GameObject napastnik = null)
        {
            // The hit comes from a monster. ZadajacyObrazenia is set when a caller passes an
            // attacker, which talents and items such as the counterattack or the mirror aim back
            // at.
            Event_ApplyDmg cios = new Event_ApplyDmg(obrazenia, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Potwor);
            cios.ZadajacyObrazenia = napastnik;
            Gracz.OnApplyDamage(cios);
            Player.Frames(1);
        }

        static T Na<T>() where T : Component
        {
            // Finds a component of type T on the player or its children, where learned talents,
            // worn items and skills put their scripts.
            return Gracz.GetComponentInChildren<T>();
        }

        static int Wybuchy()
        {
            // Counts the AoE objects active at the moment of the call. A count read later can miss
            // explosions that are already gone.
            return Object.FindObjectsOfType<PlayerAoe>().Length;
        }

        [Fact]
        public void KazdyTalentDzialaWGrzeGdyNauczony()
        {
            Poziom();
            Walka walka = new Walka();
            TalentsMenager talenty = TalentsMenager.Instance;
            T Naucz<T>(string klucz) where T : Component
            {
                // Learns the talent directly and returns its component, so the test can force the
                // talent's chance to 100.
                talenty.PobierzTalentOpis(klucz).Naucz();
                return Na<T>();
            }
            void Oducz(string klucz)
            {
                talenty.PobierzTalentOpis(klucz).Oducz();
                Player.Frames(1);
                // Life goes back to 100, so the next talent's numbers start from full life.
                Staty.IloscZycia = 100;
            }

            Naucz<ItemTalentBerserker>("talent_berserker");
            Cios(10);
            // Worked: 10 damage plus 20 % is 12, and 100 − 12 = 88.
            Assert.Equal(88, Staty.IloscZycia);                                       // +20 % obrazen
            Oducz("talent_berserker");

            Naucz<ItemTalentTarcza>("talent_tarcza").SzansaNaTalent = 100;
            Staty.IloscZycia = 40;
            Cios(20);
            // Worked: at 40 of 100 life, 20 damage is halved to 10, leaving 30.
            Assert.Equal(30, Staty.IloscZycia);                                       // ponizej polowy zycia: -50 %
            Oducz("talent_tarcza");

            Upusc("Ksiega_Voodoo_1_n", Gracz.transform.position);
            Player.Frames(2);
            Naucz<ItemTalentEwolucja>("talent_ewolucja");
            Player.Execute("key E");
            // Worked: the voodoo book's 10-second cooldown minus 30 % is 7 seconds.
            Assert.Equal(7f, Gracz.CasKsiegiCD);                                      // odnowienie ksiegi -30 %
            Oducz("talent_ewolucja");
            Naucz<ItemTalentMondrosc>("talent_madrosc").SzansaNaTalent = 100;
            Staty.IloscZycia = 40;
            Cios(5);
            // With the chance at 100, a hit at 40 life makes the book usable again, even though E
            // started its cooldown above.
            Assert.True(Gracz.MogeUzycKsziegi);                                       // ksiega odnowiona przy malym zyciu
            Oducz("talent_madrosc");

            Monster potwor = Potwor(Obok(3));
            Naucz<ItemTalentKontratak>("talent_kontratak").SzansaNaTalent = 100;
            Cios(5, potwor.gameObject);
            // The counterattack puts an AoE within 0.1 units of the monster passed as the
            // attacker.
            Assert.Contains(Object.FindObjectsOfType<PlayerAoe>(), a => Vector3.Distance(a.transform.position, potwor.transform.position) < 0.1f);
            Oducz("talent_kontratak");
            // Sixty frames let the counter explosion finish before the next step.
            Player.Frames(60);

            Naucz<ItemTalentHeler>("talent_uzdrowiciel");
            Staty.IloscZycia = 50;
            Upusc("Zycie_1_n", Gracz.transform.position);
            Player.Frames(2);
            // Worked: the life item's 25 plus 50 % is 37.5. Since 50 + 37 = 87, the half point is
            // dropped.
            Assert.Equal(87, Staty.IloscZycia);                                       // 25 + 50 %
            Oducz("talent_uzdrowiciel");

            // strzaly w potwora z bliska (3 jednostki): +40 % obrazen, mana przy trafieniu, potrojny strzal
            Naucz<ItemTalentCielesneZestrojenie>("talent_cielesne_zestrojenie");
            Naucz<ItemTalentMana>("talent_mana").SznasanaPrzywrucenie = 100;
            Naucz<ItemTalentWielokrotnyStzal>("talent_wielokrotny_strzal").SzansaNaSpawn = 100;
            // Energy starts at 0, so the mana talent's restore is what brings it to 200.
            Staty.IloscEnergi = 0;
            walka.Zeruj();
            Strzel(potwor);
            Assert.Equal(3, walka.Pociski);
            // Worked: a small bolt's 20 plus 40 % at 3 units is 28.
            Assert.Equal(28f, walka.Trafienia[0].Obrazenia);                          // 20 + 40 %
            Assert.Equal(200, Staty.IloscEnergi);
            Oducz("talent_cielesne_zestrojenie");
            Oducz("talent_mana");
            Oducz("talent_wielokrotny_strzal");

            // z daleka (ponad 5 jednostek): +20 %
            Naucz<ItemTalentZuchwalosc>("talent_zuchwalosc");
            // Sends the damage event directly, with value 20 and a monster 6 units away. The
            // talent changes the value in place: 20 × 1.2 = 24.
            Event_Value dalekie = new Event_Value(20);
            potwor = Potwor(Obok(6));
            GameEvents.Broadcast<GameObject, Event_Value>("Event_OnBoltCreateDmg", potwor.gameObject, dalekie);
            Assert.Equal(24f, dalekie.Value);
            Object.Destroy(potwor.gameObject);
            Oducz("talent_zuchwalosc");

            // precyzja: po 3 trafieniach buf, a duzy pocisk +50 % obrazen
            Naucz<ItemTalentPrecyzja>("talent_precyzja");
            potwor = Potwor(Obok(3));
            for (int i = 0; i < 3; i++)
            {
                // Three hit events are sent directly instead of firing shots. One frame later the
                // talent's buff icon shows.
                GameEvents.Broadcast<GameObject>("Event_OnBoltHitEnemy", potwor.gameObject);
            }
            Player.Frames(1);
            Assert.Contains("sprite=talent_precyzja", Gra.Ekran());
            walka.Zeruj();
            Strzel(potwor, 1);
            // Worked: the big bolt's 60 plus 50 % is 90 while the precision buff holds.
            Assert.Equal(90f, walka.Trafienia[0].Obrazenia);                          // 60 + 50 %
            Oducz("talent_precyzja");

            // rozplatanie: zabity potwor daje pospiech
            Naucz<ItemTalentRozplatanie>("talent_rozplatanie").SzansaNaTalent = 100;
            Monster ofiara = Potwor(Obok(3));
            ofiara.OnApplyDamage(new Event_ApplyDmg(1000, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Gracz));
            Player.Frames(2);
            // Worked: base speed 4 plus 1 from the haste after the kill is 5.
            Assert.Equal(5f, Gracz.MojeStatystyki.Szybkosc.FixedWartosc);
        }

        [Fact]
        public void KazdyItemPasywnyIPetDzialajaWGrzeGdyZalozone()
        {
            PotworyTests.PoziomBezPotworow();   // ogary z sasiednich pokoi dobiegaja do gracza
            Walka walka = new Walka();
            T Zaloz<T>(string klucz) where T : Component
            {
                // Puts the item straight onto the player without a pickup, then returns the script
                // it adds.
                Gracz.DodajItem(Item(klucz), true);
                Player.Frames(1);
                return Na<T>();
            }
            void Zdejmij<T>() where T : Component
            {
                T skrypt = Na<T>();
                // Takes the item out of the backpack, then destroys its object without using the
                // pool, so its effect leaves the player.
                skrypt.GetComponent<ItemAktywnieDzialajacyInfo>().UsunZPlecaka();
                ObjectPoolManager.DestroyPooled(skrypt.gameObject, EPoolOptions.DontUsePool);
                Player.Frames(1);
                // Life goes back to 100 for the next item's checks.
                Staty.IloscZycia = 100;
            }

            // przy dostaniu: odpornosc z bufem, kontra pociskiem w napastnika
            Monster potwor = Potwor(Obok(3));
            Zaloz<ItemBuffOnPlayerTakeDmage>("Tarcza_Odwetu_1_n").SzansaNaTalent = 100;
            Cios(5);
            Player.Frames(1);
            // Cios without an attacker. The shield item still sets immunity to 1 and shows its
            // buff icon.
            Assert.Equal(1f, Gracz.MojeStatystyki.Immune.FixedWartosc);
            Assert.Contains("ui Image b_0 sprite=Tarcza_Odwetu_1_n", Gra.Ekran());
            Zdejmij<ItemBuffOnPlayerTakeDmage>();
            // Three and a half seconds let the immunity run out before the mirror is tested.
            Player.Execute("seconds 3.5");
            Zaloz<ItemOdbiciePociskuPrzyDostaniu>("Lustro_Odbicia_1_n").SzansaNaPocisk = 100;
            walka.Zeruj();
            Cios(5, potwor.gameObject);
            Player.Frames(20);
            // Hit with the monster as attacker, the mirror fires exactly one bolt, and the bolt
            // hits.
            Assert.Equal(1, walka.Pociski);
            Assert.NotEmpty(walka.Trafienia);
            Zdejmij<ItemOdbiciePociskuPrzyDostaniu>();

            // wybuchajace pulapki nie rania
            Zaloz<ItemImmuneNaWybuchajace>("Amulet_Ognioodporny_1_n");
            Event_Int_Value pulapka = new Event_Int_Value(0);
            GameEvents.Broadcast<Event_Int_Value>("Event_OnZabijaczBombHitPlayer", pulapka);
            // Broadcast with the value 0. The amulet sets it to 1.
            Assert.Equal(1, pulapka.Value);
            Zdejmij<ItemImmuneNaWybuchajace>();

            // strzal: klatwa na trafionym, wybuch na potworze, trzy pociski, podwojne obrazenia, item z trafionego
            potwor = Potwor(Obok(3));
            Zaloz<ItemBuffOnMonsterHit>("Pierscien_Klatwy_1_n").SzansaNaDebufa = 100;
            Zaloz<ItemMetorytDookola>("Pierscien_Meteorow_1_n").SzansaNaAtakDodatkowy = 100;
            Zaloz<ItemPotrujnyStrzal>("Rozdzka_Potrojna_1_n").SzansaNaSpawn = 100;
            Zaloz<ItemZwiekszDMGPocisku>("Kostur_Mocy_1_n").SzansaProcentowa = 100;
            // The first drop entry of the pouch is forced to 100, so the hit drops an item and
            // Lezace is not empty afterwards.
            Zaloz<IntemOnMonsterHit>("Sakwa_Poszukiwacza_1_n").Itemy[0].SznasaNaWypadniecie = 100;
            walka.Zeruj();
            int wybuchy = 0;
            // Records the AoE count at each bolt creation, because explosions may be gone by the
            // end of Strzel's 30 frames.
            GameEvents.AddListener<PlayerBoolt>("Event_OnBoltCreate", b => wybuchy = Wybuchy());
            Strzel(potwor);
            // The monster may already be dead. The check accepts either a destroyed monster or one
            // carrying the curse debuff.
            Assert.True(potwor == null || potwor.GetComponentInChildren<EnemyDebuffStatystyka>() != null);
            Assert.True(Wybuchy() > 0 || wybuchy > 0);
            Assert.Equal(3, walka.Pociski);
            // Worked: with the staff forced to 100, a base of 20 doubled gives 40 on the first
            // hit.
            Assert.Equal(40f, walka.Trafienia[0].Obrazenia);
            Assert.NotEmpty(Lezace());
            foreach (System.Type t in new[] { typeof(ItemBuffOnMonsterHit), typeof(ItemMetorytDookola), typeof(ItemPotrujnyStrzal), typeof(ItemZwiekszDMGPocisku), typeof(IntemOnMonsterHit) })
            {
                // Each of the five items is removed the same way as in Zdejmij, but without the
                // life reset.
                GameObject item = ((Component)Gracz.GetComponentInChildren(t)).gameObject;
                item.GetComponent<ItemAktywnieDzialajacyInfo>().UsunZPlecaka();
                ObjectPoolManager.DestroyPooled(item, EPoolOptions.DontUsePool);
            }
            // Sixty frames let the shot's leftovers settle before the lying loot is removed.
            Player.Frames(60);
            Sprzataj();

            // zabity potwor wybucha
            Zaloz<ItemSpawnOnEvent>("Czaszka_Zniwiarza_1_n").SzansaNaSpawn = 100;
            Monster ofiara = Potwor(Obok(3));
            Vector3 miejsce = ofiara.transform.position;
            ofiara.OnApplyDamage(new Event_ApplyDmg(1000, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Gracz));
            Player.Frames(2);
            // The reaper skull's AoE appears within 0.5 units of where the monster died.
            Assert.Contains(Object.FindObjectsOfType<PlayerAoe>(), a => Vector3.Distance(a.transform.position, miejsce) < 0.5f);
            Zdejmij<ItemSpawnOnEvent>();
            Player.Frames(60);

            // Destroys every collider on the monster layer within 15 units of the player.
            foreach (Collider2D m in Physics2D.OverlapCircleAll(Gracz.transform.position, 15, LayerHelper.Monsters))
            {
                Object.Destroy(m.gameObject);   // nikt juz nie bije gracza
            }

            // pociski potworow w poblizu zwalniaja o polowe
            Zaloz<ItemSpwolnieniePociskow>("Klepsydra_1_n").SzansanaSpowolnienie = 100;
            // A monster bolt appears 4 units right. Its speed is read before its first frame and
            // compared after that frame.
            MonsterBolt pocisk = Object.Instantiate(Resources.Load<GameObject>("Potwory/Ataki/Pocisk"), Obok(4), Quaternion.identity).GetComponent<MonsterBolt>();
            float predkosc = pocisk.Predkosc;
            Player.Frames(1);
            Assert.Equal(predkosc / 2, pocisk.Predkosc);
            Object.Destroy(pocisk.gameObject);
            Zdejmij<ItemSpwolnieniePociskow>();

            // regeneracja co 5 s
            Zaloz<RegeneracjaZycia>("Serce_Trolla_1_n");
            Staty.IloscZycia = 50;
            Player.Execute("seconds 5.1");
            // Worked: one 5-second tick adds 2, 50 + 2 = 52.
            Assert.Equal(52, Staty.IloscZycia);
            Zdejmij<RegeneracjaZycia>();

            // pet leczy gracza
            Gracz.DodajItem(Item("Pet_Wrozka_1_n"), true);
            Staty.IloscZycia = 50;
            // Up to 20 one-second steps, stopping as soon as life changes. The pet's heal must
            // then give exactly 55.
            for (int i = 0; i < 20 && Staty.IloscZycia == 50; i++)
            {
                Player.Execute("seconds 1");   // co 4-7 s podlatuje do gracza
            }
            Assert.Equal(55, Staty.IloscZycia);
            Assert.Contains("ui Image b_0 sprite=Pet_Wrozka_1_n", Gra.Ekran());

            // pioro feniksa: raz wskrzesza z polowa zycia i znika z plecaka
            Zaloz<ItemWskrzeszenie>("Pioro_Feniksa_1_n");
            Assert.Contains("sprite=Pioro_Feniksa_1_n", Gra.Ekran());
            Staty.IloscZycia = 10;
            // Worked: 50 damage at 10 life would kill. The feather revives the player at half of
            // 100, which is 50.
            Cios(50);
            Assert.True(Gracz.IsAlive);
            Assert.Equal(50, Staty.IloscZycia);
            Player.Frames(1);
            // One frame later the feather's script and its backpack entry are both gone.
            Assert.Null(Na<ItemWskrzeszenie>());
            Assert.DoesNotContain(Gracz.AktywneItemy.Plecak, p => p.Item.Klucz == "Pioro_Feniksa_1_n");
        }

        [Fact]
        public void SkilPasywnyKazdejPostaciDzialaWGrze()
        {
            Poziom();
            Walka walka = new Walka();
            T Postac<T>(EPlayerType typ) where T : Component
            {
                // Sets the profile's character, and ZmienPostac swaps the player's passive skill
                // component for it.
                PlayerProfile.Instance.PostacGracza = typ;
                Gracz.ZmienPostac();
                Player.Frames(1);
                return Na<T>();
            }

            // Czarls: trafienie malym pociskiem wysyla duzy pocisk w pobliskiego potwora
            Monster potwor = Potwor(Obok(3));
            // The starting character already carries CzarsSkil, so only its chance is forced and
            // no switch is made.
            Na<CzarsSkil>().SzansaNaPocisk = 100;
            walka.Zeruj();
            Strzel(potwor);
            Player.Frames(30);
            // One small and one extra bolt. A hit not marked MalyPocisk shows that the extra, big
            // bolt landed.
            Assert.Equal(2, walka.Pociski);
            Assert.Contains(walka.Trafienia, t => !t.MalyPocisk);

            // Ogniomistrz: podwojne obrazenia
            potwor = Potwor(Obok(3));
            Postac<ItemZwiekszDMGPocisku>(EPlayerType.Ogniomistrz).SzansaProcentowa = 100;
            walka.Zeruj();
            Strzel(potwor);
            Assert.Equal(40f, walka.Trafienia[0].Obrazenia);

            // Gandalf: pocisk przebija cel
            Postac<DziadekSkil>(EPlayerType.Gandalf).SzansaNaPrzebicie = 100;
            PlayerBoolt przebijajacy = null;
            // Keeps the last bolt created, so its piercing flag can be read after the shot.
            GameEvents.AddListener<PlayerBoolt>("Event_OnBoltCreate", b => przebijajacy = b);
            Strzel(potwor);
            Assert.True(przebijajacy.PrzebijaCel);

            // Golem: trafienie zrzuca wybuch na potwora
            Postac<GolemKamiennySkil>(EPlayerType.Golem).SzansaNaAtakDodatkowy = 100;
            potwor = Potwor(Obok(3));
            int wybuchy = 0;
            // Counts AoE objects when the monster takes damage, because the explosion may vanish
            // before the assertion.
            GameEvents.AddListener<GameObject, Event_ApplyDmg>("Event_OnEnemyTakeDamage", (g, d) => wybuchy = Wybuchy());
            Strzel(potwor);
            Assert.True(wybuchy > 0);

            // Szkieletor: trafienie przywoluje czaszke, ktora leci w potwora
            Postac<KosciotrupSkil>(EPlayerType.Szkieletor).SzansaPrzyUderzeniu = 100;
            potwor = Potwor(Obok(3));
            int czaszki = 0;
            // Counts skulls when the monster takes damage, for the same reason as the explosion
            // count above.
            GameEvents.AddListener<GameObject, Event_ApplyDmg>("Event_OnEnemyTakeDamage", (g, d) => czaszki = Object.FindObjectsOfType<KosciotrupSkilCzaszka>().Length);
            Strzel(potwor);
            Assert.True(czaszki > 0);
        }

        // ---------------------------------------------------------------- reguly

        static GameItem Wazony(string klucz, int waga)
        {
            // A minimal item with only a key and a weight, enough for the weighted draw.
            return new GameItem { Klucz = klucz, Waga = waga };
        }

        [Fact]
        public void LosowanieZWagPrzedmiotowIElementowMapyJestProporcjonalneAZeroweNigdy()
        {
            // The weight rules need no level, so the start screen scene is enough.
            Gra.Zaladuj("EkranStartowy");
            ItemsContainer kontener = new GameObject("Kontener").AddComponent<ItemsContainer>();
            List<GameItem> lista = new List<GameItem> { Wazony("a", 1), Wazony("zero", 0), Wazony("b", 1), Wazony("c", 2) };
            int[] razy = new int[4];
            for (int i = 0; i < 4000; i++)
            {
                // LosujWage returns the index of the drawn entry, which is tallied per slot.
                razy[kontener.LosujWage(ref lista)]++;
            }
            // Worked: weights 1, 0, 1, 2 add up to 4. Over 4000 draws that is about 1000, 0, 1000
            // and 2000, each checked within ±100.
            Assert.Equal(0, razy[1]);
            Assert.InRange(razy[0], 900, 1100);
            Assert.InRange(razy[2], 900, 1100);
            Assert.InRange(razy[3], 1900, 2100);

            // elementy mapy: ostatni z rowna waga tez wypada
            MapElementsCaontainer elementy = new GameObject("Elementy").AddComponent<MapElementsCaontainer>();
            List<MapElement> sklepy = new List<MapElement> { new MapElement { KLucz = "kupiec", Waga = 3 }, new MapElement { KLucz = "kantor", Waga = 1 } };
            int kantor = 0;
            for (int i = 0; i < 4000; i++)
            {
                // Worked: weights 3 and 1. The last entry, kantor, is expected about 1000 times in
                // 4000.
                kantor += elementy.LosujElementZWag(ref sklepy).KLucz == "kantor" ? 1 : 0;
            }
            Assert.InRange(kantor, 900, 1100);

            // rzadkosc: 70/25/5, premia do bardzo rzadkich przesuwa losowanie
            kontener.ItemyNormalne.Add(Wazony("n", 1));
            kontener.ItemyZadkie.Add(Wazony("z", 1));
            kontener.ItemyBardzoZadkie.Add(Wazony("bz", 1));
            int[] rzadkosc = new int[3];
            for (int i = 0; i < 4000; i++)
            {
                // Draws with no bonuses. The rarity order is cast to an index.
                rzadkosc[(int)kontener.LosujRarity(0, 0, 0)]++;
            }
            // Worked: 70, 25 and 5 % of 4000 are 2800, 1000 and 200, checked within ranges around
            // each.
            Assert.InRange(rzadkosc[0], 2650, 2950);
            Assert.InRange(rzadkosc[1], 880, 1120);
            Assert.InRange(rzadkosc[2], 120, 280);
            // The bonuses -70, -25 and +100000 make very rare certain.
            Assert.Equal(EItemRarity.BardzoZadki, kontener.LosujRarity(-70, -25, 100000));
        }

        [Fact]
        public void SzansaNaLootRosnieZMagicFindITrudnosciaRazyMnoznikGrupyAPonad98ProcentBezMnoznika()
        {
            Poziom();
            // The basic group multiplier is 2, which the percentages below are worked out with.
            LootMenager.Instance.Podstawowa = 2;
            TrudnoscOpis trudnosc = TrudnoscMenager.Instance.BierzacyPoziom;
            float Procent(float szansa)
            {
                int razy = 0;
                for (int i = 0; i < 3000; i++)
                {
                    razy += ItemsGenerator.Instance.LosujItem(EItemyLosowane.Podstawowa, szansa, 0, 0, 0) != null ? 1 : 0;
                }
                // Dividing a count out of 3000 by 30 gives a percentage.
                return razy / 30f;
            }
            Assert.InRange(Procent(10), 17, 23);                  // 10 % x 2
            Gracz.MojeStatystyki.MagicFind.BufyAktywne = 50;
            Assert.InRange(Procent(10), 27, 33);                  // (10 + 50 % z 10) x 2
            float stara = trudnosc.Item_Szansa;
            trudnosc.Item_Szansa = 50;
            Assert.InRange(Procent(10), 37, 43);                  // (10 + 100 % z 10) x 2
            trudnosc.Item_Szansa = stara;
            LootMenager.Instance.Podstawowa = 0;
            // With the multiplier at 0, a 10 % chance never drops.
            Assert.Equal(0, Procent(10));
            // Worked: MagicFind is still 50 here, so 70 + 35 = 105. That is above 98, so the drop
            // always happens and the zero multiplier is ignored.
            Assert.Equal(100, Procent(70));                       // 70 + 50 % = 105: ponad 98 mnoznik (0) nie dziala
        }

        [Fact]
        public void CenaUKupcaToCenaMinusZnizkaWGoreNieMniejNizJedenIPrzyciskTylkoGdyStac()
        {
            Poziom();
            GameObject npc = new GameObject("Npc");
            // A bare shop with three gold items priced 10, 3 and 1, shown for a plain object.
            NpcShop sklep = new NpcShop { ShopLabel = "g_sklep_domowy" };
            foreach (int cena in new[] { 10, 3, 1 })
            {
                sklep.Itemy.Add(new NpcShopItem { ItemKlucz = true, KluczItemu = "Zloto_1_n", Cena = cena });
            }
            string[] Ceny()
            {
                Player.Frames(1);
                return LevelNewGUIControler.Instance.SklepNpc.Sloty.Take(3).Select(s => s.PriceLabel.text).ToArray();
            }
            sklep.PokazSklep(npc, Vector3.zero);
            Assert.Contains("ui Text \"Sklep domowy\"", Gra.Ekran());
            Assert.Equal(new[] { "10", "3", "1" }, Ceny());
            Gracz.MojeStatystyki.RedukcjaKosztuKupna.BufyAktywne = 20;
            // Worked at 20 % off: 10 → 8. For 3 the discount 0.6 rounds up to 1, giving 2. For 1
            // the discount 0.2 rounds up to 1, giving 0, which is raised to 1.
            Assert.Equal(new[] { "8", "2", "1" }, Ceny());
            Gracz.MojeStatystyki.RedukcjaKosztuKupna.BufyAktywne = 50;
            // Worked at 50 % off: 10 → 5. For 3 the discount 1.5 rounds up to 2, giving 1. The
            // last price stays at 1.
            Assert.Equal(new[] { "5", "1", "1" }, Ceny());
            Staty.IloscZlota = 4;
            Player.Frames(1);
            List<LevelGUISklepGrySlot> sloty = LevelNewGUIControler.Instance.SklepNpc.Sloty;
            // With 4 gold, the price of 5 has no buy button and a red label, while both prices of
            // 1 can be bought.
            Assert.Equal(new[] { false, true, true }, sloty.Take(3).Select(s => s.ButtonBuy.gameObject.activeSelf).ToArray());
            Assert.Equal(Color.red, sloty[0].PriceLabel.color);
        }

        [Fact]
        public void ItemWolnegoSlotuSieZakladaZajetegoZamieniaAPasywnePetyIZuzywaneZawszeWchodza()
        {
            Poziom();
            ActivePlayerItems aktywne = Gracz.AktywneItemy;
            string[] slotowe = { "Buty_Wedrowca_1_n", "Zbroja_Skorzana_1_n", "Peleryna_Cienia_1_n", "Kaptur_Maga_1_n", "Mikstura_Odpornosci_1_n", "Ksiega_Voodoo_1_n" };
            foreach (string klucz in slotowe)
            {
                // Each of the six slot items fits into its empty slot and is added at once.
                Assert.True(aktywne.MogeDodacItem(Item(klucz)));
                Gracz.DodajItem(Item(klucz), true);
            }
            foreach (string klucz in slotowe.Concat(new[] { "Pocisk_Maly_Ognisty_1_n", "Pocisk_Duzy_Ognisty_1_n" }))
            {
                GameItem item = Item(klucz);
                // With every slot filled, the same items are refused. PobierzZalozonyItem returns
                // the equipped item of the same type.
                Assert.False(aktywne.MogeDodacItem(item));
                Assert.Equal(item.Typ, aktywne.PobierzZalozonyItem(item).Typ);
            }
            // The spell slot already holds the starting small bolt, so a fire bolt would swap with
            // it.
            Assert.Equal("Pocisk_Maly_Startowy_1_n", aktywne.PobierzZalozonyItem(Item("Pocisk_Maly_Ognisty_1_n")).Klucz);
            // Passive items, pets and currency always fit and have no equipped counterpart.
            foreach (string klucz in new[] { "Amulet_Kupca_1_n", "Pet_Wrozka_1_n", "Zloto_1_n" })
            {
                Assert.True(aktywne.MogeDodacItem(Item(klucz)));
                Assert.Null(aktywne.PobierzZalozonyItem(Item(klucz)));
            }
        }

        [Fact]
        public void RozbiteIZabitePuszczajaLootWgSzansyZMagicFindMnoznikamiUnikatRazWalutaBossaWgPoziomuITrudnosci()
        {
            Poziom();
            LootMenager loot = LootMenager.Instance;
            Vector3 obok = Obok(2.5f);

            // skrzynka (podstawowe 30 %, zycie 10 %) przy mnoznikach zero: nic nie wypada
            loot.Podstawowa = 0;
            loot.Zycie = 0;
            RozbijSkrzynke(obok);
            Assert.Empty(Lezace());

            // mnoznik 2 i magic find 100 %: podstawowe 30 -> 60 -> 120 % (zawsze), zycie 10 -> 20 -> x0
            loot.Podstawowa = 2;
            Gracz.MojeStatystyki.MagicFind.BufyAktywne = 100;
            // Exactly one item of the basic group must lie on the ground. The life drop with its
            // multiplier of 0 adds nothing.
            RozbijSkrzynke(obok);
            Assert.Equal(EItemGroup.Podstawowa, Assert.Single(Lezace()).Item.Grupa);
            Sprzataj();
            Gracz.MojeStatystyki.MagicFind.BufyAktywne = 0;

            // zabity potwor: loot zwyklego potwora (podstawowe 20 % x5 = zawsze, reszta x0)
            loot.Podstawowa = 5;
            // Every other group is set to 0, so only the basic drop can appear.
            loot.Wszytskie = 0;
            Monster potwor = Potwor(obok);
            potwor.OnApplyDamage(new Event_ApplyDmg(1000, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Gracz));
            Player.Frames(2);
            Assert.True(potwor == null);
            Assert.Equal(EItemGroup.Podstawowa, Assert.Single(Lezace()).Item.Grupa);
            Sprzataj();

            // unikat (pioro feniksa, jedyne bardzo rzadkie pasywne) wypada raz
            Assert.True(ItemsGenerator.Instance.LoasujItemWypadajacy(EItemyLosowane.Pasywne, 100, obok, 0, 0, 100000, false));
            Assert.Equal("Pioro_Feniksa_1_n", Assert.Single(Lezace()).Item.Klucz);
            Sprzataj();
            // Twenty more draws from the same group never give the feather again.
            for (int i = 0; i < 20; i++)
            {
                Assert.True(ItemsGenerator.Instance.LoasujItemWypadajacy(EItemyLosowane.Pasywne, 100, obok, 0, 0, 100000, false));
            }
            Assert.DoesNotContain(Lezace(), l => l.Item.Klucz == "Pioro_Feniksa_1_n");
            Sprzataj();

            // waluta bossa: 1 + poziom (1..5) + trudnosc (0..2); mini-boss: 1 + (1 albo 2) + trudnosc
            int Waluta(bool miniBoss)
            {
                GameObject boss = new GameObject("Boss");
                boss.transform.position = obok;
                // The component is added and the object is then destroyed outside the pool. The
                // drop is counted one frame later.
                boss.AddComponent<SpawnBossWalutaOnDestroy>().WalutaMiniBosa = miniBoss;
                ObjectPoolManager.DestroyPooled(boss, EPoolOptions.DontUsePool);
                Player.Frames(1);
                int ilosc = Lezace().Count(l => l.Item.Klucz == "Boss_Waluta_1_n");
                Sprzataj();
                return ilosc;
            }
            // Worked: the default level and difficulty give 2.
            Assert.Equal(2, Waluta(false));
            ERodzajPoziomu poziom = GameSettings.AktualnyPoziom;
            EPoziomTrudnosci trudnosc = GameSettings.PoziomTrudnosci;
            // The finally block restores the global level and difficulty even if an assertion
            // fails, so later tests in the collection start from the normal settings.
            try
            {
                GameSettings.AktualnyPoziom = ERodzajPoziomu.Poziom_4;
                GameSettings.PoziomTrudnosci = EPoziomTrudnosci.Pieklo;
                // Worked: level 4 and hell give 1 + 4 + 2 = 7. The mini-boss gets 1 + 2 + 2 = 5.
                Assert.Equal(7, Waluta(false));
                Assert.Equal(5, Waluta(true));
            }
            finally
            {
                GameSettings.AktualnyPoziom = poziom;
                GameSettings.PoziomTrudnosci = trudnosc;
            }
        }
    }
}
