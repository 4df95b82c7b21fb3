using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Pomocnicze funkcje gry: rzuty procentowe, procenty, kierunki z kontow, przeliczanie pikseli mapy na jednostki swiata.
/// Wszystkie losowania ida przez UnityEngine.Random (jedno ziarno dla calej gry)
/// </summary>
public static class GameHelper
{
    /// <summary>
    /// Ile pikseli mapy (RoomRect pokoi, Wielkosc elementow) przypada na jedna jednostke swiata
    /// </summary>
    public const float PikseleNaJednostke = 100f;

    /// <summary>
    /// Wiadomosc dla skryptow dajacych doswiadczenie za obiekt (jak MESSAGE_DISABLE_DROP dla lootu)
    /// </summary>
    public const string MESSAGE_DISABLE_XP = "MESSAGE_DISABLE_XP";

    //-------------------------------------
    /// <summary>
    /// Rzut procentowy: true z szansa _Procent na 100 (0 i mniej - nigdy, 100 i wiecej - zawsze)
    /// </summary>
    public static bool SzansaProcentowa(float _Procent)
    {
        if (_Procent <= 0f)
            return false;

        if (_Procent >= 100f)
            return true;

        // The float Range can return 100 itself. The strict < keeps 30 true for draws in [0,30),
        // about 30 in 100.
        return Random.Range(0f, 100f) < _Procent;
    }
    //-------------------------------------
    /// <summary>
    /// Zwraca _Procent procent z liczby _Liczba (np. 25% z 200 = 50)
    /// </summary>
    public static float WartoscProcentowaZLiczby(float _Liczba, float _Procent)
    {
        return _Liczba * _Procent / 100f;
    }
    //-------------------------------------
    /// <summary>
    /// Ile procent z _Maksimum stanowi _Wartosc (np. 50 z 200 = 25%)
    /// </summary>
    public static float WartoscProcentowa(float _Maksimum, float _Wartosc)
    {
        // A zero maximum would divide by zero, so the result is 0 instead.
        if (_Maksimum == 0f)
            return 0f;

        return _Wartosc * 100f / _Maksimum;
    }
    //-------------------------------------
    /// <summary>
    /// Procent z pola prostokata _X na _Y (np. ile losowan na pokoj o danej ilosci kafli)
    /// </summary>
    public static int ProcentZPola(int _X, int _Y, int _Procent)
    {
        // The multiplication happens before the division and the result is truncated. 10x12 at 5%
        // gives 600/100=6, and 10x10 at 3% gives 3. The product must fit in an int.
        return (_X * _Y * _Procent) / 100;
    }
    //-------------------------------------
    /// <summary>
    /// Losowa liczba z przedzialu x..y
    /// </summary>
    public static float RandomRange(Vector2 _Zakres)
    {
        return Random.Range(_Zakres.x, _Zakres.y);
    }
    //-------------------------------------
    /// <summary>
    /// Losowa liczba calkowita z przedzialu x..y, obie granice wlacznie (np. (1,2) daje 1 albo 2)
    /// </summary>
    public static int RandomRangeInt(Vector2 _Zakres)
    {
        // Both ends are rounded first, so (0.6, 2.4) draws from 1..2.
        int min = Mathf.RoundToInt(_Zakres.x);
        int max = Mathf.RoundToInt(_Zakres.y);

        // The integer Range excludes its max, hence +1 to include _Zakres.y.
        return Random.Range(min, max + 1);
    }
    //-------------------------------------
    /// <summary>
    /// Kierunek (dlugosc 1) z kontu w stopniach, jak Mathf.Atan2(y, x): 0 - w prawo, 90 - w gore
    /// </summary>
    public static Vector2 KierunekZKonta(float _Kont)
    {
        // Example: 90 degrees gives (0, 1) and 180 gives (-1, 0), up to float rounding.
        float rad = _Kont * Mathf.Deg2Rad;

        return new Vector2(Mathf.Cos(rad), Mathf.Sin(rad));
    }
    //-------------------------------------
    /// <summary>
    /// Losowy kierunek (dlugosc 1) z pelnego kola
    /// </summary>
    public static Vector2 LosowyKierunek360()
    {
        return KierunekZKonta(Random.Range(0f, 360f));
    }
    //-------------------------------------
    /// <summary>
    /// Losowy kierunek (dlugosc 1) z kontow _Min.._Max w stopniach
    /// </summary>
    public static Vector3 LosowyKierunekZZakresu(float _Min, float _Max)
    {
        // KierunekZKonta returns a Vector2, which widens to a Vector3 with z 0.
        return KierunekZKonta(Random.Range(_Min, _Max));
    }
    //-------------------------------------
    /// <summary>
    /// Losowy obrot wokol osi Z (katy Eulera) do Quaternion.Euler
    /// </summary>
    public static Vector3 RandomRotateZ_360()
    {
        return new Vector3(0f, 0f, Random.Range(0f, 360f));
    }
    //-------------------------------------
    /// <summary>
    /// Pozycja w pikselach mapy na pozycje w swiecie (z bez zmian)
    /// </summary>
    public static Vector3 PixelToUnit(Vector3 _Piksele)
    {
        // Example: 250 pixels becomes 2.5 units.
        return new Vector3(_Piksele.x / PikseleNaJednostke, _Piksele.y / PikseleNaJednostke, _Piksele.z);
    }
    //-------------------------------------
    /// <summary>
    /// Wielkosc w pikselach mapy na wielkosc w jednostkach swiata
    /// </summary>
    public static Vector3 PixelToUnit(int _Szerokosc, int _Wysokosc)
    {
        return new Vector3(_Szerokosc / PikseleNaJednostke, _Wysokosc / PikseleNaJednostke, 0f);
    }
    //-------------------------------------
    /// <summary>
    /// Pozycja (albo wielkosc) w swiecie na piksele mapy (z bez zmian)
    /// </summary>
    public static Vector3 UnitToPIxels(Vector3 _Jednostki)
    {
        return new Vector3(_Jednostki.x * PikseleNaJednostke, _Jednostki.y * PikseleNaJednostke, _Jednostki.z);
    }
    //-------------------------------------
    /// <summary>
    /// Czas w sekundach jako tekst godziny:minuty:sekundy (np. 3725 - "1:02:05")
    /// </summary>
    public static string GetTime(int _Sekundy)
    {
        // Negative input is shown as "0:00:00".
        if (_Sekundy < 0)
            _Sekundy = 0;

        int godziny = _Sekundy / 3600;
        // 3725 gives 1 hour, (3725/60)%60 = 2 minutes, 3725%60 = 5 seconds.
        int minuty = (_Sekundy / 60) % 60;
        int sekundy = _Sekundy % 60;

        return string.Format("{0}:{1:00}:{2:00}", godziny, minuty, sekundy);
    }
    //-------------------------------------
    /// <summary>
    /// Po ktorej stronie _Srodek lezy wartosc: ponizej - _Min, powyzej - _Max, rowna - _Srodek
    /// (np. os wygladzona -0.3 daje -1, jak GetAxisRaw)
    /// </summary>
    public static float ValueBetwen(float _Wartosc, float _Min, float _Srodek, float _Max)
    {
        if (_Wartosc < _Srodek)
            return _Min;

        if (_Wartosc > _Srodek)
            return _Max;

        return _Srodek;
    }
    //-------------------------------------
    /// <summary>
    /// Czy mysz jest nad elementem GUI (uGUI) - wtedy gracz nie strzela
    /// </summary>
    public static bool MyszNadGUI(PointerEventData _Dane, List<RaycastResult> _Wyniki)
    {
        EventSystem system = EventSystem.current;
        // Without an EventSystem, nothing counts as GUI, so shooting is not blocked.
        if (system == null)
            return false;

        if (_Dane == null)
            _Dane = new PointerEventData(system);

        // Passing reusable buffers avoids new allocations on every call.
        if (_Wyniki == null)
            _Wyniki = new List<RaycastResult>();

        _Dane.position = Input.mousePosition;
        // RaycastAll clears the list before filling it, so a reused list holds only this call's
        // hits.
        system.RaycastAll(_Dane, _Wyniki);

        return _Wyniki.Count > 0;
    }
    //-------------------------------------
    /// <summary>
    /// Wlacza (albo wylacza) obiekt efektu i wszystkie jego systemy czastek
    /// </summary>
    /// <param name="_Obiekt">obiekt efektu</param>
    /// <param name="_Wlacz">true - aktywuj i odtworz, false - zatrzymaj</param>
    /// <param name="_ZDziecmi">true - takze systemy czastek w dzieciach</param>
    public static void EnableAllParticleEffects(GameObject _Obiekt, bool _Wlacz, bool _ZDziecmi)
    {
        if (_Obiekt == null)
            return;

        if (_Wlacz && !_Obiekt.activeSelf)
            _Obiekt.SetActive(true);

        ParticleSystem[] efekty;
        // Inactive children are included so they can be switched on below.
        if (_ZDziecmi)
            efekty = _Obiekt.GetComponentsInChildren<ParticleSystem>(true);
        else
            efekty = _Obiekt.GetComponents<ParticleSystem>();

        foreach (ParticleSystem efekt in efekty)
        {
            if (_Wlacz)
            {
                if (!efekt.gameObject.activeSelf)
                    efekt.gameObject.SetActive(true);

                // withChildren is false because the children are already in efekty, so no system
                // is started twice.
                efekt.Play(false);
            }
            else
            {
                efekt.Stop(false);
            }
        }
    }
    //-------------------------------------
    /// <summary>
    /// Obiekt (np. potwor z fabryki) nie zostawi lootu po zniszczeniu
    /// </summary>
    public static void DisableLoot(GameObject _Obiekt)
    {
        if (_Obiekt == null)
            return;

        // DontRequireReceiver keeps objects with no handler from raising an error. The broadcast
        // reaches all active children.
        _Obiekt.BroadcastMessage(GameMessages.MESSAGE_DISABLE_DROP, SendMessageOptions.DontRequireReceiver);
    }
    //-------------------------------------
    /// <summary>
    /// Obiekt (np. potwor z fabryki) nie da doswiadczenia za zabicie
    /// </summary>
    public static void DisableXp(GameObject _Obiekt)
    {
        if (_Obiekt == null)
            return;

        _Obiekt.BroadcastMessage(MESSAGE_DISABLE_XP, SendMessageOptions.DontRequireReceiver);
    }
}
