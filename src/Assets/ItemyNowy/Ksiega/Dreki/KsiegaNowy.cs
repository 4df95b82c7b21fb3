/*
 * Fires a full ring of projectiles in a single frame and then removes itself. Start works out the
 * angle step as 360 / Ilosc. If PociskMaly or PociskDuzy is set, it also swaps Spawner for the
 * object of the player's active small or large spell. The first Update calls Spawn Ilosc times,
 * advancing Kont by that step after each call. Each projectile is placed promien units out along
 * its angle and told its direction.
 */
using UnityEngine;


using Enemies;
using Items;
namespace Itemy
{
    public class KsiegaNowy : MonoBehaviour
    {
        public GameObject Spawner;
        public float promien = 0.3f;
        public float Ilosc = 16;
        public AudioClip DzwiekSpawnu;
        public bool PociskMaly;
        public bool PociskDuzy;

        private float Kont = 0;
        private float KontAmount;

        private void Spawn(int count)
        {
            if (Spawner == null)
            {
                return;
            }

            Vector3 Pozycja = transform.position;
            // The spawn depth comes from ZMenager's Z_Random, not from this object's own z.
            Pozycja.z = ZMenager.Instance.Z_Random;
            Vector3 PozycjaSpawnu = GameHelper.KierunekZKonta(Kont);
            var Pozycja2 = Pozycja + PozycjaSpawnu * promien;
            var CurrentBolt = ObjectPoolManager.CreatePooled(Spawner, Pozycja2, Quaternion.identity, EPoolOptions.DontUsePool);
            // The unit direction vector, not the offset position, is sent to the new bolt as its
            // flight direction.
            CurrentBolt.BroadcastMessage("OnBoltCreateDirection", PozycjaSpawnu, SendMessageOptions.DontRequireReceiver);

            // Index 0 is left untouched. For the player-spell variants, every later projectile has
            // its sound turned off and its ZucanieCzaru component disabled, so one volley plays
            // the spell's sound only once.
            if (count != 0)
            {
                if (PociskMaly || PociskDuzy)
                {
                    PlayerBoolt Strzal = CurrentBolt.GetComponent<PlayerBoolt>();
                    if (Strzal != null)
                    {
                        Strzal.CanPlaySound = false;
                    }
                    Specjalne.ZucanieCzaru Czar = CurrentBolt.GetComponent<Specjalne.ZucanieCzaru>();
                    if (Czar != null)
                    {
                        Czar.IsDisabled = true;
                    }

                }
            }
        }
        // Use this for initialization
        void Start()
        {
            // Ilosc is a float, so this is float division: the default 16 gives 22.5 degrees, for
            // angles 0, 22.5, …, 337.5.
            KontAmount = 360 / Ilosc;

            if (PociskMaly)
            {
                // PociskMaly is checked first, so it wins if both flags are set.
                Spawner = PlayerControler.Instance.AktywneItemy.CzarMaly.Item.ObiektItemu;
            }
            else if (PociskDuzy)
            {
                Spawner = PlayerControler.Instance.AktywneItemy.CzarDuzy.Item.ObiektItemu;
            }
        }

        // Update is called once per frame
        void Update()
        {
            for (int i = 0; i < Ilosc; i++)
            {
                Spawn(i);
                Kont += KontAmount;
            }
            ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
        }
    }
}
