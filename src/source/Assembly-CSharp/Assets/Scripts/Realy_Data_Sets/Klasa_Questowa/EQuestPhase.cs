/*
 * Four phases valued 0 to 3 in the order written, with Nierozpoczety as the default.
 */
using UnityEngine;

namespace Questy {
    public enum EQuestPhase {
        Nierozpoczety,
        Rozpoczety,
        DoOddania,
        Ukonczony
    }
}
