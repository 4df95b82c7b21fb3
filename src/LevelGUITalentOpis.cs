namespace LevelGui {
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    [Serializable]
    public class LevelGUITalentOpis {
        //Klucz talentu - musi byc unikatowy
        public string Klucz;
        //Poswiata do ukazania czy talent jest nauczony
        public Image Poswiata;
        //Przycisk wywolujacy okno opisu
        public Button Przycisk;
        private bool IsConstruct;
        private TalentOpis Opis;
        private Color Kolor;

        //Kolor Przycisku
        private Color PrzyciskKolor;
        private ColorBlock KoloryPrzycisku;
        //Odwolanie do senedera talentow
        private LevelGUITalents TalentMen;

        public void Update() {
            if (!this.IsConstruct) {
                return;
            }

            //Bierzaco zaznaczony talent
            TalentOpis CurentTalentOpis = TalentMen.ZaznaczonyTalent;

            //Sprawdzenie czy talent jest nauczony
            if (Opis.IsEarned) {
                //Ukazanie poswiaty
                Kolor.a = 1;

                if (CurentTalentOpis == Opis) {
                    //Ustawienie koloru zielonego w przypadku aktywnego talentu
                    Poswiata.color = Color.green;
                }
                else {
                    //Talent nie jest aktywny
                    Poswiata.color = Kolor;
                }

                KoloryPrzycisku.normalColor = Color.white;

                //Ustawienie kolorow przycisku
                Przycisk.colors = this.KoloryPrzycisku;
            }
            else {
                //Ukrycie poswiaty
                if (CurentTalentOpis == Opis) {
                    //Ustawienie koloru zielonego w przypadku aktywnego talentu
                    Poswiata.color = Color.green;
                }
                else {
                    //Talent nie jest aktywny
                    Poswiata.color = Color.white*0;
                }

                KoloryPrzycisku.normalColor = this.PrzyciskKolor;

                //Ustawienie kolorow przycisku
                Przycisk.colors = this.KoloryPrzycisku;
            }
        }

        public void Initialize(LevelGUITalents _talenty) {
            //Znajdz zwiazana opis talentu
            TalentOpis TalentPowiazanyZPrzyciskiem = TalentsMenager.Instance.PobierzTalentOpis(this.Klucz);

            //Jezeli nie znaleziono, wyjdz
            if (TalentPowiazanyZPrzyciskiem == null) {
                return;
            }

            //Zapamientaj kolor
            this.Kolor = Poswiata.color;

            this.IsConstruct = true;

            //Zapamiataj talent
            this.Opis = TalentPowiazanyZPrzyciskiem;

            //Zapamientanie koloru przycisku
            this.PrzyciskKolor = this.Przycisk.colors.normalColor;
            this.KoloryPrzycisku = this.Przycisk.colors;

            //Zapisanie wskaznika do senedera talentow
            this.TalentMen = _talenty;
        }
    }
}
