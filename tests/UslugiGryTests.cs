/*
 * Tests the game's services: pooled destruction, immediate and delayed, and pausing.
 * ZapisNiszczenia counts how many OnPrepareDestroy messages it receives and records whether its
 * object was still active then. The tests check that the message arrives exactly once, reaches
 * children too, and comes before the object disappears. A delayed destroy must hold off until its
 * time has passed.
 */
using UnityEngine;
using Xunit;

namespace Testy
{
    /// <summary>Zapisuje OnPrepareDestroy: ile razy przyszla i czy obiekt jeszcze wtedy istnial.</summary>
    public class ZapisNiszczenia : MonoBehaviour
    {
        public int Ile;
        public bool ObiektIstnial;

        void OnPrepareDestroy()
        {
            Ile++;
            // Unity's overloaded == makes a destroyed object equal null, so this is true only
            // while the object still exists and is active.
            ObiektIstnial = gameObject != null && gameObject.activeInHierarchy;
        }
    }

    [Collection("Gra")]
    public class UslugiGryTests
    {
        [Fact]
        public void DestroyPooledWysylaOnPrepareDestroyRazZanimObiektZniknie()
        {
            Gra.Zaladuj("EkranStartowy");
            GameObject obiekt = new GameObject("Potwor");
            ZapisNiszczenia zapis = obiekt.AddComponent<ZapisNiszczenia>();
            GameObject dziecko = new GameObject("Debuf");
            dziecko.transform.parent = obiekt.transform;
            ZapisNiszczenia zapisDziecka = dziecko.AddComponent<ZapisNiszczenia>();

            ObjectPoolManager.DestroyPooled(obiekt, EPoolOptions.DontUsePool);
            // A second destroy of the same object must not send the message again, so both counts
            // stay 1.
            ObjectPoolManager.DestroyPooled(obiekt, EPoolOptions.DontUsePool);

            Assert.Equal(1, zapis.Ile);
            Assert.True(zapis.ObiektIstnial);
            Assert.Equal(1, zapisDziecka.Ile);
            Player.Frames(1);
            // The object itself is gone only after the next frame.
            Assert.True(obiekt == null);
            Assert.Equal(1, zapis.Ile);
        }

        [Fact]
        public void DestroyPooledZOpoznieniemCzekaIWysylaWiadomoscGdyObiektOdchodzi()
        {
            Gra.Zaladuj("EkranStartowy");
            GameObject obiekt = new GameObject("Dzwiek");
            Object.DontDestroyOnLoad(obiekt); // ekran startowy po 0.5 s laduje Intro
            ZapisNiszczenia zapis = obiekt.AddComponent<ZapisNiszczenia>();

            // With a 0.5 s delay, nothing has happened by 20 frames. By 40 frames the message has
            // arrived once and the object is gone.
            ObjectPoolManager.DestroyPooled(obiekt, 0.5f, EPoolOptions.UsePool);
            Player.Frames(20);

            Assert.False(obiekt == null);
            Assert.Equal(0, zapis.Ile);
            Player.Frames(20);
            Assert.Equal(1, zapis.Ile);
            Assert.True(obiekt == null);
        }

        [Fact]
        public void PauzaZatrzymujeCzasGryAWylaczenieGoPuszcza()
        {
            Gra.Zaladuj("EkranStartowy");
            // The finally block turns pause off even when an assertion fails, so later tests
            // sharing the "Gra" collection do not start paused.
            try
            {
                GameSettings.EnablePause();
                float czas = Time.time;
                Player.Frames(10);

                Assert.True(GameSettings.Pause);
                // Game time must not move during the 10 paused frames.
                Assert.Equal(czas, Time.time);

                GameSettings.DisablePause();
                Player.Frames(10);

                Assert.False(GameSettings.Pause);
                Assert.Equal(1f, Time.timeScale);
                Assert.True(Time.time > czas);
            }
            finally
            {
                GameSettings.DisablePause();
            }
        }
    }
}
