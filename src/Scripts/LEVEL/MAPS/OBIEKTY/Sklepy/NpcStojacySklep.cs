/*
 * Shop NPC: when the player's body enters, it opens either its NpcShop or the gambling window,
 * depending on Hazard. Leaving closes it again. On entry it stores the direction to the player
 * once. Update then turns ObiektObracany toward that direction over several frames, while
 * ObrucObiektDoGracza is set, until ObrucDoGracza reports the turn has settled.
 */
using UnityEngine;
using Elementy;
using LevelGui;
namespace Elementy
{
    public class NpcStojacySklep : MonoBehaviour
    {
        public bool Hazard;
        public NpcShop Sklepik;
        public Transform SklepSpawnerPoint;
        public bool ObrucObiektDoGracza;
        public Transform ObiektObracany;
        public float OffsetKonta = 90f;
        public float SzybkoscObrotu = 0.2f;
        private Vector3 KierunekGracza;

        private bool Obracam = false;

        public bool ObrucDoGracza(Vector3 dir)
        {

            bool R = false;
            Vector3 currentEuler = ObiektObracany.rotation.eulerAngles;
            // OffsetKonta aligns the sprite's facing with the direction's angle. For example, dir
            // (0,1) gives atan2 90° plus 90 = 180°.
            float q = (Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg) + OffsetKonta;
            // Each call covers a SzybkoscObrotu share of the remaining gap, so 0.2 closes 20% per
            // frame and slows near the target.
            Quaternion tmp = Quaternion.Slerp(ObiektObracany.rotation, Quaternion.Euler(0f, 0f, q), SzybkoscObrotu);
            Vector3 newEuler = tmp.eulerAngles;
            ObiektObracany.rotation = tmp;

            // Done when the whole-degree part of z no longer changes. For example, 179.6 and 179.2
            // both give 179, so steps of under about a degree count as settled.
            if ((int)newEuler.z == (int)currentEuler.z)
            {
                R = true;
            }

            return R;

        }

        void OnTriggerEnter2D(Collider2D other)
        {
            if (other.isTrigger)
            {
                return;
            }
            if (other.tag == "Gracz")
            {
                if (!Hazard)
                {
                    Sklepik.PokazSklep(gameObject, SklepSpawnerPoint.position);
                }
                else
                {
                    LevelNewGUIControler.Instance.OtworzOkno(LevelNewGUIControler.Instance.OknoHazardu.gameObject, true);
                    // The window is opened before Initialize gets the spawn point for its items.
                    LevelNewGUIControler.Instance.OknoHazardu.Initialize(SklepSpawnerPoint.position);
                }

                // Obliczenia 

                KierunekGracza = PlayerControler.Instance.transform.position - ObiektObracany.position;
                // z is zeroed before normalizing, so only the 2D direction is kept.
                KierunekGracza.z = 0f;
                KierunekGracza = KierunekGracza.normalized;



                Obracam = true;

            } // if (other.tag == "Gracz")

        } // void OnTriggerEnter2D(Collider2D other)




        void OnTriggerExit2D(Collider2D other)
        {
            if (other.isTrigger)
            {
                return;
            }
            if (other.tag == "Gracz")
            {
                if (!Hazard)
                {
                    Sklepik.UkryjSklep();
                }
                else
                {
                    // The gambling window is closed only if it is open.
                    if (LevelNewGUIControler.Instance.OknoHazardu.gameObject.activeInHierarchy)
                    {
                        LevelNewGUIControler.Instance.OtworzOkno(LevelNewGUIControler.Instance.OknoHazardu.gameObject, false);
                    }
                }

            } // if (other.tag == "Gracz")

        } // void OnTriggerExit2D(Collider2D other)





        void Start()
    {

    }
	// Update is called once per frame
	void Update () {
	
        if (ObrucObiektDoGracza == true)
        {
            if ( Obracam == true)
            {
                if (ObrucDoGracza(KierunekGracza) ==true)
                {
                    Obracam = false;
                }
            }
        }
		
	}
    } // public class NpcStojacySklep : MonoBehaviour
}
//        Elementy
