/*
 * Five members numbered 0 to 4; Czasowa is 0, so an unassigned field of this type holds it.
 */
using UnityEngine;

namespace Itemy {
    public enum ETypRegeneracjiZycia {
        Czasowa,
        PonizejWartosciHPGracza,
        SzansaPrzyDostaniuObrazen,
        WampiryzmHP,
        StalaRegeneracja
    }
}
