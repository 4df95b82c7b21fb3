/*
 * Applies an array of stat entries through StatystykaCenter when the component starts, and removes
 * that same array when OnPrepareDestroy is received, then has the player's stats revalidated.
 * TypStatystyki is one serializable stat entry with a copy constructor.
 */
using UnityEngine;

using Itemy;
using System;

namespace Itemy
{
    //! Represents a single stat to run at start, nothing else
    [Serializable]
    public class TypStatystyki
    {
        public float Wartosc;
        public EstatystykaGraczaRodzaj Rozaj = EstatystykaGraczaRodzaj.BufyAktywne;
        public EStatystykaGraczaTyp Typ = EStatystykaGraczaTyp.Szybkosc;

        
        public TypStatystyki(TypStatystyki _Statystyka)
        {
            Rozaj = _Statystyka.Rozaj;
            Typ = _Statystyka.Typ;
            Wartosc = _Statystyka.Wartosc;
        }
    }

    public class ItemStatystyka : MonoBehaviour
    {
        public TypStatystyki[] Statystyka;
        
        private void OnPrepareDestroy()
        {
            // Removes the array that Start applied, so changing Statystyka between the two calls
            // changes what gets removed.
            StatystykaCenter.ZdejmijStatystyke(Statystyka);
            PlayerProfile.Instance.StatystykiGracza.ValidateStats();
        }
        
        // Use this for initialization
        void Start ()
        {
            StatystykaCenter.PoluzStatystyke(Statystyka);
        }
    	
    	// Update is called once per frame
    	private void Update ()
        {
    	
    	}
    }
}
