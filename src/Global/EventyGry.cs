using UnityEngine;

/// <summary>
/// Obrazenia wysylane wiadomoscia OnApplyDamage (i zdarzeniem Event_OnEnemyTakeDamage).
/// Odbiorca czyta, a sluchacze moga zmienic Obrazenia przed zadaniem.
/// </summary>
public class Event_ApplyDmg
{
    /// <summary>
    /// Ilosc obrazen (albo procent zycia, gdy ObrazeniaProcentowe)
    /// </summary>
    public float Obrazenia;
    /// <summary>
    /// Rodzaj obrazen
    /// </summary>
    public EDamageTYpe TypObrazen;
    /// <summary>
    /// Kto zadal obrazenia
    /// </summary>
    public EZadajacyObrazenia KtoZadaalObrazenia;
    /// <summary>
    /// Obiekt ktory zadal obrazenia (moze byc null)
    /// </summary>
    public GameObject ZadajacyObrazenia;
    /// <summary>
    /// Trafienie krytyczne
    /// </summary>
    public bool IsCritical;
    /// <summary>
    /// Obrazenia to procent zycia celu
    /// </summary>
    public bool ObrazeniaProcentowe;
    /// <summary>
    /// Obrazenia od malego pocisku gracza
    /// </summary>
    public bool MalyPocisk;

    /// <summary>
    /// Only the three core fields are set here. ZadajacyObrazenia stays null and the flags stay
    /// false until the sender fills them in.
    /// </summary>
    public Event_ApplyDmg(float _Obrazenia, EDamageTYpe _TypObrazen, EZadajacyObrazenia _KtoZadal)
    {
        Obrazenia = _Obrazenia;
        TypObrazen = _TypObrazen;
        KtoZadaalObrazenia = _KtoZadal;
    }
}

/// <summary>
/// Zdarzenie Event_OnPlayerTakeDamage: gracz dostaje obrazenia, talenty moga zmienic Obrazenia
/// </summary>
public class Event_PlayerTakeDamage
{
    /// <summary>
    /// Obiekt ktory zadal obrazenia (moze byc null)
    /// </summary>
    public GameObject Enemey;
    public float Obrazenia;
    public EDamageTYpe TypObrazen;
    public EZadajacyObrazenia KtoZadaalObrazenia;

    public Event_PlayerTakeDamage(GameObject _Enemey, float _Obrazenia, EDamageTYpe _TypObrazen, EZadajacyObrazenia _KtoZadal)
    {
        Enemey = _Enemey;
        Obrazenia = _Obrazenia;
        TypObrazen = _TypObrazen;
        KtoZadaalObrazenia = _KtoZadal;
    }
}

/// <summary>
/// Zdarzenia Event_OnSmallBoltCreate / Event_OnBigBoltCreate: gracz wystrzelil pocisk
/// </summary>
public class Event_PlayerSpawnSmallBolt
{
    /// <summary>
    /// Pozycja and Kierunek are copied at creation and do not follow later movement of Bolt.
    /// </summary>
    public Transform Player;
    public GameObject Bolt;
    public Vector3 Pozycja;
    public Vector3 Kierunek;

    public Event_PlayerSpawnSmallBolt(Transform _Player, GameObject _Bolt, Vector3 _Pozycja, Vector3 _Kierunek)
    {
        Player = _Player;
        Bolt = _Bolt;
        Pozycja = _Pozycja;
        Kierunek = _Kierunek;
    }
}

/// <summary>
/// Wartosc przekazywana sluchaczom, ktorzy moga ja zmienic - wysylajacy czyta ja potem z powrotem
/// </summary>
public class Event_Value
{
    /// <summary>
    /// A class rather than a bare float, so a listener's change reaches the sender that holds the
    /// same reference.
    /// </summary>
    public float Value;

    public Event_Value(float _Value)
    {
        Value = _Value;
    }
}

/// <summary>
/// Wartosc calkowita przekazywana sluchaczom, ktorzy moga ja zmienic - wysylajacy czyta ja potem z powrotem
/// </summary>
public class Event_Int_Value
{
    /// <summary>
    /// A reference type for the same reason as Event_Value.
    /// </summary>
    public int Value;

    public Event_Int_Value(int _Value)
    {
        Value = _Value;
    }
}

/// <summary>
/// Wiadomosc MESSAGE_CREATE_ENEMEY_DAMAGE dla stworzonego ataku potwora (pocisk, AoE, bomba):
/// CreateSelf - atak liczy obrazenia sam ze swoich (wg trudnosci), inaczej bierze BazoweObrazenia
/// </summary>
public class Event_MonsterPrepareDamage
{
    public bool CreateSelf;
    /// <summary>
    /// Kto stworzyl atak (moze byc null)
    /// </summary>
    public GameObject Spawner;
    public float BazoweObrazenia;
    public float ObrzaeniaMinimalne;
    public Vector3 Kierunek;

    /// <summary>
    /// Spawner stays null, and BazoweObrazenia, ObrzaeniaMinimalne and Kierunek stay zero until the
    /// sender sets them.
    /// </summary>
    public Event_MonsterPrepareDamage(bool _CreateSelf)
    {
        CreateSelf = _CreateSelf;
    }

    public Event_MonsterPrepareDamage(bool _CreateSelf, GameObject _Spawner)
    {
        CreateSelf = _CreateSelf;
        Spawner = _Spawner;
    }
}

/// <summary>
/// Zdarzenie Event_IsBossOnMap: boss na mapie wpisuje sie w Boss
/// </summary>
public class Event_BossOnMap
{
    /// <summary>
    /// Stays null unless a boss fills it in, so null means no boss answered.
    /// </summary>
    public GameObject Boss;
}
