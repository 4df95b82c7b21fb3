/*
 * Gives the player one revival: it acts on a prepare-to-die event that no other listener has
 * claimed. It marks the event handled, optionally spawns an effect at the player, sets health to a
 * helper-derived share of maximum health and destroys its own object. Priorytet picks which of the
 * two death events it listens to, and only the non-priority path also removes the item from the
 * backpack.
 */
using UnityEngine;

namespace Itemy
{
    public class ItemWskrzeszenie : MonoBehaviour
    {
        public GameObject ElementSpawnowany;
        public float ProcentZyciaPoWskrzeszeniu = 50f;
        /// <summary>
        /// Read in both Awake and OnPrepareDestroy; changing it between the two calls would make
        /// the removal target the wrong event.
        /// </summary>
        public bool Priorytet;

        void Awake()
        {
            if(Priorytet == false)
            GameEvents.AddListener<Event_Int_Value>("Event_OnPlayerPrepareToDie", Event_OnPlayerPrepareToDie);
            else
            GameEvents.AddListener<Event_Int_Value>("Event_OnPlayerPrepareToDieElement", Event_OnPlayerPrepareToDieElement);
        }

        void OnPrepareDestroy()
        {
            if(Priorytet == false)
            GameEvents.RemoveListener<Event_Int_Value>("Event_OnPlayerPrepareToDie", Event_OnPlayerPrepareToDie);
            else
            GameEvents.RemoveListener<Event_Int_Value>("Event_OnPlayerPrepareToDieElement", Event_OnPlayerPrepareToDieElement);
        }

        public void Event_OnPlayerPrepareToDieElement(Event_Int_Value _Arg)
        {
            // Value works as a claim flag shared by all listeners: above zero means another
            // handler already revived the player, so this one does nothing.
            if (_Arg.Value > 0)
                return;
            // The event is claimed before any other work so that later listeners on the same event
            // back off.
            _Arg.Value = 1;
            Vector3 pos = PlayerControler.Instance.transform.position;
            pos.z = 0;
            if (ElementSpawnowany != null)
            {
                GameObject go = ObjectPoolManager.CreatePooled(ElementSpawnowany, pos, Quaternion.identity, EPoolOptions.DontUsePool);
            }
            // Maximum health is truncated to int before the helper runs, and the helper's result
            // is truncated again, e.g. an intermediate 49.5 becomes 49.
            int value = (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Zycie.FixedWartosc;
            int value2 = (int)GameHelper.WartoscProcentowaZLiczby(value, ProcentZyciaPoWskrzeszeniu);
            PlayerProfile.Instance.StatystykiGracza.IloscZycia = value2;
            // Destroying this object ends the item after its single use.
            ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
        }

        public void Event_OnPlayerPrepareToDie(Event_Int_Value _Arg)
        {
            if (_Arg.Value > 0)
                return;
            _Arg.Value = 1;
            Vector3 pos = PlayerControler.Instance.transform.position;
            pos.z = 0;
            // The component is optional; without it the object is still destroyed below, but
            // nothing is removed from the backpack here.
            ItemAktywnieDzialajacyInfo item = this.gameObject.GetComponent<ItemAktywnieDzialajacyInfo>();
            if (item != null)
            {
                item.UsunZPlecaka();
            }
            if (ElementSpawnowany != null)
            {
                GameObject go = ObjectPoolManager.CreatePooled(ElementSpawnowany, pos, Quaternion.identity, EPoolOptions.DontUsePool);
            }
            int value = (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Zycie.FixedWartosc;
            int value2 = (int)GameHelper.WartoscProcentowaZLiczby(value, ProcentZyciaPoWskrzeszeniu);
            PlayerProfile.Instance.StatystykiGracza.IloscZycia = value2;
            ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
        }
    }
}
