/*
 * Covers how the player's stat buff kinds stack, what a clone keeps, and what the two resets
 * clear. It also covers how monster debuffs from several sources replace and restore each other.
 * Both helpers build stat entries without running any constructor, the way the inspector would.
 */
using System.Runtime.CompilerServices;
using Enemies;
using Itemy;
using UnityEngine;
using Xunit;

namespace Testy
{
    [Collection("Gra")]
    public class StatystykiTests
    {
        /// <summary>Statystyka z inspektora (klasa ma tylko konstruktor kopiujacy, Unity tworzy ja bez konstruktora).</summary>
        static TypStatystyki Stat(EStatystykaGraczaTyp typ, EstatystykaGraczaRodzaj rodzaj, float wartosc)
        {
            // GetUninitializedObject runs no constructor and leaves every field at zero or null,
            // so only the three fields set below hold values.
            TypStatystyki s = (TypStatystyki)RuntimeHelpers.GetUninitializedObject(typeof(TypStatystyki));
            s.Typ = typ;
            s.Rozaj = rodzaj;
            s.Wartosc = wartosc;
            return s;
        }

        static EnemyTypStatystyki Debuf(EEnemyStatistic typ, EstatystykaGraczaRodzaj rodzaj, float wartosc)
        {
            EnemyTypStatystyki s = (EnemyTypStatystyki)RuntimeHelpers.GetUninitializedObject(typeof(EnemyTypStatystyki));
            s.Typ = typ;
            s.Rozaj = rodzaj;
            s.Wartosc = wartosc;
            return s;
        }

        [Fact]
        public void ResetPostaciZdejmujeBufyAktywneAKopiaNiesieBazeBufyStaleIZakresy()
        {
            Gra.Zaladuj("EkranStartowy");
            PlayerStatistic staty = PlayerProfile.Instance.StatystykiGracza.StatystykiGracza;
            PlayerDefaulsStats postac = new PlayerDefaulsStats();
            postac.KosztEnergiPociskDuzy = new Vector3(40, 0, 400);
            postac.AnimacjaNug = 2;
            // The character defaults are applied before any buff. With those defaults, life starts
            // at 100.
            staty.ResetToDefault(postac);

            // Adds permanent life +50, active life +30 and permanent armour +45.
            StatystykaCenter.PoluzStatystyke(Stat(EStatystykaGraczaTyp.Zycie, EstatystykaGraczaRodzaj.BufyStale, 50));
            StatystykaCenter.PoluzStatystyke(Stat(EStatystykaGraczaTyp.Zycie, EstatystykaGraczaRodzaj.BufyAktywne, 30));
            StatystykaCenter.PoluzStatystyke(Stat(EStatystykaGraczaTyp.Pancerz, EstatystykaGraczaRodzaj.BufyStale, 45));

            // Life works out as 100 base + 50 permanent + 30 active = 180.
            Assert.Equal(180f, staty.Zycie.FixedWartosc);
            Assert.Equal(30f, staty.Pancerz.FixedWartosc);              // max pancerza postaci
            Assert.Equal(40f, staty.KosztEnergiPociskuzy.FixedWartosc); // z KosztEnergiPociskDuzy
            Assert.Equal(2f, staty.AnimacjaNug);

            // The clone is expected to keep the base, the permanent buffs and the ranges, but not
            // the active buffs. Adding +100 to the original afterwards checks that the copy stays
            // independent.
            PlayerStatistic kopia = staty.Klonuj();
            staty.Zycie.BufyStale += 100;

            Assert.Equal(150f, kopia.Zycie.FixedWartosc);   // bez bufow aktywnych i bez zmian po kopii
            Assert.Equal(30f, kopia.Pancerz.FixedWartosc);
            Assert.Equal(40f, kopia.KosztEnergiPociskuzy.FixedWartosc);
            Assert.Equal(2f, kopia.AnimacjaNug);

            // nowy poziom: postac od nowa, bufy stale zostaja
            staty.ResetToDefault(postac);
            // 100 base + 50 permanent + 100 permanent added after the clone = 250. The +30 active
            // buff did not survive the reset.
            Assert.Equal(250f, staty.Zycie.FixedWartosc);

            // nowa gra
            staty.Reset();
            // A full Reset drops the base values as well, leaving life and armour at 0.
            Assert.Equal(0f, staty.Zycie.Wartosc);
            Assert.Equal(0f, staty.Pancerz.Wartosc);
        }

        [Fact]
        public void DebufPotworaPodnosiIZdejmujeStatystykeINajsilniejszyWygrywa()
        {
            Gra.Zaladuj("EkranStartowy");
            // The default enemy stats give speed 2 within the range 0.5 to 5, and life 100.
            MonsterStatisticController kontroler = new GameObject("Potwor").AddComponent<MonsterStatisticController>();
            kontroler.Statystyki.Reset(new EnemyDefaultStats()); // predkosc 2 (0.5..5), zycie 100
            Assert.Equal(100, kontroler.Statystyki.WartoscZycia);

            GameObject lod = new GameObject("Lod");
            GameObject bloto = new GameObject("Bloto");
            EnemyTypStatystyki slaby = Debuf(EEnemyStatistic.Predkosc, EstatystykaGraczaRodzaj.BufyAktywne, -1f);
            EnemyTypStatystyki silny = Debuf(EEnemyStatistic.Predkosc, EstatystykaGraczaRodzaj.BufyAktywne, -3f);

            // Debuffs are keyed by their source object. With only the -1 debuff, speed is 2 - 1 =
            // 1.
            kontroler.AddDebuf(lod, slaby, null, null);
            Assert.Equal(1f, kontroler.Statystyki.Predkosc.FixedWartosc);
            // The -3 debuff from a second source takes the place of the -1, not adding to it. 2 -
            // 3 = -1 is then held at the 0.5 minimum.
            kontroler.AddDebuf(bloto, silny, null, null);
            Assert.Equal(0.5f, kontroler.Statystyki.Predkosc.FixedWartosc); // zastepuje slabszy, min 0.5
            // Removing the stronger debuff brings back the weaker one (speed 1). Removing the last
            // one restores the base speed of 2.
            kontroler.RemoveDebuff(bloto, silny);
            Assert.Equal(1f, kontroler.Statystyki.Predkosc.FixedWartosc);
            kontroler.RemoveDebuff(lod, slaby);
            Assert.Equal(2f, kontroler.Statystyki.Predkosc.FixedWartosc);

            // A timed damage-increase buff is added straight to the stats and can be removed
            // again, going 0 → 50 → 0.
            EnemyTypStatystyki szal = Debuf(EEnemyStatistic.ZwiekszenieObrazen, EstatystykaGraczaRodzaj.BufyCzasowe, 50f);
            kontroler.Statystyki.PoluzStatystyke(szal);
            Assert.Equal(50f, kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);
            kontroler.Statystyki.ZdejmijStatystyke(szal);
            Assert.Equal(0f, kontroler.Statystyki.ZwiekszenieObrazen.FixedWartosc);

            // bufa stalego sie nie zdejmuje
            EnemyTypStatystyki pancerz = Debuf(EEnemyStatistic.Pancerz, EstatystykaGraczaRodzaj.BufyStale, 10f);
            // Removing a permanent buff has no effect, so armour keeps its +10.
            kontroler.Statystyki.PoluzStatystyke(pancerz);
            kontroler.Statystyki.ZdejmijStatystyke(pancerz);
            Assert.Equal(10f, kontroler.Statystyki.Pancerz.FixedWartosc);
        }
    }
}
