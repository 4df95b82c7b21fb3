/*
 * A damageable object with its own Zycie that also passes hits on to the boss. In Awake it asks
 * for the boss through an Event_IsBossOnMap broadcast. Every hit is then forwarded to that boss as
 * a new direct-damage event, and Zycie is reduced. At zero or below, the spike is destroyed
 * without the pool and DzwiekSpwanuPoSkajku plays.
 */
using UnityEngine;

namespace Enemies
{
    public class DrzewiecSpike : MonoBehaviour
    {
        public int Zycie;
        public AudioClip DzwiekSpwanuPoSkajku;
        private GameObject Boss;

        public void OnApplyDamage(Event_ApplyDmg _Dmg)
        {
            if (Boss != null)
            {
                // The forwarded event is built only from Obrazenia, with a fixed damage type and
                // source. No other field of the incoming event is copied here.
                Event_ApplyDmg NDmg = new Event_ApplyDmg(_Dmg.Obrazenia, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Zabijacz);
                Boss.BroadcastMessage("OnApplyDamage", NDmg);
            }
            // The cast truncates toward zero. A 12.9 hit removes 12 Zycie, while the boss was sent
            // the full 12.9.
            Zycie -= (int)_Dmg.Obrazenia;
            if (Zycie <= 0)
            {
                ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
                GameSounds.PlaySound(DzwiekSpwanuPoSkajku, transform.position);
            }

        }
        void OnTriggerEnter2D(Collider2D other)
        {
            if (other.isTrigger == true)
                return;

            if(other.tag == "Gracz")
            {
                
            }
        }
        void OnTriggerExit2D(Collider2D other)
        {
            if (other.isTrigger == true)
                return;

            if (other.tag == "Gracz")
            {
               
            }
        }

        private void Awake()
        {
            Event_BossOnMap Bossi = new Event_BossOnMap();
            GameEvents.Broadcast<Event_BossOnMap>("Event_IsBossOnMap", Bossi);
            // The boss is read only once, from whatever listeners set on the event object. If it
            // is null here, damage is never forwarded.
            Boss = Bossi.Boss;
        }
    }
}
