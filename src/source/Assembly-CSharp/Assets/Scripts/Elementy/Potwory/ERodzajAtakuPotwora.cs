/*
 * Five members valued 0 to 4, with Pojedynczy as the default.
 */
using UnityEngine;

public enum ERodzajAtakuPotwora {
    Pojedynczy,
    Potrujny,
    LosowyKierunek,
    CzteryStrony,
    OsiemStron
}
