/*
 * Three members: KierunekPomiedzy is 0 and the default, Gracz is 1, LosowyKierunek is 2.
 */
using UnityEngine;


namespace Zabijacze {
    public enum EZabijaczDestination {
        KierunekPomiedzy,
        Gracz,
        LosowyKierunek
    }
}
