using System;
using System.IO;
using UnityEngine;

namespace Testy
{
    /// <summary>Wspolny start testow: definicje gry zarejestrowane raz, swiezy odtwarzacz, stale ziarno i wlasny folder danych.</summary>
    public static class Gra
    {
        static readonly object zamek = new object();
        static bool zarejestrowane;

        public static void Zaladuj(string scena)
        {
            lock (zamek)
            {
                if (!zarejestrowane)
                {
                    Start.Definicje.Zarejestruj();
                    zarejestrowane = true;
                }
            }
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "razenroth-testy-" + Guid.NewGuid().ToString("N"));
            UnityEngine.Random.InitState(1);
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
