/*
 * Builds the level's traps, hazards and secrets as prefabs in code and hands them to the level
 * generator. Zarejestruj registers each factory under a "Pulapki/..." name. It then lists every
 * prefab as a generator element in its group, attaching group limits to the first element of
 * Eventy, Zabijacze, OzdobyNiszczone and DzrewaPokoju. Last, it queues Sekrety to add two secret
 * types to the scene's LevelGenerator. Every factory starts from Obiekt, which sets the physics
 * layer, the sorting layer and a sprite found by the object's name, then adds colliders through
 * Kloc or by hand and fills in its behaviour component. Factories reach effects and monsters
 * through PotworyPoziomu.Prefab by registered name, so those strings must match the ones
 * registered here.
 */
using System;
using System.Collections.Generic;
using Elementy;
using Enemies;
using Itemy;
using Questy;
using UnityEngine;

namespace Start
{
    /// <summary>
    /// Zagrozenia i pulapki mapy ("Pulapki/NAZWA"), ktore generator wstawia do pokoi z bazy elementow: zasadzka i fabryka
    /// potworow (Eventy), skrzynia do rozbicia i wozek do pchania (ElementyNIszczone), wybuchowa beczka, obracajacy sie
    /// laser i trujaca mgla (Zabijacze), waza do rozbicia (OzdobyNiszczone), drzewo przezroczyste nad graczem (DzrewaPokoju);
    /// sekrety: arena walki z falami potworow i nagroda (tag arenywalki) i uciekajacy stworek (tag uciekinierzy).
    /// </summary>
    public static class PulapkiPoziomu
    {
        /// <summary>
        /// Prefabs are registered first and listed as generator elements second, because each
        /// element refers to its prefab only by the path string passed to RegisterPrefab.
        /// </summary>
        public static void Zarejestruj()
        {
            Engine.RegisterPrefab("Pulapki/Zasadzka", Zasadzka);
            Engine.RegisterPrefab("Pulapki/Fabryka", Fabryka);
            Engine.RegisterPrefab("Pulapki/Plot", Plot);
            Engine.RegisterPrefab("Pulapki/Wozek", Wozek);
            Engine.RegisterPrefab("Pulapki/Beczka", Beczka);
            Engine.RegisterPrefab("Pulapki/Laser", LaserObrotowy);
            Engine.RegisterPrefab("Pulapki/Mgla", Mgla);
            Engine.RegisterPrefab("Pulapki/Waza", Waza);
            Engine.RegisterPrefab("Pulapki/Drzewo", Drzewo);
            Engine.RegisterPrefab("Pulapki/Arena", Arena);
            Engine.RegisterPrefab("Pulapki/Uciekinier", Uciekinier);
            // Efekt and Portal share one builder and differ only in sprite name and particle
            // duration, 0.5 s against 1 s. Zasadzka, Fabryka and Beczka look up "Pulapki/Efekt"
            // and Uciekinier looks up "Pulapki/Portal", so renaming either key breaks those
            // lookups.
            Engine.RegisterPrefab("Pulapki/Efekt", () => Efekt("Efekt", 0.5f));
            Engine.RegisterPrefab("Pulapki/Portal", () => Efekt("Portal", 1));

            // pierwszy element grupy niesie limity generatora dla calej grupy
            Element(EElementGroup.Eventy, "Pulapki/Zasadzka", EElementType.Event, 10, "", () => Limity("Eventy", EElementGroup.Eventy, 50, 1, 2));
            // Fabryka passes no limits of its own, so it relies on the Eventy limits given with
            // Zasadzka on the line above.
            Element(EElementGroup.Eventy, "Pulapki/Fabryka", EElementType.Event, 5, "");
            // grupe ElementyNIszczone (z limitami) zaklada skrzynka do rozbicia z miejsc itemow
            Element(EElementGroup.ElementyNIszczone, "Pulapki/Plot", EElementType.SkrzynkaNiszczona, 1, "");
            // Wozek is filed under ElementyNIszczone but typed ElementOzdobny, so for the
            // generator it counts as an ornament, not as a crate.
            Element(EElementGroup.ElementyNIszczone, "Pulapki/Wozek", EElementType.ElementOzdobny, 1, "");
            Element(EElementGroup.Zabijacze, "Pulapki/Beczka", EElementType.ElementOzdobny, 10, "", () => Limity("Zabijacze", EElementGroup.Zabijacze, 60, 1, 4));
            Element(EElementGroup.Zabijacze, "Pulapki/Laser", EElementType.ElementOzdobny, 5, "");
            Element(EElementGroup.Zabijacze, "Pulapki/Mgla", EElementType.Efekt, 5, "");
            Element(EElementGroup.OzdobyNiszczone, "Pulapki/Waza", EElementType.ElementOzdobny, 10, "", () => Limity("OzdobyNiszczone", EElementGroup.OzdobyNiszczone, 100, 2, 8));
            Element(EElementGroup.DzrewaPokoju, "Pulapki/Drzewo", EElementType.DrzewoPokoju, 10, "", () => Limity("Drzewa", EElementGroup.DzrewaPokoju, 100, 1, 6));
            // Arena and Uciekinier sit in ElementyNieGenerowane with tags instead of limits, so
            // the generator reaches them through the secret types added in Sekrety.
            Element(EElementGroup.ElementyNieGenerowane, "Pulapki/Arena", EElementType.Event, 1, "arenywalki");
            Element(EElementGroup.ElementyNieGenerowane, "Pulapki/Uciekinier", EElementType.PotworZwykly, 1, "uciekinierzy");
            // Sekrety is handed over as a delegate and not called here, so it runs whenever
            // PrefabyPoziomu.DodajDoSceny invokes it, by which point a LevelGenerator has to
            // exist.
            PrefabyPoziomu.DodajDoSceny(Sekrety);
        }

        static void Element(EElementGroup grupa, string prefab, EElementType typ, int waga, string tagi, Func<LevelGeneratorElementsInfo> limity = null)
        {
            // The element name is the part of the path after the first slash, lowercased, so
            // "Pulapki/Zasadzka" becomes "zasadzka". A path with no slash gives IndexOf -1, plus
            // one is 0, and the whole string is used. The lambda delays building the element until
            // PrefabyPoziomu asks for it.
            PrefabyPoziomu.DodajElement(grupa, () => PrefabyPoziomu.ElementMapy(prefab.Substring(prefab.IndexOf('/') + 1).ToLower(), prefab, typ, waga, tagi), limity);
        }

        /// <summary>Limity grupy: szansa na losowanie, najwyzej jeden na pokoj (dwa dla drobnych), razem na poziom.</summary>
        static LevelGeneratorElementsInfo Limity(string nazwa, EElementGroup grupa, float szansa, int naPokoj, int naPoziom)
        {
            // ProcentowaIloscLosowan is the same 10 for every group. Both components of the
            // per-level vector are naPoziom. For Zabijacze this gives chance 60, per room (1, 1)
            // and per level (4, 4); for OzdobyNiszczone it gives per room (1, 2) and per level (8,
            // 8).
            return new LevelGeneratorElementsInfo
            {
                Nazwa = nazwa, Grupa = grupa, ProcentowaIloscLosowan = 10, SzansaNaWystapienie = szansa,
                OgraniczIloscWystapienPokoj = true, IloscWystapienwPokoj = new Vector2(1, naPokoj),
                OgraniczIloscWystapienPoziom = true, IloscWystapienPoziom = new Vector2(naPoziom, naPoziom),
            };
        }

        /// <summary>Sekrety poziomu: arena walki i uciekinierzy (obok areny mini-bosow).</summary>
        static void Sekrety()
        {
            // FindObjectOfType returns null when the scene has no LevelGenerator, and the chained
            // property access then throws.
            List<GeneratorSekretType> sekrety = UnityEngine.Object.FindObjectOfType<LevelGenerator>().UstawieniaSekretow.Sekrety;
            // Both secrets get weight 2, so they carry equal weight against each other. Each call
            // adds two more entries, so calling Sekrety twice would duplicate them.
            sekrety.Add(new GeneratorSekretType { TypSekretu = RodzajSekretu.ArenyWalki, Waga = 2 });
            sekrety.Add(new GeneratorSekretType { TypSekretu = RodzajSekretu.Uciekinierzy, Waga = 2 });
        }

        // ---------------------------------------------------------------- budowa

        public static GameObject Obiekt(string nazwa, EPhisycLayer warstwa, ESortingLayer sortowanie, params Type[] komponenty)
        {
            // Obiekt is public, so other level builders can reuse it with the same layer, sorting
            // and sprite conventions.
            GameObject obiekt = Definicje.Obiekt(nazwa, null, komponenty);
            // The layer is the enum's integer value, so EPhisycLayer values must equal Unity's
            // layer indices.
            obiekt.layer = (int)warstwa;
            // A SpriteRenderer passed in komponenty is reused; otherwise one is added, so every
            // object from here carries exactly one renderer.
            SpriteRenderer sprite = obiekt.GetComponent<SpriteRenderer>() ?? obiekt.AddComponent<SpriteRenderer>();
            // The object's name doubles as its sprite key, so Obiekt("Beczka", ...) loads
            // "Grafika/Pulapki/Beczka", and renaming an object also changes which sprite it loads.
            sprite.sprite = Grafika(nazwa);
            sprite.sortingLayerName = LayerHelper.SortLayerToString(sortowanie);
            return obiekt;
        }

        public static Sprite Grafika(string nazwa)
        {
            return Definicje.Sprite("Grafika/Pulapki/" + nazwa);
        }

        /// <summary>Kwadratowy kolider (bok w jednostkach) z ElementKolizja: zajmuje miejsce w pokoju.</summary>
        static BoxCollider2D Kloc(GameObject obiekt, float bok)
        {
            // The collider and its ElementKolizja are added together so the generator's occupancy
            // check and the physics use the same square. The collider is returned so callers can
            // also hand it to their behaviour component.
            BoxCollider2D kolider = obiekt.AddComponent<BoxCollider2D>();
            kolider.size = new Vector2(bok, bok);
            obiekt.AddComponent<ElementKolizja>().Box = kolider;
            return kolider;
        }

        static GameObject Efekt(string nazwa, float czas)
        {
            // It sits on UIIgnore with no collider and is drawn above the player. Cleanup is left
            // to DestroyAfterParticlesEnd, so how long the effect lasts depends on the duration
            // set below.
            GameObject efekt = Obiekt(nazwa, EPhisycLayer.UIIgnore, ESortingLayer.EfektyNadGraczem, typeof(ParticleSystem), typeof(Specjalne.DestroyAfterParticlesEnd));
            efekt.GetComponent<ParticleSystem>().duration = czas;
            return efekt;
        }

        static Sprite[] Grafiki(string nazwa, int ile)
        {
            // Numbering starts at 1, so Grafiki("Fabryka", 3) loads Fabryka_1, Fabryka_2 and
            // Fabryka_3. An ile of 0 gives an empty array.
            Sprite[] g = new Sprite[ile];
            for (int i = 0; i < ile; i++) g[i] = Grafika(nazwa + "_" + (i + 1));
            return g;
        }

        // ---------------------------------------------------------------- zagrozenia

        /// <summary>Zasadzka (grob): gdy gracz podejdzie na 3, wyskakuja z niej dwa potwory z bazy, a grob sie rozpada.</summary>
        static GameObject Zasadzka()
        {
            // The grave is a static element whose 0.8 box blocks movement until the component
            // swaps in the Zgliszcza sprite.
            GameObject grob = Obiekt("Zasadzka", EPhisycLayer.ElementyStatyczne, ESortingLayer.SrodowiskoNiskie, typeof(ElementZasadzka));
            Kloc(grob, 0.8f);
            ElementZasadzka z = grob.GetComponent<ElementZasadzka>();
            z.UzyjPromienia = true;
            z.Promien = 3;
            z.SpawnujPotwory = true;
            // Paired with ZniszczElementPoSpawnie, this limits the grave to two monsters, after
            // which it turns into rubble.
            z.MaxSpawnow = 2;
            z.ZniszczElementPoSpawnie = true;
            z.Zgliszcza = Grafika("Zasadzka_Zgliszcza");
            z.Efekty.Add(PotworyPoziomu.Prefab("Pulapki/Efekt"));
            z.DzwiekAktywacji = Resources.Load<AudioClip>("Dzwieki/zasadzka");
            return grob;
        }

        /// <summary>Fabryka potworow: co 3 s, gdy gracz jest blizej niz 12 i zyje mniej niz 4 jej potwory, wypuszcza potwora; 200 zycia, niszczeje z kazdym trafieniem.</summary>
        static GameObject Fabryka()
        {
            GameObject fabryka = Obiekt("Fabryka", EPhisycLayer.ElementNiszczony, ESortingLayer.SrodowiskoNiskie, typeof(FabrykaPotworow));
            // Unity throws when setting a tag that is not defined in the project's tag list, so
            // "ElementNiszczony" must exist there. Fabryka, Plot and Beczka all share this tag
            // with the ElementNiszczony layer.
            fabryka.tag = "ElementNiszczony";
            FabrykaPotworow f = fabryka.GetComponent<FabrykaPotworow>();
            f.Render = fabryka.GetComponent<SpriteRenderer>();
            f.Kolider = Kloc(fabryka, 1);
            f.IloscZycia = 200;
            f.ElementyZniszczenia = Grafiki("Fabryka", 3);
            // Three destruction sprites are paired with three default effect entries, one for each
            // damage stage.
            f.EfektyZniszczenia = new[] { new EfektUstawianyraz(), new EfektUstawianyraz(), new EfektUstawianyraz() };
            f.Zgliszcza = Grafika("Fabryka_Zgliszcza");
            f.PozycjaSpawnu = Definicje.Obiekt("PozycjaSpawnu", fabryka.transform).transform;
            // The spawn point is 0.9 below the centre, past the 0.5 half-side of the 1-unit box,
            // so new monsters appear outside the factory's collider and not inside it.
            f.PozycjaSpawnu.localPosition = new Vector3(0, -0.9f, 0);
            f.EfektSpawnu = PotworyPoziomu.Prefab("Pulapki/Efekt");
            f.DzwiekSpawnu = Resources.Load<AudioClip>("Dzwieki/fabryka");
            return fabryka;
        }

        /// <summary>Plot: zaslania przejscie; co drugie trafienie peka bardziej (dwie grafiki), po szostym sie rozpada i zwalnia graf.</summary>
        static GameObject Plot()
        {
            // Although the element type is SkrzynkaNiszczona, the component is DestroyableElement
            // with a hit counter and no life value.
            GameObject plot = Obiekt("Plot", EPhisycLayer.ElementNiszczony, ESortingLayer.SrodowiskoNiskie, typeof(DestroyableElement));
            plot.tag = "ElementNiszczony";
            Kloc(plot, 0.8f);
            DestroyableElement d = plot.GetComponent<DestroyableElement>();
            d.LicznikZniszcenia = true;
            d.UdezenNaZmianeGrafiki = 2;
            d.ElementyZniszczenia = Grafiki("Plot", 2);
            d.Zgliszcza = Grafika("Plot_Zgliszcza");
            return plot;
        }

        /// <summary>Wozek: stoi jak przeszkoda, az gracz w niego wejdzie - wtedy dostaje cialo i da sie go pchac.</summary>
        static GameObject Wozek()
        {
            // It is built on the static layer and takes only a sprite and a box here; switching to
            // a pushable body is left to KolizjaRigidbody.
            GameObject wozek = Obiekt("Wozek", EPhisycLayer.ElementyStatyczne, ESortingLayer.SrodowiskoNiskie, typeof(KolizjaRigidbody));
            Kloc(wozek, 0.8f);
            wozek.GetComponent<KolizjaRigidbody>().Render = wozek.GetComponent<SpriteRenderer>();
            return wozek;
        }

        /// <summary>Beczka: trafiona wybucha (promien 3,5) - bije potwory i gracza (najwyzej 25 % jego zycia) i parzy go.</summary>
        static GameObject Beczka()
        {
            GameObject beczka = Obiekt("Beczka", EPhisycLayer.ElementNiszczony, ESortingLayer.SrodowiskoNiskie, typeof(BeczkaWybuchajaca));
            beczka.tag = "ElementNiszczony";
            BeczkaWybuchajaca b = beczka.GetComponent<BeczkaWybuchajaca>();
            b.Render = beczka.GetComponent<SpriteRenderer>();
            // The barrel's box is smaller than the 0.8 crates, so it fills less of the room's free
            // space.
            b.Kolider = Kloc(beczka, 0.6f);
            b.Zgliszcza = Grafika("Beczka_Zgliszcza");
            b.ZucajDebufyNaGracza = true;
            // The slow debuff and the blast effect are looked up by name each time a barrel is
            // built, so the prefabs registered in Zarejestruj must already exist.
            b.Debufy.Add(PotworyPoziomu.Prefab("Potwory/Debufy/Spowolnienie"));
            b.SpawnujObiekty = true;
            b.Obiekty.Add(PotworyPoziomu.Prefab("Pulapki/Efekt"));
            b.ClipObrazen = Resources.Load<AudioClip>("Dzwieki/wybuch");
            return beczka;
        }

        /// <summary>Laser: slup z promieniem dlugosci 4, ktory obraca sie 40 stopni na sekunde i co pol sekundy bije gracza na swojej drodze.</summary>
        static GameObject LaserObrotowy()
        {
            GameObject slup = Obiekt("Laser", EPhisycLayer.ElementyStatyczne, ESortingLayer.SrodowiskoNiskie, typeof(Laser));
            Kloc(slup, 0.5f);
            // The beam is a child with its own renderer on EfektyNadGraczem, so it draws above the
            // player while the pillar stays on SrodowiskoNiskie. Rotating the child turns only the
            // beam.
            GameObject promien = Definicje.Obiekt("Promien", slup.transform, typeof(SpriteRenderer));
            promien.GetComponent<SpriteRenderer>().sprite = Grafika("Laser_Promien");
            promien.GetComponent<SpriteRenderer>().sortingLayerName = LayerHelper.SortLayerToString(ESortingLayer.EfektyNadGraczem);
            Laser l = slup.GetComponent<Laser>();
            l.ObiektLasera = promien.transform;
            l.PromienLasera = 4;
            // At 40 degrees per second the beam makes a full turn every 360 / 40 = 9 s.
            l.SzybkoscRotacji = 40;
            l.Obrazenia = 5;
            l.OgraniczCzasowowBicie = false;
            // With OgraniczCzasowowBicie off, Licznik(0.5f) alone spaces the hits, so a player
            // standing in the beam takes at most two hits of 5 per second.
            l.OdstepObrazen = new Licznik(0.5f);
            l.DzwiekObrazenGracza = Resources.Load<AudioClip>("Dzwieki/laser");
            return slup;
        }

        /// <summary>Trujaca mgla: gracz w promieniu 2 ma wolniejsza regeneracje energii, potwory w niej sa szybsze.</summary>
        static GameObject Mgla()
        {
            // The fog has no collider or ElementKolizja, so it never blocks space and works only
            // by range. The Promien set below decides who is affected.
            GameObject mgla = Obiekt("Mgla", EPhisycLayer.UIIgnore, ESortingLayer.EfektyNadGraczem, typeof(DebuffFieldOnPlayer));
            DebuffFieldOnPlayer d = mgla.GetComponent<DebuffFieldOnPlayer>();
            d.Promien = 2;
            // A 0.25 s interval means the debuff and buffs are reapplied four times a second while
            // a target stays within radius 2.
            d.OdstepBufowania = new Licznik(0.25f);
            d.Debufy = new List<TypDebufu> { new TypDebufu { Opis = "Mgla", Statystyka = PotworyPoziomu.StatystykaGracza(EStatystykaGraczaTyp.RegeneracjaEnergi, -8) } };
            d.ApplyOnMonsters = true;
            d.BufyPotworow.Add(PotworyPoziomu.StatystykaPotwora(EEnemyStatistic.Predkosc, 1));
            d.DzwiekBufa = Resources.Load<AudioClip>("Dzwieki/mgla");
            return mgla;
        }

        /// <summary>Waza: pocisk gracza ja rozbija (czasem z lootem); przez trigger pocisk leci dalej.</summary>
        static GameObject Waza()
        {
            // It sits on ElementSpecjalny with a trigger circle, so bodies pass through and only
            // overlap events reach OzdobaNiszczona.
            GameObject waza = Obiekt("Waza", EPhisycLayer.ElementSpecjalny, ESortingLayer.SrodowiskoNiskie, typeof(CircleCollider2D), typeof(OzdobaNiszczona));
            CircleCollider2D kolider = waza.GetComponent<CircleCollider2D>();
            kolider.radius = 0.3f;
            kolider.isTrigger = true;
            ElementKolizja kolizja = waza.AddComponent<ElementKolizja>();
            kolizja.Circle = kolider;
            // KolizJakTrigger marks the generator entry as a trigger, matching the collider above.
            kolizja.KolizJakTrigger = true;
            return waza;
        }

        /// <summary>Drzewo: pien zaslania przejscie, korona (trigger) blednie do polowy, gdy stoi pod nia gracz albo potwor.</summary>
        static GameObject Drzewo()
        {
            // The 1.2 trigger circle on the root sets where PlayerHitAlpha reacts. Blocking comes
            // only from the trunk child, so the crown never stops movement.
            GameObject drzewo = Obiekt("Drzewo", EPhisycLayer.ElementSpecjalny, ESortingLayer.DrzewaOtaczajace, typeof(CircleCollider2D), typeof(PlayerHitAlpha));
            CircleCollider2D korona = drzewo.GetComponent<CircleCollider2D>();
            korona.radius = 1.2f;
            korona.isTrigger = true;
            GameObject pien = Definicje.Obiekt("Pien", drzewo.transform);
            // The trunk moves to the static layer while the root stays on ElementSpecjalny. That
            // lets the 0.4 box block movement without the crown's trigger doing so.
            pien.layer = (int)EPhisycLayer.ElementyStatyczne;
            Kloc(pien, 0.4f);
            return drzewo;
        }

        // ---------------------------------------------------------------- sekrety

        /// <summary>
        /// Arena walki: gdy gracz wejdzie na srodek, przychodza trzy fale potworow (oznaczonych znacznikiem) z czterech
        /// stron areny; po ostatniej arena daje nagrode: loot, 50 zlota i zmienia grafike.
        /// </summary>
        static GameObject Arena()
        {
            // The arena is floor decoration on ElementyPodloza. QuestReward sits on the same
            // object so ArenaWalki can hand out the reward set up below.
            GameObject arena = Obiekt("Arena", EPhisycLayer.ElementSpecjalny, ESortingLayer.ElementyPodloza, typeof(CircleCollider2D), typeof(QuestReward), typeof(ArenaWalki));
            CircleCollider2D kolider = arena.GetComponent<CircleCollider2D>();
            kolider.radius = 0.8f;
            kolider.isTrigger = true;
            ElementKolizja kolizja = arena.AddComponent<ElementKolizja>();
            kolizja.Circle = kolider;
            // ExtraRadius 50 asks the generator to keep a far larger clearance than the 0.8
            // trigger, which leaves room for the waves around it.
            kolizja.ExtraRadius = 50;
            kolizja.KolizJakTrigger = true;
            ArenaWalki a = arena.GetComponent<ArenaWalki>();
            a.Aktywacja = ETypAktywacjiAreny.TriggerEnter;
            a.Render = arena.GetComponent<SpriteRenderer>();
            a.ZmienGrafikePoWygranej = true;
            a.Sprajt = Grafika("Arena_Wygrana");
            a.IkonaMarkera = Grafika("Arena_Znacznik");
            a.DzwiekAktywacji = Resources.Load<AudioClip>("Dzwieki/arena_start");
            a.DzwiekZakonczenia = Resources.Load<AudioClip>("Dzwieki/arena_koniec");
            // The four spawn points lie 2 units from the centre along both axes, outside the 0.8
            // trigger. Monsters therefore appear around the player and not on the activation spot.
            foreach (Vector2 p in new[] { new Vector2(2, 0), new Vector2(-2, 0), new Vector2(0, 2), new Vector2(0, -2) })
            {
                Transform spawn = Definicje.Obiekt("Spawn", arena.transform).transform;
                spawn.localPosition = p;
                a.PozycjeSpawnu.Add(spawn);
            }
            // Three entries, one per wave as the class summary reads: two Ogar, then two Strzelec,
            // then one Truposz.
            a.Potwory.Add(new ArenaElementWalki { Ilosc = 2, Obiket = PotworyPoziomu.Prefab(PotworyPoziomu.Ogar) });
            // ZmienKolor points at the arena's own renderer, so during this wave the floor is
            // tinted (1, 0.7, 0.7), a pale red.
            a.Potwory.Add(new ArenaElementWalki { Ilosc = 2, Obiket = PotworyPoziomu.Prefab(PotworyPoziomu.Strzelec), ZmienKolor = true, Render = a.Render, Kolor = new Color(1, 0.7f, 0.7f) });
            a.Potwory.Add(new ArenaElementWalki { Ilosc = 1, Obiket = PotworyPoziomu.Prefab(PotworyPoziomu.Truposz), TypPotwora = EEnemySkilType.Zadki });
            QuestReward nagroda = arena.GetComponent<QuestReward>();
            // Nagroda runs after Rewards is assigned; both point at the same QuestReward
            // component, so the order of the two lines does not matter.
            a.Rewards = nagroda;
            Nagroda(nagroda, 50);
            return arena;
        }

        /// <summary>Nagroda: loot (po jednym z podstawowych i wszystkich) i zloto z napisem.</summary>
        public static void Nagroda(QuestReward nagroda, int zloto)
        {
            // Nagroda is public, so other rewards built in code share this setup and differ only
            // in gold.
            nagroda.SpawnujItemy = true;
            // Both entries have chance 100, so every win drops one roll from the basic group and
            // one from all items.
            nagroda.ItemySpawnowane = new[]
            {
                new ItemsGeneratorType { Grupa = EItemyLosowane.Podstawowa, SznasaNaWypadniecie = 100 },
                new ItemsGeneratorType { Grupa = EItemyLosowane.Wszytskie, SznasaNaWypadniecie = 100 },
            };
            nagroda.SpawnujDodatkoweRewardy = true;
            nagroda.DodatkoweRewardy.Add(new QuestRewardSimple
            {
                DodatkoaWartosc = EQuestRewardType.Zloto, Wartosc = zloto, KomunikatWartosci = new KomunikatGUI("s_zloto", 1, EGuiColorTextCue.Zloto),
            });
            nagroda.DzwiekWypadnieciaItemu = Resources.Load<AudioClip>("Dzwieki/nagroda");
        }

        /// <summary>Uciekinier: spi jako przeszkoda, budzi sie, gdy gracz podejdzie na 3, i ucieka losowymi sciezkami; trafiony gubi zloto, po 15 s znika w portalu.</summary>
        static GameObject Uciekinier()
        {
            // Seeker and Animator come from the component list so ElementUciekajacy can be handed
            // references to them below; Obiekt adds the renderer.
            GameObject u = Obiekt("Uciekinier", EPhisycLayer.ElementSpecjalny, ESortingLayer.PotworyChodzace, typeof(CircleCollider2D), typeof(Seeker), typeof(Animator), typeof(ElementUciekajacy));
            // The "Potwor" tag lets it be treated like the other monsters, so the tag must exist
            // in the project.
            u.tag = "Potwor";
            CircleCollider2D kolider = u.GetComponent<CircleCollider2D>();
            kolider.radius = 0.35f;
            // This collider stays solid, unlike the vase and the arena, so the sleeping creature
            // blocks its spot.
            u.AddComponent<ElementKolizja>().Circle = kolider;
            ElementUciekajacy e = u.GetComponent<ElementUciekajacy>();
            e.Render = u.GetComponent<SpriteRenderer>();
            e.Pozycja = u.transform;
            e.PathSeeker = u.GetComponent<Seeker>();
            e.Animacja = u.GetComponent<Animator>();
            // The portal prefab lasts 1 s against 0.5 s for the common effect.
            e.EfektPortalu = PotworyPoziomu.Prefab("Pulapki/Portal");
            e.Zwloki = Grafiki("Uciekinier_Zwloki", 3);
            e.Zycie = 60;
            // ItemKlucz makes the drop a specific item, PrzedmiotyPoziomu.Zloto, rather than a
            // roll from a group; chance 100 means every drop event yields it.
            e.ItemyZucane.Add(new ItemsGeneratorType { ItemKlucz = true, KluczItemu = PrzedmiotyPoziomu.Zloto, SznasaNaWypadniecie = 100 });
            e.DzwiekObudzenia = Resources.Load<AudioClip>("Dzwieki/uciekinier");
            return u;
        }
    }
}
