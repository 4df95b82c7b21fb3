/*
 * Routes string-keyed events to typed listener delegates kept in one scene-level component. Each
 * key in EventTable holds one combined delegate whose exact type (Callback, Callback<T>,
 * Callback<T,U> or Callback<T,U,V>) is fixed by the first listener added. AddListener and
 * RemoveListener check that type through OnListenerAdding and OnListenerRemoving before combining
 * or removing a handler, and OnListenerRemoved drops a key once its last handler is gone.
 * Broadcast fetches the delegate for a key and invokes it only when it casts to that overload's
 * type. ClearEvents removes every key not listed in PermanentMessages.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Reprezentuje Delegacje "broadcasta". Zostaje wywolana gdy ktos sowcznie "Uderzy w dzwonek".
/// Zostaje wywolane przez klase GameEvents z metoda Broadcast
/// </summary>
public delegate void Callback();
/// <summary>
/// Jedno parametrowa wersja Delegaci WYwalaja za kazdym razem gdy zachodzi jakas akcja
/// </summary>
public delegate void Callback<T>(T arg1);
public delegate void Callback<T,U>(T arg1, U arg2);
public delegate void Callback<T,U,V>(T arg1, U arg2, V arg3);

public class GameEvents: MonoBehaviour {

    /// <summary>
    /// Nazwa managera
    /// </summary>
    public const string MENAGER_NAME = "GameEventsMenager";

    /// <summary>
    /// Przechowuje instancje obiektu
    /// </summary>
    private static GameEvents ObiectInstance;
    /// <summary>
    /// Unity czasem jest niestabilne i tworzy zdarzenia 100razy,co kolej brak mozliwosci znalezienia zdarzenia itp
    /// Dlatego ustawiamy sobie licznik!
    /// </summary>
     [HideInInspector]
    public int Count = 0;

    /// <summary>
    /// Tablica Zdarzen... wazny obiekt... moga rozni ludzie moga dola? zdazenia ustwiac sluchaczy etc
    /// </summary>
    public Dictionary<string, Delegate> EventTable = new Dictionary<string, Delegate>();
    /// <summary>
    /// Zdarzenia ktore maja przetrwac ClearEvents() czyli takie ktore przetrwaja restart
    /// </summary>
    [HideInInspector]
    public List<string> PermanentMessages = new List<string>();

    /// <summary>
    /// Przechowuje referencje do obiektu
    /// </summary>
    public static GameEvents Instance
    {
        // Resolves the component lazily on first use, and again whenever the cached reference
        // compares equal to null, which Unity's overloaded equality also reports for a destroyed
        // component. A replacement starts with an empty EventTable, so listeners registered on the
        // old one are not carried over.
        get
        {
            //Jesli obiekt nie jest jeszcze ustawiony wyszukaj go w hirarhci
            if (ObiectInstance == null)
            {
                // Searches the loaded scene objects first, so an existing GameEvents component is
                // reused rather than duplicated.
                ObiectInstance = FindObjectOfType(typeof(GameEvents)) as GameEvents;
                if (ObiectInstance == null)
                {
                    // When no component exists anywhere yet, a new GameObject named MENAGER_NAME
                    // is created to host one.
                    GameObject menager = new GameObject(MENAGER_NAME);
                    ObiectInstance = menager.AddComponent<GameEvents>();
                }
            }
            return ObiectInstance;
        }
    }


    //// Staticzna metoda Dodajaca zdarzenia do listy 'PermemantMessage'
    public static void MarkAsPermanent(string _EventType)
    {
        // Adds without checking for duplicates, so the same key can appear several times;
        // ClearEvents only needs one match to keep an event.
        Instance.PermanentMessages.Add(_EventType);
    }

    /// <summary>
    /// Czysci wszystkie zdarzenia za wyjatkiem tych ktore zostały dodane do stabilnej listy
    /// </summary>
    public static void ClearEvents()
    {
        // Keys are gathered first and removed in a second loop because removing entries from a
        // Dictionary while enumerating it throws InvalidOperationException.
        var keyToRemove = new List<string>();
        foreach (var pair in Instance.EventTable)
        {
            bool wasFound = false;

            foreach (var msg in Instance.PermanentMessages)
            {
                // Exact, case-sensitive string comparison: a permanent mark on "Hit" does not
                // protect "hit".
                if (msg == pair.Key)
                {
                    wasFound = true;
                    break;
                }
            }
            if (!wasFound)
            {
                keyToRemove.Add(pair.Key);
            }
        }
       

        foreach (var key in keyToRemove)
        {
            Instance.EventTable.Remove(key);
        }

    }

    //Pokazuej tabele 
    public static void PrintEventTable()
    {
        GameDebug.Log("\t\t\t=== EventyGry TablicaZdzarzen ===");
        foreach (var pair in Instance.EventTable)
        {
            GameDebug.Log("\t\t\t" + pair.Key + "\t\t" + pair.Value);
        }

        GameDebug.Log("\n");
    }

    /// <summary>
    /// Creates the key with a null delegate when it is new, so the lookup below always succeeds. A
    /// null slot accepts any delegate type, while an existing one must have exactly the same
    /// runtime type. For example, after AddListener&lt;int&gt;("Hit", h), adding a
    /// Callback&lt;float&gt; for "Hit" is reported through GameDebug.ThrowException and, if that
    /// call returns, answers false so the caller skips combining.
    /// </summary>
    public static bool OnListenerAdding(string _EventTYpe, Delegate _DelegateType)
    {
        if (!Instance.EventTable.ContainsKey(_EventTYpe))
        {
            Instance.EventTable.Add(_EventTYpe, null);
        }
         Delegate d = Instance.EventTable[_EventTYpe];
        if (d != null && d.GetType() != _DelegateType.GetType())
        {
            GameDebug.ThrowException("Wstawiany sluchacz jesi inny niz sluchacz aktualnie posiadajacy kluccz: " + _EventTYpe);
            return false; 
        }

        return true;
    }

    //RemoveListener
    public static bool OnListenerRemoving(string _EventType, Delegate _DelegateType)
    {
        // Removal needs an existing key whose delegate is non-null and of the same runtime type as
        // the handler. Each failing case is reported through GameDebug.ThrowException and answers
        // false if that call returns.
        if(Instance.EventTable.ContainsKey(_EventType))
        {
            Delegate d = Instance.EventTable[_EventType];
            if (d == null)
            {
                GameDebug.ThrowException("Usuniecie sluchacza nie mozliwe: Delegacja: " + _EventType + " jest NULL!");
                return false;
            }
            else if (d.GetType() != _DelegateType.GetType())
            {
                GameDebug.ThrowException("Usuniecie sluchacza nie mozliwe: Typy sa niezgodne - klucz : " + _EventType);
                return false;
            }
        }
        else
        {
            GameDebug.ThrowException("Usuniecie sluchcza nie mozliwe: - Brak klucza: " + _EventType);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Runs after subtraction: when the last handler has been removed the delegate becomes null and
    /// the key is deleted, so Broadcast later finds no key instead of a null entry.
    /// </summary>
    public static void OnListenerRemoved(string _EventType)
    {
        if(Instance.EventTable[_EventType] == null)
        {
            Instance.EventTable.Remove(_EventType);
        }
    }

    #region Dodawanie zdarzen
    //Dodanie zdazren do tablicy... 
    public static void AddListener(string _EventType, Callback _Handler)
    {
        if (OnListenerAdding(_EventType, _Handler)) //Spradzanie czy sluchaczo moze byc dodany
        {
            // Delegate combination appends the handler to the invocation list, so handlers run in
            // the order they were added, and adding the same handler twice makes it run twice.
            // Combining with the null placed by OnListenerAdding yields the handler alone.
            Instance.EventTable[_EventType] = (Callback)Instance.EventTable[_EventType] + _Handler;
        }
    }

    //Trzy kolejne metody to po prostu wersje rozne przjmujace rozna ilosc parametrow
    public static void AddListener<T>(string _EventType, Callback<T> _Handler)
    {
        if (OnListenerAdding(_EventType, _Handler))
        {
            Instance.EventTable[_EventType] = (Callback<T>)Instance.EventTable[_EventType] + _Handler;
        }
    }

    public static void AddListener<T,U>(string _EventType, Callback<T,U> _Handler)
    {
        if (OnListenerAdding(_EventType, _Handler))
        {
            Instance.EventTable[_EventType] = (Callback<T,U>)Instance.EventTable[_EventType] + _Handler;
        }
    }

    public static void AddListener<T,U,V>(string _EventType, Callback<T,U,V> _Handler)
    {
        if (OnListenerAdding(_EventType, _Handler))
        {
            Instance.EventTable[_EventType] = (Callback<T, U, V>)Instance.EventTable[_EventType] + _Handler;
        }
    }

    #endregion

    #region Usniecia zdarzen
    /// <summary>
    /// Delegate subtraction removes the last occurrence of the handler from the invocation list;
    /// for example, A+B+A minus A leaves A+B. A handler that was never added leaves the list
    /// unchanged and the key stays.
    /// </summary>
    public static void RemoveListener(string _EventType, Callback _Handler)
    {
        if (OnListenerRemoving(_EventType, _Handler))
        {
            Instance.EventTable[_EventType] = (Callback)Instance.EventTable[_EventType] - _Handler;
            OnListenerRemoved(_EventType);
        }
    }

    public static void RemoveListener<T>(string _EventType, Callback<T> _Handler)
    {
        if (OnListenerRemoving(_EventType, _Handler))
        {
            Instance.EventTable[_EventType] = (Callback<T>)Instance.EventTable[_EventType] - _Handler;
            OnListenerRemoved(_EventType);
        }
    }

    public static void RemoveListener<T,U>(string _EventType, Callback<T,U> _Handler)
    {
        if (OnListenerRemoving(_EventType, _Handler))
        {
            Instance.EventTable[_EventType] = (Callback<T,U>)Instance.EventTable[_EventType] - _Handler;
            OnListenerRemoved(_EventType);
        }
    }

    public static void RemoveListener<T,U,V>(string _EventType, Callback<T,U,V> _Handler)
    {
        if (OnListenerRemoving(_EventType, _Handler))
        {
            Instance.EventTable[_EventType] = (Callback<T, U, V>)Instance.EventTable[_EventType] - _Handler;
            OnListenerRemoved(_EventType);
        }
    }
    #endregion

    //Wywolanie zdarzenia
    //Metoda do rozsylania wiadomosci... beda odbierane przez wowne listenery


    #region Brodcast
    /// <summary>
    /// Oglasza brac argumentow
    /// </summary>
    /// <param name="_EventType"></param>
    public static void Broadcast(string _EventType)
    {
        // Count is set to 0 here and again after the handlers run.
        Instance.Count = 0;
        // Broadcasting an event nobody listens to does nothing and logs nothing.
        if(!Instance.EventTable.ContainsKey(_EventType))
        {
            return;
        }

        Delegate d;
        if (Instance.EventTable.TryGetValue(_EventType, out d))
        {
            // The as cast succeeds only for the exact delegate type, since the Callback delegates
            // declare no variance. A key registered with another type, or a null entry, takes the
            // warning branch instead of throwing.
            Callback callback = d as Callback;

            if (callback != null)
            { 
                // Handlers run synchronously in subscription order. An exception from one stops
                // the rest, propagates to the caller and skips the Count reset below.
                callback();
            }
            else
            {
                GameDebug.LogWarning("Wywolujesz event ktury juz jest, ale o niezgodnym typie: " + _EventType);
            }
        }
        Instance.Count = 0;
    }

    public static void Broadcast<T>(string _EventType, T arg1)
    {
        Instance.Count = 0;
        if (!Instance.EventTable.ContainsKey(_EventType))
        {
            return;
        }

        Delegate d;
        if (Instance.EventTable.TryGetValue(_EventType, out d))
        {
            // T is inferred from the argument, so Broadcast("Hit", 1f) looks for Callback<float>
            // and only logs a warning when the listeners were added as Callback<int>.
            Callback<T> callback = d as Callback<T>;

            if (callback != null)
            {
                callback(arg1);
            }
            else
            {
                GameDebug.LogWarning("Wywolujesz event ktury juz jest, ale o niezgodnym typie: " + _EventType);
            }
        }
        Instance.Count = 0;
    }


    public static void Broadcast<T, U>(string _EventType, T arg1, U arg2)
    {
        Instance.Count = 0;
        if (!Instance.EventTable.ContainsKey(_EventType))
        {
            return;
        }

        Delegate d;
        if (Instance.EventTable.TryGetValue(_EventType, out d))
        {
            Callback<T,U> callback = d as Callback<T,U>;

            if (callback != null)
            {
                callback(arg1,arg2);
            }
            else
            {
                GameDebug.LogWarning("Wywolujesz event ktury juz jest, ale o niezgodnym typie: " + _EventType);
            }
        }
        Instance.Count = 0;
    }

    public static void Broadcast<T, U,V>(string _EventType, T arg1, U arg2, V arg3)
    {
        Instance.Count = 0;
        if (!Instance.EventTable.ContainsKey(_EventType))
        {
            return;
        }

        Delegate d;
        if (Instance.EventTable.TryGetValue(_EventType, out d))
        {
            Callback<T, U, V> callback = d as Callback<T, U, V>;

            if (callback != null)
            {
                callback(arg1, arg2, arg3);
            }
            else
            {
                GameDebug.LogWarning("Wywolujesz event ktury juz jest, ale o niezgodnym typie: " + _EventType);
            }
        }
        Instance.Count = 0;
    }


    #endregion



    void Awake()
    {
    }

    public void OnDisable()
    {
    }
}
