/*
 * Sometimes turns one small bolt into three: when Event_OnSmallBoltCreate fires and a
 * SzansaNaSpawn roll succeeds, it spawns two more copies of the same bolt prefab at the same
 * position. The copies are steered 15 degrees to either side of the player's facing, and a counter
 * on GameEvents.Instance gates the whole effect.
 */
using UnityEngine;

namespace Itemy
{
    public class ItemTalentWielokrotnyStzal : MonoBehaviour
    {
        public float SzansaNaSpawn = 5f;
        void Awake()
        {
            GameEvents.AddListener<Event_PlayerSpawnSmallBolt>("Event_OnSmallBoltCreate", Event_OnPlayerSpawnSmallBolt);
        }
        void OnPrepareDestroy()
        {
            GameEvents.RemoveListener<Event_PlayerSpawnSmallBolt>("Event_OnSmallBoltCreate", Event_OnPlayerSpawnSmallBolt);
        }

        public void Event_OnPlayerSpawnSmallBolt(Event_PlayerSpawnSmallBolt _Ob)
        {
            bool szansa = GameHelper.SzansaProcentowa(SzansaNaSpawn);
            if (szansa == false)
                return;
            // Any non-zero counter blocks the spawn; this handler raises the counter afterwards,
            // and nothing in this class lowers it.
            if (GameEvents.Instance.Count > 0)
                return;
            if(_Ob.Bolt == null)
            {
                return;
            }
            float angle = _Ob.Player.rotation.eulerAngles.z;
            Vector3 kierunek = _Ob.Kierunek;
            // Angles come from the player's z rotation, e.g. a facing of 90 gives 75 for the left
            // copy and 105 for the right.
            Vector3 kierunekWlewo = (Vector3)GameHelper.KierunekZKonta(angle - 15f);
            Vector3 kierunekWprawo = (Vector3)GameHelper.KierunekZKonta(angle + 15f);
            GameObject g = ObjectPoolManager.CreatePooled(_Ob.Bolt, _Ob.Pozycja, Quaternion.identity,EPoolOptions.DontUsePool);
            // DontRequireReceiver lets each broadcast pass silently when the bolt has no matching
            // handler.
            g.BroadcastMessage("OnBoltCreateDirection", kierunekWlewo, SendMessageOptions.DontRequireReceiver);
            g.BroadcastMessage("OnDisableSpawnSound", SendMessageOptions.DontRequireReceiver);
            GameObject g2 = ObjectPoolManager.CreatePooled(_Ob.Bolt, _Ob.Pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
            g2.BroadcastMessage("OnBoltCreateDirection", kierunekWprawo, SendMessageOptions.DontRequireReceiver);
            g2.BroadcastMessage("OnDisableSpawnSound", SendMessageOptions.DontRequireReceiver);
            // The counter rises only after both copies exist, so an early return above leaves it
            // unchanged.
            GameEvents.Instance.Count++;
        }
    }
}
