/*
 * Twelve members numbered 0 to 11; appending new ones at the end keeps every existing number
 * unchanged.
 */
using UnityEngine;

namespace Enemies {
    public enum EEnemyStatistic {
        Predkosc,
        Zycie,
        SzansaNaOddanieCiosu,
        OdstepAtaku,
        OdstepAtakuAgresywny,
        Pancerz,
        RedukcjaObrazen,
        ZwiekszenieObrazen,
        Zamrozenie,
        Fear,
        PlayerFriendly,
        ZmniejszenieObrazen
    }
}
