/*
 * Builds, as code-made prefabs, the data objects for achievements, monster difficulty and talents.
 * Zarejestruj binds three paths to builders. Each builder creates a GameObject with its manager
 * component and fills the manager's lists from the static tables. Visible achievements get Steam
 * flags and a target, while statistics and grouped counters become hidden entries whose target is
 * int.MaxValue. Difficulty scales monsters per level and mode. Talents pair each script object
 * with a TalentOpis, and each stat point becomes a TalentStatystyka.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Itemy;
using UnityEngine;

namespace Start
{
    /// <summary>
    /// Prefaby danych gry, ladowane przez skrypty z Resources: achievementy (liczniki, ktore kod nazywa kluczem),
    /// trudnosc poziomow i talenty ze statystykami. Tytuly i opisy to klucze jezyka.
    /// </summary>
    public static class NowaGraDane
    {
        /// <summary>Licznik bez nagrody: nigdy nie zostaje nauczony, tylko liczy (statystyki).</summary>
        const int BezCelu = int.MaxValue;

        /// <summary>Achievementy na liscie (numer, klucz, wartosc do nauczenia); tytul "ach_KLUCZ", opis "ach_KLUCZ_opis".</summary>
        public static readonly (int numer, string klucz, int cel)[] Widoczne =
        {
            (5, "wid_przejdz_gre", 1),
            (6, "wid_przejdz_gre_koszmar", 1),
            (7, "wid_przejdz_gre_pieklo", 1),
            (8, "licznik_czrls_zabicie_razenroth", 1),
            (1, "licznik_zabicie_potwora", 1000),
            (2, "licznik_zabicia_bosa", 25),
            (3, "licznik_zdobyte_zloto", 10000),
            (4, "licznik_ukonczonych_questow", 20),
        };

        /// <summary>Liczniki okna statystyk i sklepu, bez miejsca na liscie.</summary>
        static readonly string[] Statystyki =
        {
            "licznik_zabicia_mini_bosa", "licznik_uzycia_mikstur", "licznik_kupionych_przedmiotow", "licznik_zdobyta_boss_waluta",
        };

        /// <summary>Grupy licznikow (AchievementsSystem.Dynamiczne): czasy gry, smierci, zabici bossowie.</summary>
        static readonly (string grupa, string[] klucze)[] Grupy =
        {
            ("Czasy", new[] { "czas_las", "czas_podziemia", "czas_bagna", "czas_pustkowia", "czas_cmentarz",
                "czas_postac_czarls", "czas_postac_ogniomistrz", "czas_postac_dziadek", "czas_postac_szkielet", "czas_postac_golem" }),
            ("Smierci", new[] { "gracz_czars_smierc", "gracz_ogniomistrz_smierc", "gracz_gandalf_smierc", "gracz_szkielet_smierc", "gracz_golem_smierc",
                "licznik_las_smierc", "licznik_podziemia_smierc", "licznik_bagna_smierc", "licznik_pustkowia_smierc", "licznik_cmentarz_smierc" }),
            ("Bossowie", new[] { "bos_drzewiec_smierc", "bos_toxyczny_smierc", "bos_wybuchacz_smierc", "bos_kemienny_golem_smierc",
                "bos_bombel_man_smierc", "bos_jajko_smierc", "bos_armagedon_smierc", "bos_wiatrak_smierc", "bos_razenroth_smierc" }),
        };

        /// <summary>Talenty (klucz, skrypt dzialania); tytul "KLUCZ", opis "KLUCZ_opis".</summary>
        public static readonly (string klucz, Type skrypt)[] Talenty =
        {
            ("talent_berserker", typeof(ItemTalentBerserker)),
            ("talent_tarcza", typeof(ItemTalentTarcza)),
            ("talent_madrosc", typeof(ItemTalentMondrosc)),
            ("talent_kontratak", typeof(ItemTalentKontratak)),
            ("talent_uzdrowiciel", typeof(ItemTalentHeler)),
            ("talent_ewolucja", typeof(ItemTalentEwolucja)),
            ("talent_mana", typeof(ItemTalentMana)),
            ("talent_precyzja", typeof(ItemTalentPrecyzja)),
            ("talent_rozplatanie", typeof(ItemTalentRozplatanie)),
            ("talent_wielokrotny_strzal", typeof(ItemTalentWielokrotnyStzal)),
            ("talent_zuchwalosc", typeof(ItemTalentZuchwalosc)),
            ("talent_cielesne_zestrojenie", typeof(ItemTalentCielesneZestrojenie)),
        };

        /// <summary>Punkty statystyk (klucz, statystyka gracza, wartosc jednego punktu).</summary>
        public static readonly (string klucz, EStatystykaGraczaTyp typ, float wartosc)[] PunktyStatystyk =
        {
            ("stat_zycie", EStatystykaGraczaTyp.Zycie, 10),
            ("stat_energia", EStatystykaGraczaTyp.Energia, 10),
            ("stat_szybkosc", EStatystykaGraczaTyp.Szybkosc, 0.1f),
            ("stat_obrazenia", EStatystykaGraczaTyp.ObrazeniaPociskMaly, 1),
            ("stat_krytyczne", EStatystykaGraczaTyp.SzansaNaKrytyczne, 1),
            ("stat_regeneracja", EStatystykaGraczaTyp.RegeneracjaEnergi, 1),
        };

        public static void Zarejestruj()
        {
            Engine.RegisterPrefab("Globalne/AchievementsMenager", Achievementy);
            Engine.RegisterPrefab("Globalne/PoziomTrudnosci", Trudnosc);
            Engine.RegisterPrefab("Globalne/TalentsMenager", TalentyGry);
        }

        static GameObject Achievementy()
        {
            GameObject obiekt = Definicje.Obiekt("AchievementsMenager", null, typeof(AchievementsSystem));
            AchievementsSystem system = obiekt.GetComponent<AchievementsSystem>();
            // Steam reporting is switched on, and every visible achievement below is marked as a
            // Steam achievement. Counters built by Licznik do not get that flag.
            system.SteamEnable = true;
            foreach (var a in Widoczne)
            {
                // Title and description keys are derived from the counter key: "wid_przejdz_gre"
                // gets "ach_wid_przejdz_gre" and "ach_wid_przejdz_gre_opis". Numer is copied as
                // given, so the array order and the numbers differ (the first entry has 5).
                system.Widoczne.Add(new GameAchievement
                {
                    Klucz = a.klucz, Numer = a.numer, Tytol = "ach_" + a.klucz, Opis = "ach_" + a.klucz + "_opis",
                    SteamAchievement = true, WartoscAchievementu = a.cel,
                });
            }
            // Plain statistics and every grouped counter go through Licznik, so none of them is
            // shown or has a reachable target.
            foreach (string klucz in Statystyki)
            {
                system.Statystyki.Add(Licznik(klucz));
            }
            foreach (var g in Grupy)
            {
                // Each group becomes one GameAchievementGroup named after its table entry and is
                // filled in key order.
                GameAchievementGroup grupa = new GameAchievementGroup { Grupa = g.grupa };
                foreach (string klucz in g.klucze)
                {
                    grupa.Achievementy.Add(Licznik(klucz));
                }
                system.Dynamiczne.Add(grupa);
            }
            return obiekt;
        }

        static GameAchievement Licznik(string klucz)
        {
            // The counter is invisible and has the target BezCelu. Numer, title, description and
            // the Steam flag are not set here.
            return new GameAchievement { Klucz = klucz, Widoczny = false, WartoscAchievementu = BezCelu };
        }

        /// <summary>Procent zycia i obrazen potworow: kazdy poziom +25 %, Koszmar x1.5, Pieklo x2.</summary>
        static GameObject Trudnosc()
        {
            GameObject obiekt = Definicje.Obiekt("PoziomTrudnosci", null, typeof(TrudnoscMenager));
            TrudnoscMenager menager = obiekt.GetComponent<TrudnoscMenager>();
            // There are five difficulty levels, each filled by Opis with its level number.
            menager.Poziom_1 = Opis(1);
            menager.Poziom_2 = Opis(2);
            menager.Poziom_3 = Opis(3);
            menager.Poziom_4 = Opis(4);
            menager.Poziom_5 = Opis(5);
            // This is the item-group cost table: each group has one base cost, and its rarity cost
            // is derived from it.
            foreach (var k in new[] { (EItemGroup.Buty, 10), (EItemGroup.Peleryna, 12), (EItemGroup.Rece, 10), (EItemGroup.Glowa, 12),
                (EItemGroup.Pet, 20), (EItemGroup.Pasywne, 15), (EItemGroup.UzywanePrzyKliknieciu, 8), (EItemGroup.UzywanePrzyKliknieciuZCD, 15),
                (EItemGroup.ZuzywajacySiePrzyWzieciu, 5), (EItemGroup.Pocisk, 15), (EItemGroup.PociskSpecjalny, 20), (EItemGroup.Zycie, 5) })
            {
                // RarityKoszt uses integer division, so odd costs round down: Pasywne 15 gives 7,
                // Zycie 5 gives 2, and Peleryna 12 gives 6.
                menager.CentyItemow.Add(new KosztItemu { Nazwa = k.Item1.ToString(), Grupa = k.Item1, GrupaKoszt = k.Item2, RarityKoszt = k.Item2 / 2 });
            }
            return obiekt;
        }

        static TrudnoscOpis Opis(int poziom)
        {
            // Worked case: level 3 gives 100 + 25 × 2 = 150, so Koszmar is 225 and Pieklo is 300.
            // Level 1 stays at 100, 150 and 200.
            float procent = 100 + 25 * (poziom - 1);
            return new TrudnoscOpis
            {
                Opis = "Poziom_" + poziom,
                Normalny = Procent(procent),
                Koszmar = Procent(procent * 1.5f),
                Pieklo = Procent(procent * 2),
            };
        }

        static STRPoziom Procent(float p)
        {
            // The same percentage goes to life, damage and minimum damage, so one number scales
            // all three.
            return new STRPoziom { Zycie = p, Obrazenia = p, ObrazeniaMinimalne = p };
        }

        static GameObject TalentyGry()
        {
            GameObject obiekt = Definicje.Obiekt("TalentsMenager", null, typeof(TalentsMenager));
            TalentsMenager menager = obiekt.GetComponent<TalentsMenager>();
            menager.ExpNaPoziom = 128; // poziom 1: jego potwory (6-10 po 16 XP) z questem lowcy (3 potwory) daja jeden awans
            foreach (var t in Talenty)
            {
                // Each talent gets its own root GameObject carrying its script type, and that
                // object is stored in TalentOpis.Talent.
                GameObject dzialanie = Definicje.Obiekt(t.klucz, null, t.skrypt);
                // Only objects whose component is ItemTalentPrecyzja, or derives from it, also get
                // icon, title and description set on the component. The other talents carry them
                // only in TalentOpis.
                ItemTalentPrecyzja precyzja = dzialanie.GetComponent<ItemTalentPrecyzja>();
                if (precyzja != null)
                {
                    precyzja.Ikona = Definicje.Sprite("Talenty/" + t.klucz);
                    precyzja.Tytol = t.klucz;
                    precyzja.Opis = t.klucz + "_opis";
                }
                // The title key is the talent key itself, and the description key adds "_opis".
                // The icon path is "Talenty/" plus the key.
                menager.Talenty.Add(new TalentOpis
                {
                    Klucz = t.klucz, Tytol = t.klucz, Opis = t.klucz + "_opis", Ikona = Definicje.Sprite("Talenty/" + t.klucz), Talent = dzialanie,
                });
            }
            foreach (var s in PunktyStatystyk)
            {
                // TypStatystyki ma tylko konstruktor kopiujacy: tworzony jak przez inspektor
                TypStatystyki punkt = (TypStatystyki)RuntimeHelpers.GetUninitializedObject(typeof(TypStatystyki));
                // GetUninitializedObject runs no constructor or field initializer, so any field of
                // TypStatystyki not assigned in these three lines keeps its type default.
                punkt.Typ = s.typ;
                // Every stat point is of kind BufyAktywne. Wartosc is the worth of one point, for
                // example 10 life or 0.1 speed.
                punkt.Rozaj = EstatystykaGraczaRodzaj.BufyAktywne;
                punkt.Wartosc = s.wartosc;
                menager.Statystyki.Add(new TalentStatystyka { Klucz = s.klucz, RodzajStatystyki = punkt });
            }
            return obiekt;
        }
    }
}
