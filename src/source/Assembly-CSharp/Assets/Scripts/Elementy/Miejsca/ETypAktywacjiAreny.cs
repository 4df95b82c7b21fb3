/*
 * Two members: TriggerEnter is 0 and the default, ChangeSpriteOnTrigger is 1.
 */
using UnityEngine;

namespace Elementy
{
    public enum ETypAktywacjiAreny
    {
        TriggerEnter,
        ChangeSpriteOnTrigger
    }
}
