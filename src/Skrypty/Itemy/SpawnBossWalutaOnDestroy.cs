/*
 * Drops boss currency when the object is prepared for destruction. OnPrepareDestroy looks up the
 * currency item by KluczWaluty and picks the count from the boss or the mini-boss formula,
 * depending on WalutaMiniBosa. It then drops one item per unit at this position. Both formulas
 * start from IloscWaluty and, when GenerujAutomatycznie is set, add a level bonus and a difficulty
 * bonus.
 */
using UnityEngine;

namespace Itemy
{
    public class SpawnBossWalutaOnDestroy : MonoBehaviour
    {
        public bool WalutaMiniBosa;
        /// <summary>
        /// Private and not exposed, so every instance drops the same currency item.
        /// </summary>
        string KluczWaluty = "Boss_Waluta_1_n";
        public int IloscWaluty = 1;
        [Tooltip("TRUE - wygeneruje sie tyle boss waluty zaleznie od poziomu trudnosci i poziomu + ilosc")]
        public bool GenerujAutomatycznie = true;

        int KalkulujIlosc()
        {
            int ilosc = IloscWaluty;
            // With the flag off the count is IloscWaluty unchanged, including zero or negative
            // values, which drop nothing.
            if (GenerujAutomatycznie == true)
            {
                // -> getlvl ( 1 - 5 )
                // -> bonus z trudnosci ( 0, 1, 2 )
                // -> ilosc = ilosc + level + trudnoscbonus

                // trudnosc
                EPoziomTrudnosci TrudnoscPoziomu = GameSettings.PoziomTrudnosci;

                //lvl
                ERodzajPoziomu Poziomrozgrywki = GameSettings.AktualnyPoziom;
                // Starts at 1, so a level outside Poziom_1 to Poziom_5 counts as level one.
                int BonusPoziomRozgrywki = 1;
                switch(Poziomrozgrywki)
                {
                    case ERodzajPoziomu.Poziom_1:
                        BonusPoziomRozgrywki = 1;
                        break;
                    case ERodzajPoziomu.Poziom_2:
                        BonusPoziomRozgrywki = 2;
                        break;
                    case ERodzajPoziomu.Poziom_3:
                        BonusPoziomRozgrywki = 3;
                        break;
                    case ERodzajPoziomu.Poziom_4:
                        BonusPoziomRozgrywki = 4;
                        break;
                    case ERodzajPoziomu.Poziom_5:
                        BonusPoziomRozgrywki = 5;
                        break;
                }
                // A difficulty not listed below adds nothing.
                int Trudnoscbon = 0;
                switch(TrudnoscPoziomu)
                {
                    case EPoziomTrudnosci.Normal:
                        Trudnoscbon = 0;
                        break;
                    case EPoziomTrudnosci.Koszmar:
                        Trudnoscbon = 1;
                        break;
                    case EPoziomTrudnosci.Pieklo:
                        Trudnoscbon = 2;
                        break;
                }

                // Example: IloscWaluty 1 on Poziom_3 at Koszmar gives 1 + 3 + 1 = 5 items.
                ilosc = ilosc + BonusPoziomRozgrywki + Trudnoscbon;
            }
            return ilosc;
        }

        int KalkulujIloscMiniBosa()
        {
            int ilosc = IloscWaluty;
            if (GenerujAutomatycznie == true)
            {
                // -> getlvl ( 1 - 5 )
                // -> bonus z trudnosci ( 0, 1, 2 )
                // -> ilosc = ilosc + level + trudnoscbonus

                // trudnosc
                EPoziomTrudnosci TrudnoscPoziomu = GameSettings.PoziomTrudnosci;

                //lvl
                ERodzajPoziomu Poziomrozgrywki = GameSettings.AktualnyPoziom;
                // The mini-boss table is flatter: levels 1 to 3 add 1 and levels 4 and 5 add 2, so
                // the same Poziom_3 at Koszmar gives 1 + 1 + 1 = 3.
                int BonusPoziomRozgrywki = 1;
                switch (Poziomrozgrywki)
                {
                    case ERodzajPoziomu.Poziom_1:
                        BonusPoziomRozgrywki = 1;
                        break;
                    case ERodzajPoziomu.Poziom_2:
                        BonusPoziomRozgrywki = 1;
                        break;
                    case ERodzajPoziomu.Poziom_3:
                        BonusPoziomRozgrywki = 1;
                        break;
                    case ERodzajPoziomu.Poziom_4:
                        BonusPoziomRozgrywki = 2;
                        break;
                    case ERodzajPoziomu.Poziom_5:
                        BonusPoziomRozgrywki = 2;
                        break;
                }
                int Trudnoscbon = 0;
                switch (TrudnoscPoziomu)
                {
                    case EPoziomTrudnosci.Normal:
                        Trudnoscbon = 0;
                        break;
                    case EPoziomTrudnosci.Koszmar:
                        Trudnoscbon = 1;
                        break;
                    case EPoziomTrudnosci.Pieklo:
                        Trudnoscbon = 2;
                        break;
                }

                ilosc = ilosc + BonusPoziomRozgrywki + Trudnoscbon;
            }
            return ilosc;
        }

        void OnPrepareDestroy()
        {
            GameItem waluta = ItemsGenerator.Instance.PobierzItemOKluczu(KluczWaluty);
            if (waluta == null)
            {
                // A missing key is reported and the whole drop is skipped.
                GameDebug.ThrowException("SpawnBossWalutaOnDestroy: Brak itemu o kluczu: " + KluczWaluty);
                return;
            }
            // The boss count is always computed first and then replaced for mini-bosses, so only
            // one of the two results is used.
            int ilosc = KalkulujIlosc();
            if(WalutaMiniBosa == true)
                ilosc = KalkulujIloscMiniBosa();
            // Each unit is a separate drop call, so a count of 5 produces five individual items.
            for(int i = 0; i < ilosc; i++)
                ItemsGenerator.Instance.LoasujItemWypadajacy(waluta,transform.position, true);
        }

    }
}
