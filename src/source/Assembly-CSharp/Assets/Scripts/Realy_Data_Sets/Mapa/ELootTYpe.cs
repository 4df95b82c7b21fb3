/*
 * Eighteen loot kinds numbered 0 to 17, from Domyslny at 0 to MiniBosowie at 17; appending new
 * members keeps the existing numbers.
 */
using UnityEngine;

public enum ELootTYpe {
    Domyslny,
    PotworZwykly,
    PotworZadki,
    PotworBardzoZadki,
    ElementNiszczonyZwykly,
    ElementNiszczonyZadki,
    ElementNIszczonyBardzoZadki,
    SkrzyniaBrazowa,
    SkrzyniaSrebrna,
    SkrzyniaZlota,
    BossPodstawowy,
    OzdobaNiszczona,
    DodatkiItemyRozzucone,
    PotionyRozzucone,
    KartkiRozzucone,
    ZlotoRozzucone,
    ZycieNaBosie,
    MiniBosowie
}
