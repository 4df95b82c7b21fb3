/*
 * Six languages numbered 0 to 5; Angielski is 0 and therefore the default.
 */
using UnityEngine;


public enum ELangTYpe {
    Angielski,
    Polski,
    Niemiecki,
    Francuski,
    Rosyjski,
    Hiszpanski
}
