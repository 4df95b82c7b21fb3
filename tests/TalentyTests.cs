using System.Runtime.CompilerServices;
using Itemy;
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
            Assert.Same(kontroler, PlayerControler.Instance);
            kontroler.enabled = false;
            return gracz;
        }

        static float ObrazeniaGracza(float obrazenia)
        {
            Event_PlayerTakeDamage dmg = new Event_PlayerTakeDamage(null, obrazenia, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Potwor);
            GameEvents.Broadcast<Event_PlayerTakeDamage>("Event_OnPlayerTakeDamage", dmg);
            return dmg.Obrazenia;
        }

        [Fact]
        public void NauczonyTalentDzialaNaGraczuOduczonyPrzestajeANowyGraczDostajeGoRaz()
        {
            Gra.Zaladuj("EkranStartowy");
            GameObject berserker = Engine.BuildAsset(() => new GameObject("TalentBerserker", typeof(ItemTalentBerserker)));
            TalentsMenager menager = new GameObject("TalentsMenager").AddComponent<TalentsMenager>();
            menager.Talenty.Add(new TalentOpis { Klucz = "talent_berserker", Talent = berserker });
            GameObject gracz = Gracz();
            TalentOpis talent = TalentsMenager.Instance.PobierzTalentOpis("talent_berserker");

            talent.Naucz();
            Assert.True(talent.IsEarned);
            Assert.Equal(120f, ObrazeniaGracza(100)); // +20% obrazen
            Assert.NotNull(gracz.GetComponentInChildren<ItemTalentBerserker>());

            talent.Oducz();
            Assert.False(talent.IsEarned);
            Assert.Equal(100f, ObrazeniaGracza(100));
            Player.Frames(1);
            Assert.Null(gracz.GetComponentInChildren<ItemTalentBerserker>());

            // nowy poziom: gracz jest nowy, nauczony talent wraca na niego jeden raz
            talent.Naucz();
            Object.Destroy(gracz);
            Player.Frames(1);
            GameObject nowyGracz = Gracz();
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

            zycie.NauczStatystyke(true);
            zycie.NauczStatystyke(true);
            Assert.Equal(120f, staty.Zycie.FixedWartosc);

            // nowy poziom: statystyki postaci od nowa, punkty wracaja raz
            staty.ResetToDefault(new PlayerDefaulsStats());
            TalentsMenager.Instance.PrzywrucStatystyki();
            Assert.Equal(120f, staty.Zycie.FixedWartosc);

            TalentsMenager.Instance.Poziom = 2;
            TalentsMenager.Instance.ResetStatystyk();
            Assert.Equal(100f, staty.Zycie.FixedWartosc);
            Assert.Equal(2, TalentsMenager.Instance.PunktyStatystyk);
            TalentsMenager.Instance.PrzywrucStatystyki();
            Assert.Equal(100f, staty.Zycie.FixedWartosc);
        }
    }
}
