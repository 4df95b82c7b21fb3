/*
 * Tests the talent system: how experience, talents and stat points reach the player and how they
 * are restored on a new level. The helpers place a disabled player controller, send a damage event
 * and read back the changed amount, and kill a component's object with huge damage. One test plays
 * a new game from the menu through kills, a hunter quest and the boss to the first level-up. The
 * others learn, unlearn and restore a talent and a stat point, checking that each comes back
 * exactly once.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using Itemy;
using Questy;
using UnityEngine;
using Xunit;

namespace Testy
{
    [Collection("Gra")]
    public class TalentyTests
    {
        /// <summary>Gracz na scenie: PlayerControler bez postaci, znaleziony jako Instance, potem wylaczony (nie ma czym grac).</summary>
        static GameObject Gracz()
        {
            GameObject gracz = new GameObject("Gracz");
            PlayerControler kontroler = gracz.AddComponent<PlayerControler>();
            // The new controller must become PlayerControler.Instance. It is disabled because it
            // has no character to control.
            Assert.Same(kontroler, PlayerControler.Instance);
            kontroler.enabled = false;
            return gracz;
        }

        static float ObrazeniaGracza(float obrazenia)
        {
            Event_PlayerTakeDamage dmg = new Event_PlayerTakeDamage(null, obrazenia, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Potwor);
            // Listeners may change Obrazenia on the shared event object, so the value read after
            // the broadcast is the modified damage.
            GameEvents.Broadcast<Event_PlayerTakeDamage>("Event_OnPlayerTakeDamage", dmg);
            return dmg.Obrazenia;
        }

        static void Zabij(Component c)
        {
            // BroadcastMessage sends 100000 damage to the component's object and all of its
            // children.
            c.BroadcastMessage("OnApplyDamage", new Event_ApplyDmg(100000, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Gracz));
        }

        [Fact]
        public void PotworyPierwszegoPoziomuQuestLowcyIBossDajaZNowejGryAwansIPunktTalentuWOknieT()
        {
            Gra.Zaladuj("NowaGra");
            Player.Frames(30);
            Player.Execute("click \"Graj\"");
            // Waits up to 300 frames for the game scene, stopping early once it has loaded.
            for (int i = 0; i < 300 && Application.loadedLevelName != "ScenaTestowa"; i++) Player.Frames(1);
            // Pause is turned off so that the following frames advance game time.
            GameSettings.DisablePause();
            Player.Frames(30);
            // A new game starts at level 0 with 0 XP.
            Assert.Equal((0, 0), (TalentsMenager.Instance.Poziom, TalentsMenager.Instance.XP));

            // Both monster types are gathered into one list before any of them is killed.
            foreach (Component potwor in Object.FindObjectsOfType<Monster>().Cast<Component>().Concat(Object.FindObjectsOfType<MonsterChodzacy>()).ToList()) Zabij(potwor);
            // quest lowcy: gracz odchodzi, zabija trzy oznaczone potwory i wraca po nagrode
            foreach (QuestSimpleController q in Object.FindObjectsOfType<QuestSimpleController>()) Object.Destroy(q.gameObject);
            Player.Frames(1);
            // The hunter is created outside the pool.
            GameObject lowca = ObjectPoolManager.CreatePooled(Resources.Load<GameObject>("Questy/Lowca"), PotworyTests.Miejsce(new Vector3(0, 0.5f, 0)), Quaternion.identity, EPoolOptions.DontUsePool);
            Transform bohater = PlayerControler.Instance.transform;
            Player.Frames(5);
            bohater.position = PotworyTests.Miejsce(new Vector3(2.5f, 0, 0));
            Player.Frames(3);
            // Each marked target is killed through its parent, which carries the monster.
            foreach (Specjalne.ObiektMarker cel in Object.FindObjectsOfType<Specjalne.ObiektMarker>()) Zabij(cel.transform.parent);
            Player.Frames(2);
            // The player returns to the hunter's x, half a unit below it, keeping its own z, which
            // triggers the reward.
            bohater.position = new Vector3(lowca.transform.position.x, lowca.transform.position.y - 0.5f, bohater.position.z);
            Player.Frames(3);
            Assert.Contains("text \"Złoto +60\"", Gra.Ekran());
            Zabij(GameObject.FindWithTag("Boss").transform);
            Player.Frames(5);

            // The kills, the quest and the boss together must raise the level from 0 to 1.
            Assert.Equal(1, TalentsMenager.Instance.Poziom);
            Player.Execute("key T");
            Player.Frames(1);
            // Opening the talent window with T must show one point.
            Assert.Contains("ui Text \"Punkty 1\"", Gra.Ekran());
        }

        [Fact]
        public void NauczonyTalentDzialaNaGraczuOduczonyPrzestajeANowyGraczDostajeGoRaz()
        {
            Gra.Zaladuj("EkranStartowy");
            // Builds a talent asset that carries ItemTalentBerserker and registers it under its
            // key.
            GameObject berserker = Engine.BuildAsset(() => new GameObject("TalentBerserker", typeof(ItemTalentBerserker)));
            TalentsMenager menager = new GameObject("TalentsMenager").AddComponent<TalentsMenager>();
            menager.Talenty.Add(new TalentOpis { Klucz = "talent_berserker", Talent = berserker });
            GameObject gracz = Gracz();
            TalentOpis talent = TalentsMenager.Instance.PobierzTalentOpis("talent_berserker");

            talent.Naucz();
            Assert.True(talent.IsEarned);
            // Learning the talent scales incoming player damage by 20%: 100 → 120. Its component
            // is attached under the player.
            Assert.Equal(120f, ObrazeniaGracza(100)); // +20% obrazen
            Assert.NotNull(gracz.GetComponentInChildren<ItemTalentBerserker>());

            talent.Oducz();
            Assert.False(talent.IsEarned);
            Assert.Equal(100f, ObrazeniaGracza(100));
            // The component is gone only after a frame has passed.
            Player.Frames(1);
            Assert.Null(gracz.GetComponentInChildren<ItemTalentBerserker>());

            // nowy poziom: gracz jest nowy, nauczony talent wraca na niego jeden raz
            talent.Naucz();
            Object.Destroy(gracz);
            Player.Frames(1);
            GameObject nowyGracz = Gracz();
            // Restoring twice must still leave a single talent component on the new player.
            TalentsMenager.Instance.PrzywrucTaleenty();
            TalentsMenager.Instance.PrzywrucTaleenty();
            Assert.Single(nowyGracz.GetComponentsInChildren<ItemTalentBerserker>());
        }

        [Fact]
        public void PunktStatystykiPodnosiGraczaNowyPoziomGoPrzywracaRazAResetZdejmuje()
        {
            Gra.Zaladuj("EkranStartowy");
            TypStatystyki punkt = (TypStatystyki)RuntimeHelpers.GetUninitializedObject(typeof(TypStatystyki)); // jak z inspektora
            punkt.Typ = EStatystykaGraczaTyp.Zycie;
            punkt.Rozaj = EstatystykaGraczaRodzaj.BufyAktywne;
            punkt.Wartosc = 10;
            TalentsMenager menager = new GameObject("TalentsMenager").AddComponent<TalentsMenager>();
            menager.Statystyki.Add(new TalentStatystyka { Klucz = "stat_zycie", RodzajStatystyki = punkt });
            PlayerStatistic staty = PlayerProfile.Instance.StatystykiGracza.StatystykiGracza; // zycie 100
            TalentStatystyka zycie = TalentsMenager.Instance.PobierzTalentStatystyka("stat_zycie");

            // Two learned points of +10 active life give 100 + 10 + 10 = 120.
            zycie.NauczStatystyke(true);
            zycie.NauczStatystyke(true);
            Assert.Equal(120f, staty.Zycie.FixedWartosc);

            // nowy poziom: statystyki postaci od nowa, punkty wracaja raz
            staty.ResetToDefault(new PlayerDefaulsStats());
            TalentsMenager.Instance.PrzywrucStatystyki();
            Assert.Equal(120f, staty.Zycie.FixedWartosc);

            // With the level set to 2, ResetStatystyk removes the points (life back to 100) and
            // the available stat points are expected to equal 2.
            TalentsMenager.Instance.Poziom = 2;
            TalentsMenager.Instance.ResetStatystyk();
            Assert.Equal(100f, staty.Zycie.FixedWartosc);
            Assert.Equal(2, TalentsMenager.Instance.PunktyStatystyk);
            // After a reset there is nothing left to restore, so life stays 100.
            TalentsMenager.Instance.PrzywrucStatystyki();
            Assert.Equal(100f, staty.Zycie.FixedWartosc);
        }
    }
}
