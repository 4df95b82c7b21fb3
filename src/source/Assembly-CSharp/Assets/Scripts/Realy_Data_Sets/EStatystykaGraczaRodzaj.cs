/*
 * Declares EstatystykaGraczaRodzaj, four members valued 0 to 3 with WartoscBazowa as the default.
 */
using UnityEngine;

public enum EstatystykaGraczaRodzaj {
    WartoscBazowa,
    BufyAktywne,
    BufyCzasowe,
    BufyStale
}
