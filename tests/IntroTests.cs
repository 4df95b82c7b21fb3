/*
 * Drives the Intro and Menu scenes with Player's frame, time and key commands, then asserts on the
 * screen dump and the loaded level name. It covers subtitle timing, the music handover from the
 * menu to the film's own audio, both skip keys, and the return to Menu when the film ends.
 */
using UnityEngine;
using Xunit;

namespace Testy
{
    [Collection("Gra")]
    public class IntroTests
    {
        [Fact]
        public void NapisyIdaZaCzasemFilmu()
        {
            Gra.Zaladuj("Intro");
            Player.Frames(60);
            // The subtitle appears in the dump wrapped in quotes, so the quotes are part of the
            // expected text.
            Assert.Contains("\"Dawno temu Razenroth zszedł w głąb ziemi.\"", Gra.Ekran());

            // Four seconds on, the second line must be shown and the first one gone.
            Player.Execute("seconds 4");
            string ekran = Gra.Ekran();
            Assert.Contains("\"Jego klątwa zatruła lasy, podziemia i bagna.\"", ekran);
            Assert.DoesNotContain("Dawno temu", ekran);
        }

        [Fact]
        public void EscapePomijaFilmIZatrzymujeMuzyke()
        {
            Gra.Zaladuj("Menu");
            Player.Frames(2);
            // The same AudioSource is checked again after Intro loads, so the music object has to
            // outlive the level change.
            AudioSource muzyka = GameMusic.Instance.GetComponentInChildren<AudioSource>();
            Assert.True(muzyka.isPlaying);

            Application.LoadLevel("Intro");
            Player.Frames(3);
            Assert.False(muzyka.isPlaying);
            Assert.True(Object.FindObjectOfType<IntroPlayVideo>().GetComponent<AudioSource>().isPlaying);

            Player.Execute("key Escape");
            Player.Frames(1);
            Assert.Equal("Menu", Application.loadedLevelName);
        }

        [Fact]
        public void EnterNaKlawiaturzeNumerycznejPomijaFilm()
        {
            Gra.Zaladuj("Intro");
            Player.Frames(30);
            Player.Execute("key KeypadEnter");
            Player.Frames(1);
            Assert.Equal("Menu", Application.loadedLevelName);
        }

        [Fact]
        public void KoniecFilmuLadujeMenu()
        {
            Gra.Zaladuj("Intro");
            // The film ends between 13.5 and 14.5 seconds: at 13.5 the level is still Intro, and
            // one second later it is Menu.
            Player.Execute("seconds 13.5");
            Assert.Equal("Intro", Application.loadedLevelName);
            Player.Execute("seconds 1");
            Assert.Equal("Menu", Application.loadedLevelName);
        }
    }
}
