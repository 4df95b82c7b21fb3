using UnityEngine;

namespace Start
{
    /// <summary>
    /// Konsola deweloperska (GameConsole) w kazdej scenie, jako obiekt "ConsoleManager", ktory znajduje GameConsole.Instance:
    /// zamknieta, otwiera ja i zamyka C, gdy GameSettings.CON (z adm.xml). Scena TestSwiatel, ktora laduje tylko konsola.
    /// </summary>
    public static class KonsolaGry
    {
        public static void Zarejestruj()
        {
            Engine.RegisterInEveryScene(Konsola);
            Engine.RegisterScene("TestSwiatel", TestSwiatel);
        }

        static void Konsola()
        {
            GameConsole konsola = Definicje.Obiekt(GameConsole.MENAGER_NAME, null, typeof(GameConsole)).GetComponent<GameConsole>();
            konsola.KonsolaWlaczona = false;
        }

        /// <summary>Scena testu swiatel w najprostszej postaci: kamera (swiatlo otoczenia ustawia zakladka Dzwieki konsoli).</summary>
        public static void TestSwiatel()
        {
            GameSettings.RodzajSceny = ERodzajSceny.EkranStartowy;
            SceneStartowe.Kamera();
        }
    }
}
