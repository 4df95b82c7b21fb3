/*
 * Four members on one line, valued 0 to 3 in the order written, with Zatrzymywanie as the default.
 */
using UnityEngine;

namespace Specjalne
{
    public enum EEfektStop
    {
        Zatrzymywanie, Odtwarzanie,Uspienie,Wznowienie
    }
}
