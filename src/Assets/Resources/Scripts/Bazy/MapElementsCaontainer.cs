/*
 * Holds one group's map elements and draws from them, either uniformly or weighted by each
 * element's Waga. Initialize ties each element to this container and group. ElementDoUsuniecia
 * moves an element to ElementyUsuniete once it has been used its allowed number of times. The
 * static PobierzElementyoTagach collects elements from ElementsDataBase's tag index, and
 * LosujElementZWag can then draw among them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MapElementsCaontainer : MonoBehaviour {

        public int Waga;
        
        public string Nazwa = string.Empty;
        public EElementGroup Grupa = EElementGroup.NIezidentyfikowany;
        public List<MapElement> Elementy = new List<MapElement>();
       // Zawiera elementy ktore zostaly usuniete
       [NonSerialized]
        public List<MapElement> ElementyUsuniete = new List<MapElement>();
       // procentowa ilosc losowan w grupie , 100% oznacza ze losowanie wystapi zawsze
        public int ProcentowaIloscLosowan = 50;
       [NonSerialized]
        public int Count;

        public MapElement GetRandomElement()
        {
            // The int overload of Random.Range excludes its upper bound, so any index from 0 to
            // Count-1 can come out.
            return Elementy[UnityEngine.Random.Range(0, Elementy.Count)];
        }
        // Zwieksz licznik wystapien, usun element po przekroczeniu limitu
        public bool ElementDoUsuniecia(MapElement _Element)
        {
            // Only elements with OgraniczIloscWystapien are counted; with IloscWystapien 3, the
            // first two calls return false and the third removes the element and returns true.
            if(_Element.OgraniczIloscWystapien)
            {
                _Element.LicznikWystapien += 1;
                if(_Element.LicznikWystapien >= _Element.IloscWystapien)
                {
                    Elementy.Remove(_Element);
                    ElementyUsuniete.Add(_Element);
                    return true;

                }
            }
           

            return false;
        }

        /// <summary>
        /// Weighted draw: with weights 2, 5 and 3 the total is 10 and rnd falls in 0..9; rnd 6
        /// passes the running sum 2, stops at 7 because 7 &gt; 6, and returns the second element.
        /// Zero-weight elements are never chosen unless all weights are zero, in which case the
        /// first element comes back.
        /// </summary>
        public MapElement LosowyElementZWag()
        {
            int max = 0;
            int rnd = 0;
            if (Elementy.Count == 0)
            {
                return null;
            }
            for (int i = 0; i < Elementy.Count; i++)
            {
                max += Elementy[i].Waga;
            }
            rnd = UnityEngine.Random.Range(0, max);
            int losowany = 0;
            max = 0;
            for (int i = 0; i < Elementy.Count; i++)
            {
                max += Elementy[i].Waga;
                if(max > rnd)
                {
                    losowany = i;
                    break;
                }
            }
            return Elementy[losowany];
        }

        public void PobierzElementyTypu(EElementType _Typ, ref List<MapElement> _Lista)
        {
            for (int i = 0; i < Elementy.Count; i++)
            {
                if (Elementy[i].Typ ==_Typ)
                {
                   _Lista.Add(Elementy[i]);
                }
            }
        }
        /// <summary>
        /// Normalises the query exactly like ElementsDataBase.TwurzTagi so the keys match; unknown
        /// tags are ignored, and an element carrying several of the requested tags is appended once
        /// per matching tag, which raises its share in a later weighted draw.
        /// </summary>
        public static void PobierzElementyoTagach(string _Tagi, ref List<MapElement> _Lista)
        {
            if (!string.IsNullOrEmpty(_Tagi))
            {
                
                string _s = _Tagi.ToLower();
                _s = _s.Replace(" ", string.Empty);
                string[] _tagi = _s.Split(':');
                if (_tagi != null && _tagi.Length > 0)
                {
                    for (int r = 0; r < _tagi.Length; r++)
                    {
                        var tag = _tagi[r];
                        if (ElementsDataBase.Instance.Tagi.ContainsKey(tag))
                        {
                            List<MapElement> List_el = ElementsDataBase.Instance.Tagi[tag];
                            _Lista.AddRange(List_el);
                        }
                    }


                }
            }
        }
        /// <summary>
        /// Same weighted draw as LosowyElementZWag, but over the given list instead of Elementy;
        /// returns null when the list is empty.
        /// </summary>
        public MapElement LosujElementZWag(ref List<MapElement> _Lista)
        {
            if(_Lista.Count == 0)
            {
                return null;
            }
            int max = 0;
            int rnd = 0;
            for (int i = 0; i < _Lista.Count; i++)
            {
                max += _Lista[i].Waga;
            }
            rnd = UnityEngine.Random.Range(0, max);
            int losowany = 0;
            max = 0;
            for (int i = 0; i < _Lista.Count; i++)
            {
                max += _Lista[i].Waga;
                if (max > rnd)
                {
                    losowany = i;
                    break;
                }
            }
            return _Lista[losowany];
        }

        /// <summary>
        /// CreateDataBase calls this more than once per container; each call reassigns Kontener and
        /// Grupa and runs Inicjalizuj again on every element.
        /// </summary>
        public void Initialize()
        {
            if(Elementy == null)
            {
                Elementy = new List<MapElement>();
            }
            if (Elementy != null)
            {
               
                foreach (MapElement el in Elementy)
                {
                    el.Kontener = this;
                    el.Grupa = Grupa;
                    el.Inicjalizuj();
                   
                }
            }
        }
}
