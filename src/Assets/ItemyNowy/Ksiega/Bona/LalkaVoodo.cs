/*
 * A one-shot area hit: on its first Update it finds colliders on the monster layer within Zasieg
 * of its own position and plays DzwieKlontfy there. Each one tagged "Potwor" or "Boss" gets the
 * EfektyVoodo prefabs spawned on it and a damage event broadcast to it. The object then removes
 * itself through the pool manager. Start depends on Awake having cached the transform before it
 * spawns the EfektyGlobalne prefabs.
 */
using UnityEngine;
using Enemies;
using Specjalne;
namespace Itemy
{
    public class LalkaVoodo : MonoBehaviour
    {
        public float ObrazeniaProcentowe = 50f;
        public float Zasieg = 5.4f;
        public bool SpamujEfektyNaCelu = true;
        public AudioClip DzwieKlontfy;
        public GameObject[] EfektyVoodo;
        public GameObject[] EfektyGlobalne;

        private Transform Pozycja;
        bool Uzyta;
        void Start()
        {
            if (EfektyGlobalne != null && EfektyGlobalne.Length > 0)
            {
                for (int i = 0; i < EfektyGlobalne.Length; i++)
                {
                    ObjectPoolManager.CreatePooled(EfektyGlobalne[i], Pozycja.position, Quaternion.identity, EPoolOptions.DontUsePool);
                }
            }
        }
        /// <summary>
        /// Awake runs before Start, so Pozycja is set before Start reads Pozycja.position.
        /// </summary>
        void Awake()
        {
            Pozycja = transform;
        }

        public void ZadajObrazenia()
        {
            Collider2D[] Trafieni = Physics2D.OverlapCircleAll(Pozycja.position, Zasieg, LayerHelper.Monsters);
            GameSounds.PlaySound(DzwieKlontfy, Pozycja.position, false);
            foreach (var T in Trafieni)
            {
                if (T.tag == "Potwor" || T.tag == "Boss")
                {
                    if (EfektyVoodo != null && EfektyVoodo.Length > 0)
                    {
                        for (int i = 0; i < EfektyVoodo.Length; i++)
                        {
                            GameObject Ob = ObjectPoolManager.CreatePooled(EfektyVoodo[i], T.transform.position, Quaternion.identity, EPoolOptions.DontUsePool);
                            if (SpamujEfektyNaCelu)
                            {
                                // Parenting the effect to the monster makes it move with that
                                // target instead of staying where it spawned.
                                Ob.transform.parent = T.transform;
                            }
                        }
                    }

                    Event_ApplyDmg Zdarzenie = new Event_ApplyDmg(ObrazeniaProcentowe, EDamageTYpe.Bomba, EZadajacyObrazenia.Gracz);
                    // ObrazeniaProcentowe is passed as the amount, and this flag on the event
                    // marks that amount as a percentage, not a flat value.
                    Zdarzenie.ObrazeniaProcentowe = true;
                    // DontRequireReceiver lets monsters whose components have no OnApplyDamage
                    // handler be skipped without a Unity error.
                    T.gameObject.BroadcastMessage("OnApplyDamage", Zdarzenie, SendMessageOptions.DontRequireReceiver);
                }
            }
        }

        void Update()
        {
            // Uzyta limits the damage pass to one run, even if Update fires again before the
            // pooled destroy takes effect.
            if (!Uzyta)
            {
                ZadajObrazenia();
                Uzyta = true;
                ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);

            }
        }
    }
}
