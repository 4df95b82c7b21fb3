/*
 * Three members valued 0 to 2, with Itemy as the default.
 */
using UnityEngine;

public enum ELangContainerType {
    Itemy,
    ItemsMessages,
    SimleText
}
