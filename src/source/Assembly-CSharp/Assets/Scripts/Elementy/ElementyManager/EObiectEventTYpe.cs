/*
 * Four event kinds numbered 0 to 3; each member name is spelled exactly like a GameMessages
 * constant, so a member's ToString() yields that constant's text.
 */
using UnityEngine;

namespace Itemy {
    public enum EObiectEventTYpe {
        Event_OnPlayerTakeDamage,
        Event_OnEnemyTakeDamage,
        Event_OnEnemyDead,
        Event_OnBoltDestroy
    }
}
