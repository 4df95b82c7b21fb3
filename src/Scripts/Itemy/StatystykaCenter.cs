/*
 * Applies and reverses player stat modifiers described by TypStatystyki records by writing into
 * the shared stat block reached through PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.
 * PoluzStatystyke and ZdejmijStatystyke each take one record or an array, branch on the record's
 * Typ to a private helper of the same name, and pass it either Wartosc or its negation. Each
 * helper then branches on the record's Rozaj: the BufyAktywne, BufyCzasowe and BufyStale buckets
 * accumulate with +=, while WartoscBazowa is overwritten. Removal returns early for BufyStale and
 * WartoscBazowa records, so only the active and timed buckets are rolled back. A removal restores
 * the earlier total only when it follows an application of the same record with an unchanged
 * Wartosc.
 */
using UnityEngine;
namespace Itemy
{
    /// <summary>
    /// Has no fields of its own. Every write goes through PlayerProfile.Instance at call time, so
    /// whichever profile instance is current when a record is applied or removed is the one that
    /// changes.
    /// </summary>
    public static class StatystykaCenter 
    {
        /// <summary>
        /// Zwiekszanie statystyk
        /// </summary>
        public static void PoluzStatystyke(TypStatystyki[] Statystyka)
        {
            // A null array counts as having no modifiers, so the profile is left unchanged instead
            // of an exception being raised.
            if (Statystyka == null)
                return;

            // Records are applied in index order. Order does not change the additive buckets, but
            // if two WartoscBazowa records target the same stat, the later one's value is the one
            // that stays.
            for (int i = 0; i < Statystyka.Length; i++)
                PoluzStatystyke(Statystyka[i]);
        }
        /// <summary>
        /// Zwiększanie statystyk
        /// </summary>
        public static void PoluzStatystyke(TypStatystyki Statystyka)
        {
            // A null record is ignored here. This includes a null element handed in by the array
            // overload.
            if (Statystyka == null)
                return;

            TypStatystyki szb = Statystyka;
            // Wartosc is read once, and the same value goes to whichever helper the switch below
            // picks.
            float _Wartosc = szb.Wartosc;

            // Each EStatystykaGraczaTyp case calls the helper of the same name, and that helper
            // touches the profile field of the same name. A Typ with no case here falls through
            // and changes nothing. A new stat type needs a case here, a matching case in
            // ZdejmijStatystyke and a new helper.
            switch (szb.Typ)
            {
                case EStatystykaGraczaTyp.ColdownElementUzywalny:
                    ColdownElementUzywalny(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.ColdownPociskMaly:
                    ColdownPociskMaly(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.Energia:
                    Energia(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.KosztEnergiPociskuzy:
                    KosztEnergiPociskuzy(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.KradziezEnergi:
                    KradziezEnergi(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.MagicFind:
                    MagicFind(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.MagicFindItemuZycia:
                    MagicFindItemuZycia(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.ObrazeniaKrytyczne:
                    ObrazeniaKrytyczne(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.ObrazeniaPociskDuzy:
                    ObrazeniaPociskDuzy(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.ObrazeniaPociskMaly:
                    ObrazeniaPociskMaly(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.Pancerz:
                    Pancerz(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.SzansaNaItemBardzoZadki:
                    SzansaNaItemBardzoZadki(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.SzansaNaItemBardzozadkiZycia:
                    SzansaNaItemBardzozadkiZycia(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.SzansaNaItemZadki:
                    SzansaNaItemZadki(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.SzansaNaItemZadkiZycia:
                    SzansaNaItemZadkiZycia(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.SzansaNaKrytyczne:
                    SzansaNaKrytyczne(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.Szybkosc:
                    Szybkosc(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.Zycie:
                    Zycie(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.RegeneracjaEnergi:
                    RegeneracjaEnergi(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.RedukcjaObrazen:
                    RedukcjaObrazen(szb, _Wartosc);
                    break;
                // Immune is handled like every other stat: its buckets are floats that are summed
                // or overwritten the same way.
                case EStatystykaGraczaTyp.Immune:
                    Immune(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.SzansaNaUnik:
                    SzansaNaUnik(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.DystansPociskMaly:
                    DystansPociskMaly(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.DystansPociskDuzy:
                    DystansPociskDuzy(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.RedukcjaObrazenObszarowych:
                    RedukcjaObrazenObszarowych(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.RedukcjaKosztuKupna:
                    RedukcjaKosztuKupna(szb, _Wartosc);
                    break;
            }
        }
        /// <summary>
        /// Reverses each record of the array by delegating to the single-record overload. An empty
        /// array does nothing.
        /// </summary>
        public static void ZdejmijStatystyke(TypStatystyki[] Statystyka)
        {
            // A null array means there is nothing to remove.
            if (Statystyka == null)
                return;

            // Records are reversed in index order. Removal only subtracts from summed buckets, so
            // the order in which they are reversed does not change the final totals.
            for (int i = 0; i < Statystyka.Length; i++)
                ZdejmijStatystyke(Statystyka[i]);
        }

        /// <summary>
        /// Reverses one record by sending the negated Wartosc through the same helpers
        /// PoluzStatystyke uses, so each helper's += becomes a subtraction.
        /// </summary>
        public static void ZdejmijStatystyke(TypStatystyki Statystyka)
        {
            TypStatystyki szb = Statystyka;
            // Worked example: a BufyCzasowe Pancerz record of 5 applied earlier moved
            // Pancerz.BufyCzasowe from 10 to 15, and passing -5 here brings it back to 10.
            float _Wartosc = -szb.Wartosc;

            // Permanent and base records are left in place. BufyStale keeps whatever was added to
            // it. Without this return, a WartoscBazowa record would reach the helper's plain
            // assignment and replace the base with the negated value, so a base of 100 would
            // become -100.
            if (szb.Rozaj == EstatystykaGraczaRodzaj.BufyStale || szb.Rozaj == EstatystykaGraczaRodzaj.WartoscBazowa)
                return;

            // This case list matches the one in PoluzStatystyke one for one, so every stat that
            // can be applied can also be reversed. A Typ present in only one of the two lists
            // would go up but never come down, or the reverse.
            switch (szb.Typ)
            {
                case EStatystykaGraczaTyp.ColdownElementUzywalny:
                    ColdownElementUzywalny(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.ColdownPociskMaly:
                    ColdownPociskMaly(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.Energia:
                    Energia(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.KosztEnergiPociskuzy:
                    KosztEnergiPociskuzy(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.KradziezEnergi:
                    KradziezEnergi(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.MagicFind:
                    MagicFind(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.MagicFindItemuZycia:
                    MagicFindItemuZycia(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.ObrazeniaKrytyczne:
                    ObrazeniaKrytyczne(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.ObrazeniaPociskDuzy:
                    ObrazeniaPociskDuzy(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.ObrazeniaPociskMaly:
                    ObrazeniaPociskMaly(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.Pancerz:
                    Pancerz(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.SzansaNaItemBardzoZadki:
                    SzansaNaItemBardzoZadki(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.SzansaNaItemBardzozadkiZycia:
                    SzansaNaItemBardzozadkiZycia(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.SzansaNaItemZadki:
                    SzansaNaItemZadki(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.SzansaNaItemZadkiZycia:
                    SzansaNaItemZadkiZycia(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.SzansaNaKrytyczne:
                    SzansaNaKrytyczne(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.Szybkosc:
                    Szybkosc(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.Zycie:
                    Zycie(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.RegeneracjaEnergi:
                    RegeneracjaEnergi(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.RedukcjaObrazen:
                    RedukcjaObrazen(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.Immune:
                    Immune(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.SzansaNaUnik:
                    SzansaNaUnik(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.DystansPociskMaly:
                    DystansPociskMaly(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.DystansPociskDuzy:
                    DystansPociskDuzy(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.RedukcjaObrazenObszarowych:
                    RedukcjaObrazenObszarowych(szb, _Wartosc);
                    break;
                case EStatystykaGraczaTyp.RedukcjaKosztuKupna:
                    RedukcjaKosztuKupna(szb, _Wartosc);
                    break;

                // A Typ with no case is ignored, which is the same result PoluzStatystyke gets by
                // simply falling out of its switch.
                default:
                    break;
            }
        }
        /// <summary>
        /// Sends the value to one of the four buckets of the profile's Immune stat, chosen by the
        /// record's Rozaj. BufyAktywne, BufyCzasowe and BufyStale accumulate, and a Rozaj without a
        /// case changes nothing. Example: BufyAktywne 0 plus Wartosc 1 gives 1, and a second
        /// identical record gives 2.
        /// </summary>
        static void Immune(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Immune.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Immune.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    // BufyStale is reached only from PoluzStatystyke, because removal returns
                    // early for this Rozaj. What is added here is never subtracted by this class.
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Immune.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    // This is an assignment, not +=, so the previous base is discarded and the
                    // last base record applied wins. Applying the same base record twice still
                    // leaves one copy of its value.
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Immune.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// Uses the same four-way routing for SzansaNaUnik. Values are stored as given and are not
        /// clamped to any range here. For example, BufyAktywne 0.9 plus another 0.9 gives 1.8.
        /// </summary>
        static void SzansaNaUnik(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaUnik.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaUnik.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaUnik.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaUnik.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// When called from ZdejmijStatystyke, only the BufyAktywne and BufyCzasowe branches run,
        /// and they run with a negative value. Removing a BufyAktywne record of 2 takes the bucket
        /// from 7 to 5.
        /// </summary>
        static void DystansPociskMaly(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.DystansPociskMaly.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.DystansPociskMaly.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.DystansPociskMaly.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.DystansPociskMaly.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// All four branches can be reached from PoluzStatystyke. A WartoscBazowa record of 12 sets
        /// the base to 12 whatever it held before. A BufyStale record of 12 adds 12 that no removal
        /// in this class takes back.
        /// </summary>
        static void DystansPociskDuzy(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.DystansPociskDuzy.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.DystansPociskDuzy.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.DystansPociskDuzy.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.DystansPociskDuzy.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// Every branch walks the full path from PlayerProfile.Instance, so that chain must already
        /// be set up before a record of this Typ is applied or removed.
        /// </summary>
        static void RedukcjaObrazenObszarowych(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.RedukcjaObrazenObszarowych.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.RedukcjaObrazenObszarowych.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.RedukcjaObrazenObszarowych.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.RedukcjaObrazenObszarowych.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// Negative records are accepted and simply lower the bucket. Applying BufyCzasowe -10 to a
        /// bucket of 25 leaves 15. Removing that record negates the value again and passes +10,
        /// which restores 25.
        /// </summary>
        static void RedukcjaKosztuKupna(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.RedukcjaKosztuKupna.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.RedukcjaKosztuKupna.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.RedukcjaKosztuKupna.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.RedukcjaKosztuKupna.WartoscBazowa = _Wartosc;
                    break;
            }
        }
        /// <summary>
        /// A zero Wartosc leaves the three additive buckets unchanged but still overwrites
        /// WartoscBazowa with 0, so a zero base record is not a no-op.
        /// </summary>
        static void ColdownElementUzywalny(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ColdownElementUzywalny.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ColdownElementUzywalny.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ColdownElementUzywalny.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ColdownElementUzywalny.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// Duplicate records stack in the additive buckets. Three BufyAktywne records of 0.5 add
        /// 1.5, and three separate removals are needed to take all of it back.
        /// </summary>
        static void ColdownPociskMaly(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ColdownPociskMaly.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ColdownPociskMaly.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ColdownPociskMaly.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ColdownPociskMaly.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// Changes only the one bucket picked by Rozaj. For example, a BufyAktywne record of 20
        /// moves Energia.BufyAktywne from 50 to 70 and leaves every other bucket and stat as it
        /// was.
        /// </summary>
        static void Energia(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Energia.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Energia.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Energia.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Energia.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// Each bucket keeps its own running total. Removing a BufyCzasowe record of 4 subtracts
        /// only from BufyCzasowe, even when BufyAktywne also holds 4.
        /// </summary>
        static void KosztEnergiPociskuzy(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.KosztEnergiPociskuzy.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.KosztEnergiPociskuzy.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.KosztEnergiPociskuzy.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.KosztEnergiPociskuzy.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// The buckets are floats, so repeated add-then-subtract pairs such as +0.1 and -0.1 can
        /// leave a tiny rounding remainder instead of exactly the starting value.
        /// </summary>
        static void KradziezEnergi(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.KradziezEnergi.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.KradziezEnergi.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.KradziezEnergi.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.KradziezEnergi.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// The Rozaj switch has no default case. A Rozaj other than the four listed falls through
        /// and leaves MagicFind untouched.
        /// </summary>
        static void MagicFind(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.MagicFind.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.MagicFind.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.MagicFind.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.MagicFind.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// Records of Typ MagicFindItemuZycia reach only this field, so changing it never moves
        /// MagicFind, and the reverse holds too.
        /// </summary>
        static void MagicFindItemuZycia(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.MagicFindItemuZycia.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.MagicFindItemuZycia.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.MagicFindItemuZycia.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.MagicFindItemuZycia.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// A base record applied after buffs replaces only WartoscBazowa. With base 1.5 and
        /// BufyAktywne 0.5, a WartoscBazowa record of 2 leaves the base at 2 and BufyAktywne still
        /// at 0.5.
        /// </summary>
        static void ObrazeniaKrytyczne(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ObrazeniaKrytyczne.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ObrazeniaKrytyczne.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ObrazeniaKrytyczne.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ObrazeniaKrytyczne.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// Removal subtracts whatever Wartosc the record holds at that moment. If a record applied
        /// at 10 is changed to 8 before it is removed, 2 stays in the bucket.
        /// </summary>
        static void ObrazeniaPociskDuzy(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ObrazeniaPociskDuzy.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ObrazeniaPociskDuzy.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ObrazeniaPociskDuzy.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ObrazeniaPociskDuzy.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// No upper limit is applied here. Summing floats past float.MaxValue yields positive
        /// infinity in the bucket, and later subtractions do not bring it back down.
        /// </summary>
        static void ObrazeniaPociskMaly(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ObrazeniaPociskMaly.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ObrazeniaPociskMaly.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ObrazeniaPociskMaly.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.ObrazeniaPociskMaly.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// Worked example through both entry points: PoluzStatystyke with a BufyStale record of 5
        /// raises Pancerz.BufyStale from 0 to 5. ZdejmijStatystyke with the same record returns
        /// before reaching this helper, so the bucket stays at 5.
        /// </summary>
        static void Pancerz(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Pancerz.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Pancerz.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Pancerz.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Pancerz.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// The helper takes the amount as a separate argument instead of reading st.Wartosc. That
        /// is what lets ZdejmijStatystyke pass the negated amount, while st supplies only the
        /// Rozaj.
        /// </summary>
        static void SzansaNaItemBardzoZadki(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemBardzoZadki.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemBardzoZadki.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemBardzoZadki.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemBardzoZadki.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// Writes to the field spelled exactly like this helper, which differs in letter case from
        /// SzansaNaItemBardzoZadki. They are separate fields, and each Typ case reaches only its
        /// own one.
        /// </summary>
        static void SzansaNaItemBardzozadkiZycia(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemBardzozadkiZycia.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemBardzozadkiZycia.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemBardzozadkiZycia.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemBardzozadkiZycia.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// A NaN amount would make the targeted additive bucket NaN, and it would stay NaN, because
        /// any later addition or subtraction of a number keeps NaN.
        /// </summary>
        static void SzansaNaItemZadki(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemZadki.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemZadki.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemZadki.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemZadki.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// BufyCzasowe is added and subtracted here exactly like BufyAktywne. Nothing in this class
        /// expires it over time; it is only reduced when ZdejmijStatystyke is called for the
        /// record.
        /// </summary>
        static void SzansaNaItemZadkiZycia(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemZadkiZycia.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemZadkiZycia.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemZadkiZycia.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaItemZadkiZycia.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// Two records with the same Typ but different Rozaj land in different buckets. BufyAktywne
        /// 0.05 and BufyCzasowe 0.05 each hold 0.05, rather than one bucket holding 0.1.
        /// </summary>
        static void SzansaNaKrytyczne(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaKrytyczne.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaKrytyczne.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaKrytyczne.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.SzansaNaKrytyczne.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// Because st is used only for its Rozaj, the same record can drive both the apply and the
        /// remove path. The WartoscBazowa branch here is reached only from the apply path.
        /// </summary>
        static void Szybkosc(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Szybkosc.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Szybkosc.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Szybkosc.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Szybkosc.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// Changes only the stored Zycie buckets. A BufyAktywne record of 25 on a bucket of 0 gives
        /// 25, and removing it leaves 0 again; no other field is adjusted.
        /// </summary>
        static void Zycie(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Zycie.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Zycie.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Zycie.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Zycie.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// The order of removals does not matter for additive buckets. Subtracting 1 then 2, or 2
        /// then 1, from a bucket of 5 leaves 2 either way.
        /// </summary>
        static void RegeneracjaEnergi(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.RegeneracjaEnergi.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.RegeneracjaEnergi.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.RegeneracjaEnergi.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.RegeneracjaEnergi.WartoscBazowa = _Wartosc;
                    break;
            }
        }

        /// <summary>
        /// Kept separate from RedukcjaObrazenObszarowych, since each Typ reaches only its own
        /// field. As in every helper here, the WartoscBazowa and BufyStale branches are only
        /// reached from PoluzStatystyke, because removal returns early for those two Rozaj values.
        /// </summary>
        static void RedukcjaObrazen(TypStatystyki st, float _Wartosc)
        {
            switch (st.Rozaj)
            {
                case EstatystykaGraczaRodzaj.BufyAktywne:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.RedukcjaObrazen.BufyAktywne += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyCzasowe:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.RedukcjaObrazen.BufyCzasowe += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.BufyStale:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.RedukcjaObrazen.BufyStale += _Wartosc;
                    break;
                case EstatystykaGraczaRodzaj.WartoscBazowa:
                    PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.RedukcjaObrazen.WartoscBazowa = _Wartosc;
                    break;
            }
        }
    }
}
