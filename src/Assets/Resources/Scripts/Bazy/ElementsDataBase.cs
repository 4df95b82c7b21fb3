/*
 * Builds and holds a lookup of map element containers, keyed by element group, on the scene object
 * that carries this component. The first read of Instance finds that object and runs
 * CreateDataBase once. That run gathers the child containers, merges the containers under
 * GlobalneKontenery into them, drops elements that fail their requirements and indexes the rest by
 * tag. GetContener then hands out containers by group, creating and registering an empty one when
 * the group is missing.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ElementsDataBase : MonoBehaviour {
        
       [HideInInspector,NonSerialized]
        public Pogoda.PogodaContainer Pogody;
       [HideInInspector,NonSerialized]
        public Enemies.EnemySkilsDataBase Skile;
       /// <summary>
       /// Root object whose child containers are merged into the local ones, and where the enemy
       /// skills component is looked up; when left unset, only the local containers are used.
       /// </summary>
       public GameObject GlobalneKontenery;
       [NonSerialized]
        public List<MapElementsCaontainer> KonteneryElementow;
       [NonSerialized]
        public Dictionary<EElementGroup, MapElementsCaontainer> Kontenery = new Dictionary<EElementGroup, MapElementsCaontainer>();
       [NonSerialized]
        public Dictionary<string, List<MapElement>> Tagi = new Dictionary<string, List<MapElement>>();
       private static ElementsDataBase ObiectInstance;
        /// <summary>
        /// Lazy accessor: finds the component on first use and builds the data base right away, so
        /// no setup in Awake is needed before other code reads it.
        /// </summary>
        public static ElementsDataBase Instance
        {
            get
            {
                if(ObiectInstance == null)
                {
                    ObiectInstance = FindObjectOfType<ElementsDataBase>();
                    if(ObiectInstance == null)
                    {
                        GameDebug.ThrowException("Nie Znalazlem obiketu: ElementDataBase");
                    }
                    ObiectInstance.CreateDataBase();
                }

                return ObiectInstance;
            }
        }
        void Awake()
        {
            
        }

        /// <summary>
        /// Creates a child GameObject named after the group, adds and initializes a container for
        /// it, and registers it in both the list and the dictionary so later lookups and tagging
        /// see it.
        /// </summary>
        private MapElementsCaontainer UtworzBrakujacyKontener(EElementGroup _Grupa)
        {
            GameObject g = new GameObject(_Grupa.ToString());
            g.transform.parent = transform;
            g.transform.position = transform.position;
            MapElementsCaontainer nowykontener = g.AddComponent<MapElementsCaontainer>();
            nowykontener.Grupa = _Grupa;
            nowykontener.Initialize();
            KonteneryElementow.Add(nowykontener);
            if (!Kontenery.ContainsKey(nowykontener.Grupa))
            {
                Kontenery.Add(nowykontener.Grupa, nowykontener);
            }
            else
            {
                GameDebug.LogWarning("ElementDataBase: Tworze nowy kontener niestety juz istnieje -" + nowykontener.Grupa.ToString());
            }
            return nowykontener;
        }


        /// <summary>
        /// Order matters here: merging needs the dictionary filled first, and filtering runs before
        /// tagging so that removed elements never get tags.
        /// </summary>
        public void CreateDataBase()
        {
            if(KonteneryElementow == null)
            {
                KonteneryElementow = new List<MapElementsCaontainer>();
            }
            if (Kontenery == null)
            {
                
                Kontenery = new Dictionary<EElementGroup, MapElementsCaontainer>();
            }

            // GetComponentsInChildren also searches this object itself, not only its children.
            MapElementsCaontainer[] konteneryelementowtab = gameObject.GetComponentsInChildren<MapElementsCaontainer>();

            for (int i = 0; i < konteneryelementowtab.Length; i++)
            {
                KonteneryElementow.Add(konteneryelementowtab[i]);
            }
            for (int i = 0; i < KonteneryElementow.Count; i++)
            {
                MapElementsCaontainer konterner = KonteneryElementow[i];
                konterner.Initialize();
                // A duplicate group stays in KonteneryElementow, so its elements are still tagged,
                // but it is neither merged into nor filtered by requirements.
                if (!Kontenery.ContainsKey(konterner.Grupa))
                {
                    Kontenery.Add(konterner.Grupa, konterner);
                   
                }
                else
                {

                    GameDebug.LogWarning("ElementDataBase: Duplikat klucza w kontenerach: " + konterner.Grupa.ToString());
                }
            }
            //Pobierz Pogode z konterena
            Pogody =  gameObject.GetComponentInChildren<Pogoda.PogodaContainer>();
            // Polacz globalne kontenery z obecnymi, jesli nie ma to dodaj je do listy
            if (GlobalneKontenery != null)
            {
                MapElementsCaontainer[] kontenery = GlobalneKontenery.GetComponentsInChildren<MapElementsCaontainer>();
                // Enemy skills are read only from the global root, so Skile stays null when
                // GlobalneKontenery is unset.
                Enemies.EnemySkilsDataBase globalskile = GlobalneKontenery.GetComponentInChildren<Enemies.EnemySkilsDataBase>();
                Skile = globalskile;
                for (int i = 0; i < kontenery.Length; i++)
                {
                    kontenery[i].Initialize();
                    MapElementsCaontainer _Kontener = null;
                    Kontenery.TryGetValue(kontenery[i].Grupa, out _Kontener);

                    if (_Kontener == null)
                    {
                        // A global group with no local container gets a new empty one, which takes
                        // the global roll percentage before the merge fills it.
                        _Kontener = UtworzBrakujacyKontener(kontenery[i].Grupa);
                        _Kontener.ProcentowaIloscLosowan = kontenery[i].ProcentowaIloscLosowan;
                    }
                    if (_Kontener != null)
                    {
                        MergeContenery(_Kontener, kontenery[i]);
                    }
                    else
                    {
                        GameDebug.LogWarning("ElementDataBase: Kontener o kluczu nie istnieje: " + kontenery[i].Grupa.ToString());
                    }

                }
                
            }
            else
            {
                GameDebug.LogWarning("ElementDataBase: Brak globalnych kontenerow");
            }
            // Inicjalizuj Wszystkie pomocnicze zmienne
            foreach (KeyValuePair<EElementGroup, MapElementsCaontainer> konterner in Kontenery)
            {
                MapElementsCaontainer cont = konterner.Value;
                cont.Initialize();
            }
            SprawdzWymagania();
            // Stworz slownik Tagow dla grup, umozliwi to losowanie elementow o danym Tagu
            TwurzTagi();

        }

        /// <summary>
        /// Tags are split on colons after lowercasing and stripping spaces. For example, "Las :
        /// Gory" becomes "las:gory", which adds the element under both "las" and "gory". An element
        /// that carries the same tag twice is added to that list twice.
        /// </summary>
        private void TwurzTagi ()
        {
            for (int i = 0; i < KonteneryElementow.Count; i++)
            {
                MapElementsCaontainer Ck = KonteneryElementow[i];
                for (int j = 0; j < Ck.Elementy.Count; j++)
                {
                    MapElement el = Ck.Elementy[j];
                    if (!string.IsNullOrEmpty(el.Tagi))
                    {
                        string _s = el.Tagi.ToLower();
                        _s = _s.Replace(" ", string.Empty);
                        string[] _tagi = _s.Split(':');
                        if(_tagi != null && _tagi.Length > 0)
                        {
                            for (int r = 0; r < _tagi.Length; r++) {
                                var tag = _tagi[r];
                                if (Tagi.ContainsKey(tag))
                                {
                                    Tagi[tag].Add(el);
                                }
                                else
                                {
                                    Tagi.Add(tag, new List<MapElement>());
                                    Tagi[tag].Add(el);
                                }
                            }
                            
                            
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Never leaves a group unserved: an unknown group gets a new empty container, which stays
        /// registered for later calls.
        /// </summary>
        public MapElementsCaontainer GetContener(EElementGroup _Grupa)
        {
            MapElementsCaontainer konterner = null;
            Kontenery.TryGetValue(_Grupa, out konterner);

            if (konterner == null)
            {
                konterner = UtworzBrakujacyKontener(_Grupa);
            }

            if (konterner != null)
            {
                return konterner;
            }
            else
            {
                GameDebug.LogWarning("ElementDataBase: Pobranie kontenera nie mozliwe Brak kontenera - " + _Grupa.ToString());
                return null;
            }

        }

        /// <summary>
        /// Global elements replace local elements that share their KLucz, and the parent ends with
        /// the child's elements appended after its own. For example, parent keys A,B and child keys
        /// B,C give A,B,C, where B is the child's copy.
        /// </summary>
        void MergeContenery (MapElementsCaontainer _Parent, MapElementsCaontainer _Child)
        {
            // Usuwam Duplicaty kluczy
            for (int et = 0; et < _Child.Elementy.Count; et++)
            {
                for (int jt = 0; jt < _Parent.Elementy.Count; jt++)
                {
                    if (_Parent.Elementy[jt].KLucz == _Child.Elementy[et].KLucz)
                    {
                        GameDebug.LogWarning("ElementsDataBase: Duplikat klucza: " + _Parent.Elementy[jt].KLucz + " w grupie: " + _Parent.Elementy[jt].Grupa.ToString());
                        // Each removal shifts later parent elements down by one before jt moves
                        // on.
                        _Parent.Elementy.RemoveAt(jt);
                    }
                }
            }
            _Parent.Elementy.AddRange(_Child.Elementy);
        }


       /// <summary>
       /// Returns the position of the first container of the given group in the array, or -1 when
       /// none matches.
       /// </summary>
       private int GetContainerIndex(MapElementsCaontainer[] _Array, EElementGroup _Grupa)
        {
            for (int i = 0; i < _Array.Length; i++)
            {
                if (_Array[i].Grupa == _Grupa)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Applies the requirement filter to each registered container; duplicate containers that
        /// only sit in the list are not filtered.
        /// </summary>
        void SprawdzWymagania()
        {
            foreach (KeyValuePair<EElementGroup, MapElementsCaontainer> konterner in Kontenery)
            {
                UsunZbedneElementy(konterner.Value);
            }
        }
        // Usun Elementy ktore nie spelniaja wymagan
        void UsunZbedneElementy(MapElementsCaontainer _el)
        {
            for (int i = 0; i < _el.Elementy.Count; i++)
            {
               // Failing elements are moved to ElementyUsuniete rather than discarded, so they
               // stay reachable from the container.
               if(_el.Elementy[i].Wymagania.NieSpelniaWymagan())
                {
                    _el.ElementyUsuniete.Add(_el.Elementy[i]);
                    _el.Elementy.RemoveAt(i);
                    // Stepping back re-checks the element that shifted into slot i. For example,
                    // removing index 2 from five elements moves the old index 3 to 2, and it is
                    // checked next.
                    i--;
                }
            }
        }

        void Start()
        {

        }
}
