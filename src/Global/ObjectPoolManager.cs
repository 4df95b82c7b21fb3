using UnityEngine;

/// <summary>
/// Tworzenie i niszczenie obiektow gry. Pula nie przechowuje obiektow: UsePool i DontUsePool dzialaja tak samo
/// (Instantiate / Destroy), ale przed zniszczeniem obiekt i jego dzieci zawsze dostaja OnPrepareDestroy
/// (GameMessages.MESSAGE_DESTROY) - itemy, talenty i debufy wypisuja sie wtedy ze zdarzen.
/// </summary>
public static class ObjectPoolManager
{
    /// <summary>
    /// Tworzy kopie prefabu w zadanym miejscu
    /// </summary>
    public static GameObject CreatePooled(GameObject _Prefab, Vector3 _Pozycja, Quaternion _Rotacja, EPoolOptions _Opcje)
    {
        if (_Prefab == null)
        {
            GameDebug.LogWarning("ObjectPoolManager: brak prefabu do stworzenia");
            return null;
        }

        // _Opcje is not read, so UsePool and DontUsePool both create a new copy. A null prefab
        // gives null.
        return (GameObject)Object.Instantiate(_Prefab, _Pozycja, _Rotacja);
    }
    //-------------------------------------
    /// <summary>
    /// Wysyla OnPrepareDestroy do obiektu i jego dzieci, potem niszczy obiekt (na koncu klatki, jak Destroy).
    /// Drugie wywolanie dla tego samego obiektu nic nie robi - wiadomosc idzie tylko raz.
    /// </summary>
    public static void DestroyPooled(GameObject _Obiekt, EPoolOptions _Opcje)
    {
        if (_Obiekt == null)
            return;

        // Every object destroyed this way gets an ObjectPoolNiszczenie, which keeps its flags and
        // delay.
        ObjectPoolNiszczenie niszczenie = PobierzNiszczenie(_Obiekt);
        if (niszczenie.Zniszczony)
            return;

        // The flag is set before the broadcast, so a handler that destroys this object again
        // returns at once instead of sending the message twice.
        niszczenie.Zniszczony = true;
        _Obiekt.BroadcastMessage(GameMessages.MESSAGE_DESTROY, SendMessageOptions.DontRequireReceiver);
        // Destroy only takes effect at the end of the frame, so the object is still there for the
        // rest of this frame.
        Object.Destroy(_Obiekt);
    }
    //-------------------------------------
    /// <summary>
    /// Niszczy obiekt za _Opoznienie sekund czasu gry (OnPrepareDestroy dostaje wtedy, a nie teraz)
    /// </summary>
    public static void DestroyPooled(GameObject _Obiekt, float _Opoznienie, EPoolOptions _Opcje)
    {
        if (_Obiekt == null)
            return;

        // A delay of zero or less destroys the object now.
        if (_Opoznienie <= 0f)
        {
            DestroyPooled(_Obiekt, _Opcje);
            return;
        }

        ObjectPoolNiszczenie niszczenie = PobierzNiszczenie(_Obiekt);
        if (niszczenie.Zniszczony)
            return;

        // The earliest deadline wins. For example, 5 s and then 2 s gives 2 s, while 2 s and then
        // 5 s stays at 2 s. Czas is the time left, so a later call is compared with what remains.
        if (niszczenie.Opozniony == false || _Opoznienie < niszczenie.Czas)
        {
            niszczenie.Opozniony = true;
            niszczenie.Czas = _Opoznienie;
            niszczenie.Opcje = _Opcje;
        }
    }
    //-------------------------------------
    private static ObjectPoolNiszczenie PobierzNiszczenie(GameObject _Obiekt)
    {
        ObjectPoolNiszczenie niszczenie = _Obiekt.GetComponent<ObjectPoolNiszczenie>();
        if (niszczenie == null)
            niszczenie = _Obiekt.AddComponent<ObjectPoolNiszczenie>();

        return niszczenie;
    }
}

/// <summary>
/// Stan niszczenia obiektu przez ObjectPoolManager: czy juz odchodzi, i odliczanie niszczenia z opoznieniem
/// </summary>
public class ObjectPoolNiszczenie : MonoBehaviour
{
    [System.NonSerialized]
    public bool Zniszczony;
    [System.NonSerialized]
    public bool Opozniony;
    [System.NonSerialized]
    public float Czas;
    [System.NonSerialized]
    public EPoolOptions Opcje;

    void Awake()
    {
        // kopia obiektu (Instantiate) zaczyna bez niszczenia oryginalu
        Zniszczony = false;
        Opozniony = false;
    }

    void Update()
    {
        if (Zniszczony || !Opozniony)
            return;

        // deltaTime is scaled game time, so a pause (timeScale 0) holds the countdown.
        Czas -= Time.deltaTime;
        if (Czas <= 0f)
        {
            // This is cleared before destruction so Update does not fire a second time.
            Opozniony = false;
            ObjectPoolManager.DestroyPooled(gameObject, Opcje);
        }
    }
}
