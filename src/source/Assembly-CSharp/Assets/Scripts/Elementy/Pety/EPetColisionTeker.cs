/*
 * Four members numbered 0 to 3; reordering them changes the number behind each name.
 */
using UnityEngine;

namespace Pety {
    public enum EPetColisionTeker {
        ObiektyKoloGracza,
        ObiektyKoloPotwora,
        GraczPotemPotwor,
        PotworPotemGracz
    }
}
