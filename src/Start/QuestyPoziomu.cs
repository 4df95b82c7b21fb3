/*
 * Registers the quest, old-man and pet content with the engine, then adds it to the level
 * generator. Zarejestruj first registers prefab factories under "Questy/..." and
 * "Potwory/Statusy/..." keys. It then adds map elements, pet items and the quest window, which
 * refer back to those factories by the same keys through PotworyPoziomu.Prefab. The factories only
 * build and wire components: quest givers get QuestSimpleController with a marker and rewards,
 * statuses and the shield are particle-timed debuffs, and each pet gets a PetController driven by
 * a PetSimpleBuffer. Attacking pets use the bite and a status prefab, and the shielding pet uses
 * the shield prefab.
 */
using System;
using System.Collections.Generic;
using Elementy;
using Enemies;
using Itemy;
using LevelGui;
using Pety;
using Questy;
using Specjalne;
using UnityEngine;
using UnityEngine.UI;

namespace Start
{
    /// <summary>
    /// Questy, dziadek i pety ("Questy/NAZWA"): zielarz (zbierz trzy ziela w jego pokoju) i lowca (zabij trzy oznaczone
    /// potwory w innym pokoju) w grupie SpecialneCzeste, dziadek, ktory obraca sie do gracza i mowi swoje kwestie (grupa
    /// ElementyPlayera), okno questa w GUI poziomu; pety (itemy grupy Pet): Chochlik, Sopelek i Urocznik gryza potwory
    /// (PlayerAoe gracza) i kladą na nie strach, zamrozenie albo urok, Duszek oslania gracza tarcza odpornosci.
    /// </summary>
    public static class QuestyPoziomu
    {
        /// <summary>
        /// Item keys of the pets. Stripping the "_1_n" suffix gives the prefab name registered
        /// below, e.g. "Pet_Sopelek_1_n" becomes "Questy/Pet_Sopelek".
        /// </summary>
        public static readonly string[] Pety = { "Pet_Chochlik_1_n", "Pet_Sopelek_1_n", "Pet_Urocznik_1_n", "Pet_Duszek_1_n" };

        /// <summary>
        /// Factories are registered before the element and item entries that look them up by key,
        /// so every key used in the second half has a matching RegisterPrefab call above.
        /// </summary>
        public static void Zarejestruj()
        {
            Engine.RegisterPrefab("Questy/Ziele", Ziele);
            // Both quest givers share one factory; the flag selects the herb quest (false) or the
            // monster quest (true).
            Engine.RegisterPrefab("Questy/Zielarz", () => Zleceniodawca("Zielarz", false));
            Engine.RegisterPrefab("Questy/Lowca", () => Zleceniodawca("Lowca", true));
            Engine.RegisterPrefab("Questy/Dziadek", Dziadek);
            // The last argument is the particle duration in seconds, which is how long the status
            // lasts: fear 3, freeze 2, charm 8.
            Engine.RegisterPrefab("Potwory/Statusy/Strach", () => Status("Strach", EEnemyStatistic.Fear, 3));
            Engine.RegisterPrefab("Potwory/Statusy/Zamrozenie", () => Status("Zamrozenie", EEnemyStatistic.Zamrozenie, 2));
            Engine.RegisterPrefab("Potwory/Statusy/Urok", () => Status("Urok", EEnemyStatistic.PlayerFriendly, 8));
            Engine.RegisterPrefab("Questy/Ugryzienie", Ugryzienie);
            Engine.RegisterPrefab("Questy/Tarcza", Tarcza);
            // The three attacking pets differ only in the status prefab their bite leaves on a
            // monster.
            Engine.RegisterPrefab("Questy/Pet_Chochlik", () => Pet("Pet_Chochlik", "Potwory/Statusy/Strach"));
            Engine.RegisterPrefab("Questy/Pet_Sopelek", () => Pet("Pet_Sopelek", "Potwory/Statusy/Zamrozenie"));
            Engine.RegisterPrefab("Questy/Pet_Urocznik", () => Pet("Pet_Urocznik", "Potwory/Statusy/Urok"));
            Engine.RegisterPrefab("Questy/Pet_Duszek", PetOslaniajacy);

            // Only the herbalist entry carries the "Questy" limits; the hunter entry below is
            // added to the same group without its own limits info.
            PrefabyPoziomu.DodajElement(EElementGroup.SpecialneCzeste, () => Element("zielarz", "Questy/Zielarz", EElementType.SpecialneCzeste), () => Limity("Questy", EElementGroup.SpecialneCzeste));
            PrefabyPoziomu.DodajElement(EElementGroup.SpecialneCzeste, () => Element("lowca", "Questy/Lowca", EElementType.SpecialneCzeste));
            PrefabyPoziomu.DodajElement(EElementGroup.ElementyPlayera, () => Element("dziadek", "Questy/Dziadek", EElementType.Event), () => Limity("Dziadek", EElementGroup.ElementyPlayera));
            foreach (string pet in Pety)
            {
                // Each deferred lambda captures its own key, so every item entry builds the pet
                // named in its own iteration.
                string klucz = pet;
                // "_1_n" is removed to reach the body prefab, e.g. "Pet_Duszek_1_n" resolves to
                // "Questy/Pet_Duszek", the PetOslaniajacy factory.
                PrefabyPoziomu.DodajItem(EItemGroup.Pet, () => PrefabyPoziomu.Item(klucz, EItemType.Pet, ERodzajItemu.Pet, PotworyPoziomu.Prefab("Questy/" + klucz.Replace("_1_n", "")), 0, 0));
            }
            // The quest window is wired when the level scene is built, not when a prefab is
            // instantiated.
            PrefabyPoziomu.DodajDoSceny(OknoQuestu);
        }

        static MapElement Element(string klucz, string prefab, EElementType typ)
        {
            return PrefabyPoziomu.ElementMapy(klucz, prefab, typ, 1);
        }

        /// <summary>Jeden na poziom, w dowolnym pokoju poza pokojami bossa.</summary>
        static LevelGeneratorElementsInfo Limity(string nazwa, EElementGroup grupa)
        {
            // Each Vector2 is a 1..1 range, so the element appears exactly once in a room and once
            // in the level, with certain appearance (100).
            return new LevelGeneratorElementsInfo
            {
                Nazwa = nazwa, Grupa = grupa, ProcentowaIloscLosowan = 40, SzansaNaWystapienie = 100,
                OgraniczIloscWystapienPokoj = true, IloscWystapienwPokoj = new Vector2(1, 1),
                OgraniczIloscWystapienPoziom = true, IloscWystapienPoziom = new Vector2(1, 1),
            };
        }

        // ---------------------------------------------------------------- questy

        /// <summary>Ziele questa: dotkniete przez gracza znika z napisem "+1".</summary>
        static GameObject Ziele()
        {
            // The herb is a small trigger circle; QuestElementDestroyOnTrigger removes it on touch
            // and shows the "q_ziele" message with value 1.
            GameObject ziele = PulapkiPoziomu.Obiekt("Ziele", EPhisycLayer.ElementSpecjalny, ESortingLayer.ElementyPodloza, typeof(CircleCollider2D), typeof(QuestElementDestroyOnTrigger));
            CircleCollider2D kolider = ziele.GetComponent<CircleCollider2D>();
            kolider.radius = 0.3f;
            kolider.isTrigger = true;
            ziele.GetComponent<QuestElementDestroyOnTrigger>().Komunikat = new KomunikatGUI("q_ziele", 1, EGuiColorTextCue.AkcjiItemu);
            return ziele;
        }

        /// <summary>
        /// Zleceniodawca questa: trigger dotyku pokazuje okno questa; przy odejsciu quest sie zaczyna (ziela w tym pokoju
        /// albo trzy oznaczone potwory w innym), znacznik nad glowa i ikona na mapie; po oddaniu nagroda (loot i zloto).
        /// </summary>
        static GameObject Zleceniodawca(string nazwa, bool potwory)
        {
            // The radius-1 trigger is also handed to ElementKolizja as a trigger, so touching the
            // giver fires the quest logic without physically blocking the player.
            GameObject npc = PulapkiPoziomu.Obiekt(nazwa, EPhisycLayer.ElementSpecjalny, ESortingLayer.PotworyChodzace, typeof(CircleCollider2D), typeof(QuestReward), typeof(QuestSimpleController));
            CircleCollider2D kolider = npc.GetComponent<CircleCollider2D>();
            kolider.radius = 1;
            kolider.isTrigger = true;
            ElementKolizja kolizja = npc.AddComponent<ElementKolizja>();
            kolizja.Circle = kolider;
            kolizja.KolizJakTrigger = true;

            GameObject marker = PulapkiPoziomu.Obiekt("Marker", EPhisycLayer.ElementSpecjalny, ESortingLayer.PociskiSpeleWysokie, typeof(QuestMarkerController));
            // Passing false keeps local coordinates, so the marker sits 0.8 units above the giver
            // and moves with it.
            marker.transform.SetParent(npc.transform, false);
            marker.transform.localPosition = new Vector3(0, 0.8f, 0);
            QuestMarkerController znacznik = marker.GetComponent<QuestMarkerController>();
            // The marker controller switches this object's sprite between the not-done and done
            // graphics.
            znacznik.Marker = marker;
            znacznik.MarkerRender = marker.GetComponent<SpriteRenderer>();
            znacznik.QuestMarkerNieWykonany = PulapkiPoziomu.Grafika("Quest_NieWykonany");
            znacznik.QuestMarkerWykonany = PulapkiPoziomu.Grafika("Quest_Wykonany");

            QuestSimpleController q = npc.GetComponent<QuestSimpleController>();
            q.GraphicController = znacznik;
            q.Rewards = npc.GetComponent<QuestReward>();
            // The monster quest pays 60, the herb quest 30.
            PulapkiPoziomu.Nagroda(q.Rewards, potwory ? 60 : 30);
            // "Lowca" gives the key "q_lowca", with description keys "q_lowca_opis" and
            // "q_lowca_koniec"; the icon sprite is "Lowca_Ikona".
            string klucz = "q_" + nazwa.ToLower();
            q.Quest = new QuestGry { Nazwa = klucz, OpisNieWykonany = klucz + "_opis", OpisWykonany = klucz + "_koniec", Ikona = PulapkiPoziomu.Grafika(nazwa + "_Ikona") };
            if (potwory)
            {
                // Monster quest: no collectible objects; three monsters spawn in a random room and
                // their spawner is marked with the "Quest_Cel" icon.
                q.SpawnujObiektQuestowy = false;
                q.SpawnujPotwory = true;
                q.IloscPotworow = 3;
                q.PokujSpawnowania = EPokujQuesta.Losowy;
                q.MarkujSpawnera = true;
                q.IkonaMarkera = PulapkiPoziomu.Grafika("Quest_Cel");
            }
            else
            {
                // Herb quest: three herb prefabs spawn in the giver's own room.
                q.ObiketQuestowy = PotworyPoziomu.Prefab("Questy/Ziele");
                q.IloscObiektowQuestowych = 3;
                q.PokujSpawnowania = EPokujQuesta.TenSamPokuj;
            }
            q.QuestMapaNieWykonany = PulapkiPoziomu.Grafika("Mapa_Quest");
            q.QuestMapaWykonany = PulapkiPoziomu.Grafika("Mapa_QuestWykonany");
            // After the quest is handed in, the giver's own renderer switches to the "_Zadowolony"
            // sprite, e.g. "Zielarz_Zadowolony".
            q.PodmienGrafike = true;
            q.RenderDoPodmiany = npc.GetComponent<SpriteRenderer>();
            q.SprajtPodmiany = PulapkiPoziomu.Grafika(nazwa + "_Zadowolony");
            q.WziecieQuesta = Resources.Load<AudioClip>("Dzwieki/quest_wziety");
            q.OdddanieQuesta = Resources.Load<AudioClip>("Dzwieki/quest_oddany");
            return npc;
        }

        /// <summary>Dziadek: obraca sie do gracza (przy dotyku i co 5 s), a gdy gracz stoi blizej niz 3 - dymek z jego kwestia.</summary>
        static GameObject Dziadek()
        {
            // Definicje.Obiekt takes no physics layer, so the layer is set by hand.
            GameObject dziadek = Definicje.Obiekt("Dziadek", null, typeof(CircleCollider2D), typeof(DziedekPortal));
            dziadek.layer = (int)EPhisycLayer.ElementSpecjalny;
            CircleCollider2D kolider = dziadek.GetComponent<CircleCollider2D>();
            kolider.radius = 1;
            kolider.isTrigger = true;
            ElementKolizja kolizja = dziadek.AddComponent<ElementKolizja>();
            kolizja.Circle = kolider;
            kolizja.KolizJakTrigger = true;
            // The body is a separate child so the turning script rotates only the visible sprite,
            // not the root with its trigger and speech bubble.
            GameObject cialo = PulapkiPoziomu.Obiekt("Dziadek_Cialo", EPhisycLayer.ElementSpecjalny, ESortingLayer.PotworyChodzace);
            cialo.transform.SetParent(dziadek.transform, false);

            // A world-space canvas makes the 4x1 bubble live in the scene 1.2 units above the old
            // man instead of on the screen overlay.
            GameObject dymek = Definicje.Obiekt("Dymek", dziadek.transform, typeof(RectTransform), typeof(Canvas));
            dymek.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            dymek.transform.localPosition = new Vector3(0, 1.2f, 0);
            ((RectTransform)dymek.transform).sizeDelta = new Vector2(4, 1);
            // A 70%-opaque black frame fills the bubble behind the text.
            Image ramka = Kanwa.Obraz(Kanwa.Pelny("Obramowka", dymek.transform), new Color(0, 0, 0, 0.7f));
            Text tekst = Kanwa.Pelny("Dialog", dymek.transform).gameObject.AddComponent<Text>();
            tekst.alignment = TextAnchor.MiddleCenter;
            // The text ignores raycasts, so the bubble does not catch UI pointer events.
            tekst.raycastTarget = false;

            DziedekPortal d = dziadek.GetComponent<DziedekPortal>();
            d.ObiektObracany = cialo.transform;
            d.OffsetKonta = 90;
            d.WyswietlanyDialog = tekst;
            d.Obramowka = ramka;
            return dziadek;
        }

        /// <summary>Okno questa w GUI poziomu: ikona i imie zleceniodawcy, tekst pisany litera po literze.</summary>
        static void OknoQuestu()
        {
            // Requires a LevelNewGUIControler already in the scene, whose quest window is then
            // filled in.
            LevelGUIQuestWindow okno = UnityEngine.Object.FindObjectOfType<LevelNewGUIControler>().OknoQuestu;
            RectTransform r = (RectTransform)okno.transform;
            okno.OknoGlowne = okno.GetComponent<Image>();
            // Layout is measured from the window's top edge via sizeDelta.y. For a height of 400
            // the icon sits at y 290, the name at y 330, and the dialog spans from 20 up to 250
            // units high.
            okno.Ikona = Kanwa.Obraz(Kanwa.Panel("Ikona", r, 20, r.sizeDelta.y - 110, 90, 90), Color.white);
            okno.NazwaNPC = Kanwa.Napis("NazwaNPC", r, 130, r.sizeDelta.y - 70, r.sizeDelta.x - 150, 40, "", 30);
            okno.DialogText = Kanwa.Napis("Dialog", r, 20, 20, r.sizeDelta.x - 40, r.sizeDelta.y - 150, "", 22);
        }

        // ---------------------------------------------------------------- statusy i pety

        /// <summary>Status potwora (dziecko potwora): zmienia jego statystyke, poki trwaja jego czasteczki.</summary>
        static GameObject Status(string nazwa, EEnemyStatistic typ, float czas)
        {
            // Duration is the particle system's, and DestroyAfterParticlesEnd removes the object
            // when the particles end, which takes the debuff with it.
            GameObject status = PulapkiPoziomu.Obiekt(nazwa, EPhisycLayer.UIIgnore, ESortingLayer.EfektyNadGraczem, typeof(ParticleSystem), typeof(DestroyAfterParticlesEnd), typeof(EnemyDebuffStatystyka));
            status.GetComponent<ParticleSystem>().duration = czas;
            // Each status carries one monster statistic of its type with value 1.
            status.GetComponent<EnemyDebuffStatystyka>().Debufy = new List<EnemyTypStatystyki> { PotworyPoziomu.StatystykaPotwora(typ, 1) };
            return status;
        }

        /// <summary>Ugryzienie peta: pole gracza (PlayerAoe) o promieniu 1,5, bije potwory dwa razy, slabiej dalej od srodka.</summary>
        static GameObject Ugryzienie()
        {
            PlayerAoe aoe = PulapkiPoziomu.Obiekt("Ugryzienie", EPhisycLayer.UIIgnore, ESortingLayer.EfektyPodGraczem, typeof(PlayerAoe)).GetComponent<PlayerAoe>();
            // Damage falls from 15 at the centre to 5 at the 1.5 edge.
            aoe.Obrazenia = 15;
            aoe.MinimalneObrazenia = 5;
            aoe.PromienObrazen = 1.5f;
            // With a 1 s lifetime and a 0.5 s interval, damage is applied twice, as stated above.
            aoe.OdstepAplikacjiObrazen = 0.5f;
            aoe.CzasZycia = 1;
            aoe.DzwiekPojawienia = Resources.Load<AudioClip>("Dzwieki/ugryzienie");
            return aoe.gameObject;
        }

        /// <summary>Tarcza odpornosci na graczu: 3 s odpornosci, potem PlayerImmune zdejmuje efekt, gdy skoncza sie czasteczki.</summary>
        static GameObject Tarcza()
        {
            GameObject tarcza = PulapkiPoziomu.Obiekt("Tarcza", EPhisycLayer.UIIgnore, ESortingLayer.EfektyNadGraczem, typeof(ParticleSystem), typeof(PlayerImmune), typeof(PlayerDebuffStatystyka));
            // The immunity lasts as long as these 3-second particles.
            tarcza.GetComponent<ParticleSystem>().duration = 3;
            tarcza.GetComponent<PlayerDebuffStatystyka>().Debufy = new List<TypDebufu>
            {
                new TypDebufu { Opis = "Tarcza", Statystyka = PotworyPoziomu.StatystykaGracza(EStatystykaGraczaTyp.Immune, 1) },
            };
            return tarcza;
        }

        /// <summary>
        /// Body shared by all pets: the controller moves it (speed 2, attack speed 4) and brings it
        /// back toward the player beyond 6 units. PetSimpleBuffer is linked to it to drive buffs
        /// and attacks.
        /// </summary>
        static GameObject CialoPeta(string nazwa)
        {
            GameObject pet = PulapkiPoziomu.Obiekt(nazwa, EPhisycLayer.UIIgnore, ESortingLayer.PotworyLatajaceWysokie, typeof(Animator), typeof(PetController), typeof(PetSimpleBuffer));
            PetController kontroler = pet.GetComponent<PetController>();
            kontroler.Animacja = pet.GetComponent<Animator>();
            kontroler.PlayerRange = new Vector2(2, 2);
            kontroler.Predkosc = 2;
            kontroler.PredkoscAtaku = 4;
            kontroler.PlayerReturnDistance = 6;
            pet.GetComponent<PetSimpleBuffer>().Kontroler = kontroler;
            return pet;
        }

        /// <summary>Pet atakujacy: co 2-4 s leci do potwora blisko siebie (a gdy go nie ma - blisko gracza), gryzie go i kladzie status.</summary>
        static GameObject Pet(string nazwa, string status)
        {
            GameObject pet = CialoPeta(nazwa);
            PetSimpleBuffer b = pet.GetComponent<PetSimpleBuffer>();
            // Targets monsters first and falls back to the player; it searches a radius of 6, acts
            // from distance 1 and waits a random 2-4 s between uses.
            b.PriorytetyZbieraniaObiektow = EPetColisionTeker.PotworPotemGracz;
            b.PromeinBufowania = 6;
            b.DystansByfowania = 1;
            b.OdstepBufowania = new Vector2(2, 4);
            b.Buff = PotworyPoziomu.Prefab(status);
            // Besides leaving the status, it spawns the bite area as its attack.
            b.SkilAtak = PotworyPoziomu.Prefab("Questy/Ugryzienie");
            return pet;
        }

        /// <summary>Duszek: co 6-9 s leci do gracza i oslania go tarcza odpornosci.</summary>
        static GameObject PetOslaniajacy()
        {
            GameObject pet = CialoPeta("Pet_Duszek");
            PetSimpleBuffer b = pet.GetComponent<PetSimpleBuffer>();
            // BuffPlayer sends the shield to the player; no buff radius is set here, unlike the
            // attacking pets.
            b.BuffPlayer = true;
            b.PriorytetyZbieraniaObiektow = EPetColisionTeker.GraczPotemPotwor;
            b.DystansByfowania = 1;
            // The shield comes every 6-9 s, while its effect lasts 3 s.
            b.OdstepBufowania = new Vector2(6, 9);
            b.Buff = PotworyPoziomu.Prefab("Questy/Tarcza");
            return pet;
        }
    }
}
