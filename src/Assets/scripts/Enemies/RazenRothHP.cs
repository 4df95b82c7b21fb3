/*
 * A projectile that homes on the player and, on contact, heals the boss and damages the player. In
 * Start it asks over GameEvents for the boss on the map and removes itself if none answers.
 * Otherwise it aims at the player, rolls a speed and turns its sprite and particles to face the
 * heading. Update re-aims every frame and counts its lifetime until CzasZycia expires, and
 * FixedUpdate turns the heading into velocity.
 */
using Enemies;
using LevelGui;
using System;
using UnityEngine;

namespace Enemies
{
    public class RazenRothHP : MonoBehaviour
    {
        /// <summary>
        /// Unit vector toward the player in the XY plane. Update rewrites it each frame and
        /// FixedUpdate reads it.
        /// </summary>
        [NonSerialized]
        public Vector3 Kierunek = Vector3.zero;

        public Licznik CzasZycia;
        public Vector2 Predkosc = new Vector2(6f, 10f);
        public bool ObrucParticleDoKierunku = true;
        public KomunikatGUI Komunikat;
        public int LeczoneHP = 200;
        public float Obrazenia = 20f;

        private Rigidbody2D Cialo;
        private float BierzacyCzas;
        private Vector2 PozycjaStartowa; // pozycja wylady
        private Transform Pozycja;
        /// <summary>
        /// Speed rolled once in Start from the Predkosc range, 6 to 10 by default.
        /// </summary>
        private float OPredkosc;
        private GameObject Boss;

        private void WyswietlKomunikat(int wartosc)
        {
            if(Komunikat != null)
            {
                // Shows the localized text plus " +" and the amount at the boss, e.g. "... +200".
                LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString(Komunikat.Komunikat) + " +" + wartosc, Komunikat.TextCueID, Boss.transform.position , Komunikat.Kolor);
            }
        }
        private void KalkulujKierunek()
        {
            Vector3 Start = Pozycja.position;
            Vector3 Koniec = PlayerControler.Instance.transform.position;
            // Zeroing z keeps the heading in 2D, and normalizing leaves OPredkosc as the only
            // source of speed.
            Start.z = 0f;
            Koniec.z = 0f;

            Kierunek = Koniec - Start;
            Kierunek = Kierunek.normalized;
        }
        public void ObrucObiekt(Vector3 dir)
        {
            // Angle from the +x axis in degrees, e.g. dir (0,1) gives 90.
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, angle));
        }
        public float Angel(Vector3 dir)
        {
            return Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        }
        private void ObrucParticle()
        {
            ParticleSystem[] Partec = gameObject.GetComponentsInChildren<ParticleSystem>();
            if (Partec != null)
            {
                // startRotation takes radians, so Kierunek (0,1) gives -90° and about -1.571.
                float Katek = -Angel(Kierunek) * Mathf.Deg2Rad;
                for (int i = 0; i < Partec.Length; i++)
                {
                    Partec[i].startRotation = Katek;
                    Partec[i].Play();
                }
            }
        }



        private void LeczBosa()
        {
            if(Boss != null)
            {
                Boss.SendMessage("MESSAGE_BOSS_HEALING", LeczoneHP);
                WyswietlKomunikat(LeczoneHP);
            }
        }

        void OnTriggerEnter2D(Collider2D other)
        {
            // Trigger colliders are ignored, so only the player's solid body counts as a hit.
            if (other.isTrigger == true)
                return;

            if(other.tag == "Gracz")
            {
                LeczBosa();
                Event_ApplyDmg Dmg = new Event_ApplyDmg(Obrazenia, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Boss);
                Dmg.ZadajacyObrazenia = null;
                other.gameObject.BroadcastMessage( "OnApplyDamage", Dmg, SendMessageOptions.DontRequireReceiver);
                ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
            }
        }

        void Awake()
        {
            Pozycja = transform;
            PozycjaStartowa = Pozycja.position;
        }

        void Start ()
        {
            // The damage is scaled by difficulty before any hit can use it.
            Obrazenia = TrudnoscMenager.Instance.ObliczDMGPotwora(Obrazenia);

            Event_BossOnMap Bossi = new Event_BossOnMap();
            // Handlers fill Bossi.Boss, and it stays null if no boss answers.
            GameEvents.Broadcast<Event_BossOnMap>("Event_IsBossOnMap", Bossi);
            Boss = Bossi.Boss;
            if(Boss == null)
            {
                ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
                return;
            }

            KalkulujKierunek();
            Cialo = GetComponent<Rigidbody2D>();
            BierzacyCzas = 0f;
            ObrucObiekt(Kierunek);
            if(ObrucParticleDoKierunku == true)
                ObrucParticle();

            OPredkosc = GameHelper.RandomRange(Predkosc);
        }
        
        void Update ()
        {
            if (Boss == null)
                return;

            // Re-aiming every frame is what makes the shot follow the player.
            KalkulujKierunek();

            CzasZycia.CurrentValue += Time.deltaTime;
            if (CzasZycia.IsRedy == true)
                ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
        }

        void FixedUpdate()
        {
            // Velocity is overwritten each physics step, so outside pushes don't last.
            Cialo.velocity = Kierunek * OPredkosc;
        }
    }
}
