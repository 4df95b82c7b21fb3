/*
 * Drives a dormant creature that wakes when the player comes within DystansAktywacji. On waking it
 * becomes a physics body and runs along random A* paths until CzasUcieczki seconds pass, when it
 * spawns a portal effect, disables its drops and removes itself. FixedUpdate sends each step
 * through ObsugujUciekiniera to the sleeping or the awake branch. OnApplyDamage counts hits only
 * after waking: each surviving hit throws the configured items and plays a hit sound, and reaching
 * zero HP leaves a corpse and removes the object. The path callback and the movement step share
 * Sciezka, BierzacyPunkt and SkanujeSciezke.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Elementy
{
    public class ElementUciekajacy : MonoBehaviour
    {
        public SpriteRenderer Render;
        public GameObject EfektPortalu;
        public Transform Pozycja;
        public Seeker PathSeeker;
        private Rigidbody2D Cialo;
        public Animator Animacja;
        public AudioClip[] DzwiekiiDostania;
        public AudioClip DzwiekObudzenia;
        public AudioClip DzwiekGiniecia;
        public Sprite[] Zwloki;
        
        
        //Zmienne Logiczne
        Pathfinding.Path Sciezka;
        Pathfinding.GridGraph Graf ;
        /// <summary>
        /// Index into Sciezka.vectorPath of the waypoint being steered toward. OnPathComplete
        /// resets it to 0, and it rises each time the body gets within PromienKilizji of the
        /// waypoint.
        /// </summary>
        int BierzacyPunkt;
        /// <summary>
        /// True while a new random path has been requested but has not returned, so ObslugujSCiezke
        /// does not request again on every step.
        /// </summary>
        bool SkanujeSciezke;
        /// <summary>
        /// Seconds accumulated since waking, compared with CzasUcieczki.
        /// </summary>
        float CurrentTIme;
        bool JestObudzony;
        LevelMap Mapa;
        /// <summary>
        /// Working HP, set in Start from Zycie scaled by TrudnoscMenager.
        /// </summary>
        int Hp;
        
        
        
        
        //Zmienne inspektora
        public int Zycie = 100;
        public float Predkosc = 4f;
        public float DystansAktywacji = 3f;
        public float CzasUcieczki = 15f;
        public ESortingLayer RenderSorting = ESortingLayer.PotworyChodzace;
        public float OffsetKonta = 90f;
        
        
        public EPhisycLayer Warstwa = EPhisycLayer.Potwory;
        public float SzybkoscObrotu = 0.04f;
        [Tooltip("Sa to itemy zycane podczas trafienia")]
        public List<Itemy.ItemsGeneratorType> ItemyZucane = new List<Itemy.ItemsGeneratorType>();
        public ESortingLayer WarstwaZniszczenia = ESortingLayer.SrodowiskoNiskie;
        /// <summary>
        /// Waypoint arrival radius, recomputed in Start by KalkulujSkale.
        /// </summary>
        float PromienKilizji = 0.43f;

        public void SzukajSCiezkeRandom()
        {
            // The seeker starts from a flat point with z zeroed. The second argument is a random
            // int from 42000 to 75999, because integer Random.Range excludes its maximum.
            Vector3 Start = Pozycja.position;
            Start.z = 0;
            PathSeeker.StartPath(Start, Random.Range(42000, 76000), OnPathComplete);
        }

        public void OnPathComplete(Pathfinding.Path p)
        {
            // The path is claimed first so that this object holds it. Error paths are released at
            // once and leave the current path untouched.
            p.Claim(this);
            if (p.error)
            {
                p.Release(this);
                GameDebug.Log("Monster: Sciezna Error");
                return;
            }
            // The previously held path is released before it is replaced, so no old claim is left
            // behind.
            if (Sciezka != null) Sciezka.Release(this);
            Sciezka = p;
            BierzacyPunkt = 0;
            SkanujeSciezke = false;
        }

        public void ObslugujSCiezke()
        {
            // A new path is requested only when the current one is used up and no request is
            // pending. While Sciezka is still null nothing is requested here, because Porusz makes
            // the first request.
            if (Sciezka != null && BierzacyPunkt >= Sciezka.vectorPath.Count && SkanujeSciezke == false)
            {
                SzukajSCiezkeRandom();
                SkanujeSciezke = true;
            }
        }

        void ZucanieItemow()
        {
            if (ItemyZucane == null)return;
            for (int i = 0; i < ItemyZucane.Count; i++)
            {
                Itemy.ItemsGeneratorType it = ItemyZucane[i];
                it.SpawnujItem(Pozycja.position, false, 1, true);
            }
        }

        void Porusz()
        {
            // Runs once, since JestObudzony is set at the end.
            if (JestObudzony == true) return;
            gameObject.layer = LayerMask.NameToLayer(LayerHelper.PhisycLayerToString(Warstwa));
            Render.sortingLayerName = LayerHelper.SortLayerToString(RenderSorting);
            // Physics2D queries ignore trigger colliders while the graph area under the sprite
            // bounds is rescanned after the layer change, and the setting is restored right after.
            Physics2D.raycastsHitTriggers = false;
            Pathfinding.GraphUpdateObject v = new Pathfinding.GraphUpdateObject(Render.bounds);
            Graf.UpdateArea(v);
            Physics2D.raycastsHitTriggers = true;
            // The rigidbody is heavy, has no gravity and cannot rotate. It is added only here, so
            // Cialo stays null until waking and ObrucElement and the velocity writes depend on
            // this having run.
            Rigidbody2D ri = gameObject.AddComponent<Rigidbody2D>() ;
            ri.mass = 1000f;
            ri.drag = 1;
            ri.angularDrag = 0.05f;
            ri.gravityScale = 0;
            ri.interpolation = RigidbodyInterpolation2D.Interpolate;
            ri.fixedAngle = true;
            Cialo = ri;
            SzukajSCiezkeRandom();
            GameSounds.PlaySound(DzwiekObudzenia, Pozycja.position, false);
            JestObudzony = true;
        }

        public void ObrucElement(Vector3 dir)
        {
            // Example: dir (0,1) gives atan2 90°, and adding OffsetKonta 90 makes the target 180°.
            // With SzybkoscObrotu 0.04, Slerp turns 4% of the remaining angle on each call.
            float Kat = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg + OffsetKonta;
            float r = Quaternion.Slerp(Pozycja.rotation, Quaternion.Euler(0f, 0f, Kat), SzybkoscObrotu).eulerAngles.z;
            Cialo.MoveRotation(r);
        }

        public void ObsugujUciekiniera()
        {
            if (JestObudzony)
            {
                UciekinierObudzony();
            }
            else
            {
                UciekinierNieObudzony();
            }
        }

        void UciekinierNieObudzony()
        {
            // Distance is measured in 2D, so depth is ignored.
            Vector2 Poz = (Vector2)Pozycja.position;
            Vector2 GracPoz = (Vector2)PlayerControler.Instance.transform.position;
            float Dist = Vector2.Distance(Poz, GracPoz);
            if (Dist <= DystansAktywacji)
            {
                Porusz();
            }
        }

        void UciekinierObudzony()
        {
            Vector3 poz= Pozycja.position;
            poz.z = 0;
            ObslugujSCiezke();
            if (Sciezka == null) return;
            // Past the last waypoint the body stops and waits for the path requested above.
            if (BierzacyPunkt >= Sciezka.vectorPath.Count)
            {
                Cialo.velocity = Vector2.zero;
                return;
            }
            List<Vector3> points = Sciezka.vectorPath;
            // A one-point path gets the current position inserted at index 0, so index 1 becomes
            // the single target. This edits the same list that Sciezka.vectorPath refers to.
            if (points.Count == 1) points.Insert(0, poz);
            if (BierzacyPunkt >= points.Count) BierzacyPunkt = points.Count - 1;
            // Index 0 is treated as the start point and is skipped, so steering always aims at
            // index 1 or later.
            if (BierzacyPunkt <= 1) BierzacyPunkt = 1 ;
            Vector3 point = Sciezka.vectorPath[BierzacyPunkt];
            point.z = 0;
            Vector3 dir = (point - poz).normalized;
            ObrucElement(dir);
            float _predkosc = Predkosc;
            CurrentTIme += Time.deltaTime;
            // Once CzasUcieczki seconds have passed awake, the speed is zeroed and an unpooled
            // portal effect is created. Drops are disabled both by the MESSAGE_DISABLE_DROP
            // broadcast and by GameHelper, and then the object is destroyed.
            if (CurrentTIme >= CzasUcieczki) 
            {
                _predkosc = 0;
                if (EfektPortalu != null)
                {
                    GameObject obj = ObjectPoolManager.CreatePooled(EfektPortalu, Pozycja.position, Quaternion.identity, EPoolOptions.DontUsePool);
                }
                gameObject.BroadcastMessage("MESSAGE_DISABLE_DROP", SendMessageOptions.DontRequireReceiver);
                GameHelper.DisableLoot(this.gameObject);
                ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);
            }
            dir *= _predkosc;
            dir.z = 0;
            Cialo.velocity = dir;
            // The waypoint advances when the body is inside PromienKilizji. With collider radius
            // 0.3 and scale 1 that radius is 0.5 units.
            float odleglosc = Vector3.Distance(poz, point);
            if (odleglosc < PromienKilizji)
            {
                BierzacyPunkt++;
            }
            // The animator is always given speed 1 while the creature is awake and following a
            // path.
            Animacja.SetFloat("Predkosc", 1);
        }

        void KalkulujSkale()
        {
            // Only the x scale is used. Example: radius 0.3 at scale 2 gives 0.3*2 + 0.2 = 0.8. A
            // CircleCollider2D must be on this object.
            float rozmiar = Pozycja.localScale.x;
            CircleCollider2D col = gameObject.GetComponent<CircleCollider2D>();
            float radius = col.radius;
            PromienKilizji = (radius * rozmiar) + 0.2f;
        }

        private void ZniszczElement()
        {
            // A corpse is spawned only when corpse sprites are set, and it copies the position,
            // bounds, scale and rotation.
            if (Zwloki != null && Zwloki.Length > 0)
            {
                Color BRD = new Color(1, 1, 1, 1);
                BloodMenager.Instance.SpawnZwlokPotwora(Pozycja.position, Zwloki, ESortingLayer.Zwloki, Render.bounds, Pozycja.localScale.x, Pozycja.rotation.eulerAngles, BRD);
            }
            GameSounds.PlaySound(DzwiekGiniecia, Pozycja.position, false);
            ObjectPoolManager.DestroyPooled(gameObject,EPoolOptions.DontUsePool);
        }

        private void OnApplyDamage(Event_ApplyDmg _Dmg)
        {
            // Damage is ignored until the creature wakes.
            if (JestObudzony == false) return;
            // Damage is truncated to int, so 12.9 becomes 12. Critical hits show a localized
            // prefix before the number.
            int obr = (int)_Dmg.Obrazenia;
            if (_Dmg.IsCritical)
            {
                LevelGui.LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString("s_critical") + " " + obr.ToString(), 2, this.transform.position, EGuiColorTextCue.CriticalZadany);
            }
            else
            {
                LevelGui.LevelGUI.Instance.WyswietlTextCue(obr.ToString(), this.transform.position, EGuiColorTextCue.ObrazeniaZadane);
            }
            Hp -= obr;
            // HP is clamped at 0, so overkill still reaches the destruction branch.
            if (Hp < 0) Hp = 0;
            if (Hp == 0)
            {
                ZniszczElement();
            }
            else
            {
              // Items are thrown on every hit that does not kill.
              ZucanieItemow();
              GameSounds.PlaySound(DzwiekiiDostania, Pozycja.position, false);  
            }
        }

        private void Awake()
        {
        
        }

        // Use this for initialization
        void Start()
        {
            // Start reads the level singletons (map, collision graph and difficulty), so these
            // must exist before this object starts.
            KalkulujSkale();
            Mapa = LevelGenerator.Instance.GameMap;
            Hp = TrudnoscMenager.Instance.ObliczHPPotwora(Zycie);
            Graf = LevelGenerator.Instance.GrafKolizji;
            JestObudzony = false;
        }

        void FixedUpdate()
        {
            ObsugujUciekiniera();
        }
    }
}
