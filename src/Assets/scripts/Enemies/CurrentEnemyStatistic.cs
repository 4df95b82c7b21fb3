/*
 * Tracks a monster's twelve Statystyka stats and its current life, and applies or removes
 * EnemyTypStatystyki changes on them. Reset loads every stat from EnemyDefaultStats and sets life
 * to the full value. Adding passes the change's value as is and removing passes it negated, both
 * through ZmienStatystyke, which picks the field by Typ, and Zmien, which picks the bucket by
 * Rozaj. Removal is refused for base values and permanent buffs, so those stay once applied.
 */
namespace Enemies
{
    /// <summary>
    /// Biezace statystyki potwora: jedna Statystyka na kazda EEnemyStatistic oraz biezace zycie.
    /// Debufy (EnemyTypStatystyki) dodaje i zdejmuje jak StatystykaCenter po stronie gracza.
    /// </summary>
    public class CurrentEnemyStatistic
    {
        public Statystyka Predkosc;
        public Statystyka Zycie;
        public Statystyka SzansaNaOddanieCiosu;
        public Statystyka OdstepAtaku;
        public Statystyka OdstepAtakuAgresywny;
        public Statystyka Pancerz;
        public Statystyka RedukcjaObrazen;
        public Statystyka ZwiekszenieObrazen;
        public Statystyka Zamrozenie;
        public Statystyka Fear;
        public Statystyka PlayerFriendly;
        public Statystyka ZmniejszenieObrazen;

        // biezaca ilosc zycia
        public int WartoscZycia;

        /// <summary>
        /// Ustawia statystyki startowe potwora i pelne zycie
        /// </summary>
        public void Reset(EnemyDefaultStats _Statystyki)
        {
            Predkosc.Reset(_Statystyki.Predkosc);
            Zycie.Reset(_Statystyki.Zycie);
            SzansaNaOddanieCiosu.Reset(_Statystyki.SzansaNaOddanieCiosu);
            OdstepAtaku.Reset(_Statystyki.OdstepAtaku);
            OdstepAtakuAgresywny.Reset(_Statystyki.OdstepAtakuAgresywny);
            Pancerz.Reset(_Statystyki.Pancerz);
            RedukcjaObrazen.Reset(_Statystyki.RedukcjaObrazen);
            ZwiekszenieObrazen.Reset(_Statystyki.ZwiekszenieObrazen);
            Zamrozenie.Reset(_Statystyki.Zamrozenie);
            Fear.Reset(_Statystyki.Fear);
            PlayerFriendly.Reset(_Statystyki.PlayerFriendly);
            ZmniejszenieObrazen.Reset(_Statystyki.ZmniejszenieObrazen);

            // The cast truncates toward zero, so a FixedWartosc of 99.7 gives 99 life;
            // WartoscZycia is set only here, so later changes to the Zycie stat do not move it.
            WartoscZycia = (int)Zycie.FixedWartosc;
        }

        /// <summary>
        /// Zwiekszanie statystyki
        /// </summary>
        public void PoluzStatystyke(EnemyTypStatystyki _Statystyka)
        {
            if (_Statystyka == null)
                return;

            // The value goes through unchanged; for the WartoscBazowa kind this replaces the base
            // rather than adding to it.
            ZmienStatystyke(_Statystyka, _Statystyka.Wartosc);
        }

        /// <summary>
        /// Zdejmowanie statystyki, wartosci bazowej i bufow stalych sie nie zdejmuje
        /// </summary>
        public void ZdejmijStatystyke(EnemyTypStatystyki _Statystyka)
        {
            if (_Statystyka == null)
                return;

            // Base values and permanent buffs return early, so after adding and then removing one
            // of them the change stays in place.
            if (_Statystyka.Rozaj == EstatystykaGraczaRodzaj.BufyStale || _Statystyka.Rozaj == EstatystykaGraczaRodzaj.WartoscBazowa)
                return;

            // Negating undoes an earlier add exactly: a BufyCzasowe change of 0.3 adds 0.3, and
            // removing it subtracts 0.3, leaving a net change of 0.
            ZmienStatystyke(_Statystyka, -_Statystyka.Wartosc);
        }

        private void ZmienStatystyke(EnemyTypStatystyki _Statystyka, float _Wartosc)
        {
            EstatystykaGraczaRodzaj rodzaj = _Statystyka.Rozaj;

            // A Typ with no case below is ignored without any warning.
            switch (_Statystyka.Typ)
            {
                case EEnemyStatistic.Predkosc:
                    Zmien(ref Predkosc, rodzaj, _Wartosc);
                    break;
                case EEnemyStatistic.Zycie:
                    Zmien(ref Zycie, rodzaj, _Wartosc);
                    break;
                case EEnemyStatistic.SzansaNaOddanieCiosu:
                    Zmien(ref SzansaNaOddanieCiosu, rodzaj, _Wartosc);
                    break;
                case EEnemyStatistic.OdstepAtaku:
                    Zmien(ref OdstepAtaku, rodzaj, _Wartosc);
                    break;
                case EEnemyStatistic.OdstepAtakuAgresywny:
                    Zmien(ref OdstepAtakuAgresywny, rodzaj, _Wartosc);
                    break;
                case EEnemyStatistic.Pancerz:
                    Zmien(ref Pancerz, rodzaj, _Wartosc);
                    break;
                case EEnemyStatistic.RedukcjaObrazen:
                    Zmien(ref RedukcjaObrazen, rodzaj, _Wartosc);
                    break;
                case EEnemyStatistic.ZwiekszenieObrazen:
                    Zmien(ref ZwiekszenieObrazen, rodzaj, _Wartosc);
                    break;
                case EEnemyStatistic.Zamrozenie:
                    Zmien(ref Zamrozenie, rodzaj, _Wartosc);
                    break;
                case EEnemyStatistic.Fear:
                    Zmien(ref Fear, rodzaj, _Wartosc);
                    break;
                case EEnemyStatistic.PlayerFriendly:
                    Zmien(ref PlayerFriendly, rodzaj, _Wartosc);
                    break;
                case EEnemyStatistic.ZmniejszenieObrazen:
                    Zmien(ref ZmniejszenieObrazen, rodzaj, _Wartosc);
                    break;
            }
        }

        /// <summary>
        /// The field is passed by ref so the change lands in this object's own field. Buff kinds
        /// add: BufyStale at 2 plus 3 becomes 5. WartoscBazowa assigns, so a value of 3 sets the
        /// base to 3. A kind without a case changes nothing.
        /// </summary>
        private static void Zmien(ref Statystyka _Statystyka, EstatystykaGraczaRodzaj _Rodzaj, float _Wartosc)
        {
            switch (_Rodzaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    _Statystyka.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    _Statystyka.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    _Statystyka.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    _Statystyka.WartoscBazowa = _Wartosc;
                    break;
            }
        }
    }
}
