/*
 * Declares EGuiColorTextCue, whose ten members take implicit values 0 to 9 in declaration order.
 */
using UnityEngine;

public enum EGuiColorTextCue {
    ObrazeniaZadane,
    ObrazeniaOtrzymane,
    CriticalZadany,
    CriticalOtrzymany,
    AkcjiItemu,
    Leczenie,
    Energia,
    ZatrzymanieObrazen,
    Zloto,
    ItemKomunikat
}
