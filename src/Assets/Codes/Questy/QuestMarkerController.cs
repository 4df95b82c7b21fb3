/*
 * Drives a quest marker: it shows the "not done" icon at start, swaps icons when told the quest
 * phase, and bobs the marker while the phase is neither Rozpoczety nor Ukonczony. It can also turn
 * the object toward the player. The trigger stores a direction, and Update then calls
 * ObrucDoGracza until it reports that the angle stopped changing.
 */
using UnityEngine;

namespace Questy
{
    public class QuestMarkerController : MonoBehaviour
    {
        public GameObject Marker;
        public SpriteRenderer MarkerRender;
        public Sprite QuestMarkerNieWykonany;
        public Sprite QuestMarkerWykonany;
        public bool ObrucObiektDoGracza = false;

        [System.NonSerialized]
        public EQuestPhase FazaQuesta;
        public float SzybkoscObrotu = 0.2f;
        public float OffsetKonta = 90.0f;

        Vector3 KierunekGracza;
        float offset;

        bool Obracam = false;

        /// <summary>
        /// Phases not listed here keep the current sprite.
        /// </summary>
        public void SterujFazom(EQuestPhase _Faza)
        {
            if (_Faza == EQuestPhase.Rozpoczety)
            {
                MarkerRender.sprite = null;
                return;
            }
            if (_Faza == EQuestPhase.DoOddania)
            {
                MarkerRender.sprite = QuestMarkerWykonany;
                return;
            }
            if (_Faza == EQuestPhase.Ukonczony)
            {
                MarkerRender.sprite = null;
                return;
            }
        }

        /// <summary>
        /// Each call moves the rotation a fraction SzybkoscObrotu of the remaining way to the
        /// target. For example, dir (0,1) gives 90°, and the default 90 offset makes the target
        /// 180°; at 0.2, each call covers a fifth of what is left. Returns true once the truncated
        /// z angle is the same before and after the step.
        /// </summary>
        public bool ObrucDoGracza(Vector3 dir)
        {
            bool koniec = false;

            Vector3 old = transform.rotation.eulerAngles;

            float kat = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            kat += OffsetKonta;

            Quaternion goalAngle = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, kat), SzybkoscObrotu);
            Vector3 h = goalAngle.eulerAngles;

            transform.rotation = goalAngle;
            if ((int)h.z == (int)old.z)
            {
                koniec = true;
            }
            return koniec;
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            if (other.isTrigger) return;

            if (other.tag == "Gracz")
            {
                Vector3 gracz = PlayerControler.Instance.transform.position;
                Vector3 znacznik = transform.position;
                // Zeroing z keeps the direction in the 2D plane, so Atan2 gets only the x/y
                // heading.
                gracz.z = 0;
                znacznik.z = 0;
                KierunekGracza = gracz - znacznik;
                KierunekGracza=KierunekGracza.normalized;
                Obracam = true;
            }
        }

        private void OnTriggerExit2D(Collider2D other)
        {
            if (other.isTrigger) return;

            if (other.tag == "Gracz")
            {
            }
        }
        // Use this for initialization
        void Start()
        {
            MarkerRender.sprite = QuestMarkerNieWykonany;
        }

        // Update is called once per frame
        void Update()
        {
            if (ObrucObiektDoGracza)
            {
                if (this.Obracam)
                {
                    if (ObrucDoGracza(KierunekGracza))
                    {
                        Obracam = false;
                    }
                }
            }

            if (FazaQuesta != EQuestPhase.Ukonczony && FazaQuesta != EQuestPhase.Rozpoczety)
            {
                Vector3 Pozycja = Marker.transform.position;

                // The cosine acts as a per-frame velocity, so y oscillates, and adding x*0.25 to
                // the phase puts markers at different x out of step. With a sprite height of 1,
                // the peak speed is 0.55 units per second and the swing is about ±0.17 units.
                float Czas = Time.realtimeSinceStartup * 3.25f;
                offset = Mathf.Cos(Czas + Pozycja.x * 0.25f);
                offset *=  QuestMarkerNieWykonany.bounds.size.y*0.55f;
                offset *= Time.deltaTime;
                Pozycja.y += offset;
                Marker.transform.position = Pozycja;
            }
        }
    }
}
