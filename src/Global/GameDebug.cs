using UnityEngine;

/// <summary>
/// Komunikaty gry do logu (przez UnityEngine.Debug)
/// </summary>
public static class GameDebug
{
    /// <summary>
    /// Zwykla informacja
    /// </summary>
    public static void Log(object _Wiadomosc)
    {
        Debug.Log(_Wiadomosc);
    }
    //-------------------------------------
    /// <summary>
    /// Ostrzezenie - cos jest nie tak ale gra idzie dalej
    /// </summary>
    public static void LogWarning(object _Wiadomosc)
    {
        Debug.LogWarning(_Wiadomosc);
    }
    //-------------------------------------
    /// <summary>
    /// Blad (brak obiektu, brak klucza...). Tylko logujemy: wywolujacy sami wracaja po tym z null/false
    /// </summary>
    public static void ThrowException(string _Wiadomosc)
    {
        // Returns normally after logging. Code following a call, as in
        // GameAmbience.LoadAmbiencePrfab, keeps running with whatever value failed.
        Debug.LogError(_Wiadomosc);
    }
}
