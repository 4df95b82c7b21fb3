using UnityEngine;

/// <summary>
/// Stan biezacej gry: wybrany poziom i trudnosc, rodzaj sceny, ustawienia konsoli i pauza
/// </summary>
public static class GameSettings
{
    private static ERodzajPoziomu poziomDoWczytania = ERodzajPoziomu.Poziom_1;
    /// <summary>
    /// Skala czasu sprzed pauzy (przywracana przez DisablePause)
    /// </summary>
    private static float skalaCzasuPrzedPauza = 1f;

    /// <summary>
    /// Poziom ktory wczyta LevelLoader. Ustawienie go zmienia tez AktualnyPoziom, chyba ze ten jest zablokowany (LockAktualnyPoziom)
    /// </summary>
    public static ERodzajPoziomu PoziomDoWczytania
    {
        get
        {
            return poziomDoWczytania;
        }
        set
        {
            // While LockAktualnyPoziom is set, only the level to load changes and AktualnyPoziom
            // keeps the console's value.
            poziomDoWczytania = value;

            if (!LockAktualnyPoziom)
                AktualnyPoziom = value;
        }
    }

    /// <summary>
    /// Poziom na ktorym toczy sie gra (trudnosc potworow, waluta bosow, nastepny portal)
    /// </summary>
    public static ERodzajPoziomu AktualnyPoziom = ERodzajPoziomu.Poziom_1;

    /// <summary>
    /// Konsola ustawila AktualnyPoziom na stale - wczytywanie poziomow go nie zmienia
    /// </summary>
    public static bool LockAktualnyPoziom = false;

    /// <summary>
    /// Wybrana trudnosc gry
    /// </summary>
    public static EPoziomTrudnosci PoziomTrudnosci = EPoziomTrudnosci.Normal;

    /// <summary>
    /// Rodzaj biezacej sceny. Ustawia go definicja sceny; gra zaczyna sie od ekranu startowego
    /// </summary>
    public static ERodzajSceny RodzajSceny = ERodzajSceny.EkranStartowy;

    /// <summary>
    /// Konsola deweloperska dostepna (AchievementsSystem wlacza ja z pliku adm.xml)
    /// </summary>
    public static bool CON = false;

    /// <summary>
    /// Gracz nie moze zginac (konsola)
    /// </summary>
    public static bool PlayerUnkilable = false;

    /// <summary>
    /// Kamera nie podaza za graczem (konsola)
    /// </summary>
    public static bool FreeCamera = false;

    /// <summary>
    /// Rozmiar kamery ortograficznej z ustawien
    /// </summary>
    public static float CameraOrtoSize = 5f;

    /// <summary>
    /// Czy gra stoi (otwarte okno w poziomie)
    /// </summary>
    public static bool Pause
    {
        get;
        private set;
    }

    //-------------------------------------
    /// <summary>
    /// Zatrzymuje czas gry
    /// </summary>
    public static void EnablePause()
    {
        // Only the first call saves the scale. A second EnablePause would otherwise save 0. For
        // example, at scale 0.5, Enable twice and then Disable gives back 0.5.
        if (!Pause)
        {
            skalaCzasuPrzedPauza = Time.timeScale;
            Pause = true;
        }

        // This is forced to 0 even when already paused, so a scale changed during the pause is
        // stopped again.
        Time.timeScale = 0f;
    }
    //-------------------------------------
    /// <summary>
    /// Puszcza czas gry z ta skala jaka byla przed pauza
    /// </summary>
    public static void DisablePause()
    {
        // Without a matching EnablePause, timeScale is left as it is.
        if (!Pause)
            return;

        Time.timeScale = skalaCzasuPrzedPauza;
        Pause = false;
    }
}
