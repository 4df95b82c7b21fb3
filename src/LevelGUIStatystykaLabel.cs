/*
 * Shows the current value of one talent statistic, found by its Klucz key, in a text label.
 * Initialize must run first, and until it finds the statistic, Update leaves the label untouched.
 */
namespace LevelGui {
    using System;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    [Serializable]
    public class LevelGUIStatystykaLabel  {
        //Klucz statystyki
        public string Klucz;
        public Text Etykieta;
        private bool IsConstruct;
        private TalentStatystyka Statystyka;

        public void Update() {
            if (!this.IsConstruct) {
                return;
            }

            //Aktualizacja pokazywanej wartosci
            Etykieta.text = this.Statystyka.RodzajStatystyki.Wartosc.ToString();
        }

        public void Initialize() {
            //Znajdz zwiazana statystyke i wyswietl
            TalentStatystyka StatWaznaDlaPrzycisku = TalentsMenager.Instance.PobierzTalentStatystyka(this.Klucz);

            //Jezeli nie znaleziono, wyjdz
            if (StatWaznaDlaPrzycisku == null) {
                return;
            }

            // This is set only after a successful lookup, so a wrong key keeps Update a no-op
            // instead of reading a null statistic.
            this.IsConstruct = true;

            //Zapamientanie statystyki
            Statystyka = StatWaznaDlaPrzycisku;
        }
    }
}
