using System;
using System.IO;
using UnityEngine;

namespace Testy
{
    /// <summary>Wspolny start testow: definicje gry zarejestrowane raz, swiezy odtwarzacz, stale ziarno i wlasny folder danych i dokumentow.</summary>
    public static class Gra
    {
        static readonly object zamek = new object();
        static bool zarejestrowane;

        public static void Zaladuj(string scena, int ziarno = 1)
        {
            // The lock and flag keep definition registration to once per process, even if two
            // callers arrive together.
            lock (zamek)
            {
                if (!zarejestrowane)
                {
                    Start.Definicje.Zarejestruj();
                    zarejestrowane = true;
                }
            }
            string folder = Path.Combine(Path.GetTempPath(), "razenroth-testy-" + Guid.NewGuid().ToString("N"));
            // Every load gets a new folder, so files written by one test are never seen by the
            // next.
            Application.persistentDataPath = folder;
            // Dokumenty uzytkownika (zapis gry, GameFilesPaths) na Linuksie to $HOME/Documents: tez w folderze testu
            Directory.CreateDirectory(Path.Combine(folder, "Documents"));
            Environment.SetEnvironmentVariable("HOME", folder);
            // With XDG_CONFIG_HOME unset, XDG config paths fall back to a folder under HOME, which
            // is now the test folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            // A fixed seed makes generated content repeatable; the generator tests rely on the
            // same seed giving the same map.
            UnityEngine.Random.InitState(ziarno);
            Player.Load(scena);
        }

        public static string Ekran()
        {
            StringWriter w = new StringWriter();
            TextWriter stary = Player.Out;
            Player.Out = w;
            Player.Execute("screen");
            Player.Out = stary;
            return w.ToString();
        }
    }
}
