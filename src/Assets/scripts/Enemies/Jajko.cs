/*
 * An object that grows toward full scale and then bursts into projectiles. In Update, its scale
 * rises from its starting size to 1 over CzasDoZniszczenia.MaxValue seconds. At 1 it calls Spawn,
 * which fires a random number of Skil projectiles in random directions, and then Zniszcz. Damage
 * can destroy it early through Zniszcz alone, with no projectiles. With AktywujDystansem set,
 * growth waits until the player comes within DystansAktywacji or the object is hit. Zniszcz can
 * also clear the pathfinding graph under the sprite and leave a debris sprite behind.
 */
using LevelGui;
using Pathfinding;
using UnityEngine;

namespace Enemies
{
    public class Jajko : MonoBehaviour
    {
        public bool AktywujDystansem = false;
        public float DystansAktywacji = 9f;

        public Vector2 Ilosc = new Vector2(1f, 4f);
        public Licznik CzasDoZniszczenia;
        public MonsterSkil Skil;
        public AudioClip DzwiekNiszczenia;
        public int Zycie = 100;

        public bool ZniszczElementPoSpawnie;
        public ESortingLayer WarstwaZniszczenia = ESortingLayer.SrodowiskoNiskie;
        public Sprite Zgliszcza;
        public SpriteRenderer RenderGrafiki;

        private float Skala;
        /// <summary>
        /// Distance from the starting scale to 1; growth covers this amount over MaxValue seconds.
        /// </summary>
        private float SkaleAmount;
        //*******************************************************************************************************
        private GridGraph Graf;
        private bool isActive = false;


        private GameObject SpawnujPocisk(MonsterSkil _Skil, Vector3 _Pozycja, Vector3 _Kierunek, bool _PokazZucanieCzaru)
        {
            Vector3 PozycjaPocisku = _Pozycja;
            PozycjaPocisku.z = ZMenager.Instance.Z_Random;

            // The projectile goes to a Z from ZMenager.Z_Random. Its damage below is scaled by
            // TrudnoscMenager and clamped to at least 1, for both the normal and the minimum
            // value.
            GameObject Pocisk = ObjectPoolManager.CreatePooled(_Skil.Spawner, PozycjaPocisku, Quaternion.identity, EPoolOptions.DontUsePool);

            float NewObrazenia = TrudnoscMenager.Instance.ObliczDMGPotwora(_Skil.Obrazenia);
            float NewObrazeniaMinimalne = TrudnoscMenager.Instance.ObliczDMGMinimalnePotwora(_Skil.ObrazeniaMinimalne);
            if (NewObrazenia < 1f) NewObrazenia = 1f;
            if (NewObrazeniaMinimalne < 1f) NewObrazeniaMinimalne = 1f;

            switch (_Skil.TypAtaku)
            {
                case EPotworTypAtaku.PociskZwykly:
                    MonsterBolt Pocisk_MonsterBolt = Pocisk.GetComponent<MonsterBolt>();
                    Pocisk_MonsterBolt.Kierunek = _Kierunek;
                    Pocisk_MonsterBolt.Spawner = this.gameObject;
                    Pocisk_MonsterBolt.Obrazenia = NewObrazenia;

                    break;
                case EPotworTypAtaku.PociskSpecjalny:
                    MonsterBolt Pocisk_MonsterBoltS = Pocisk.GetComponent<MonsterBolt>();
                    Pocisk_MonsterBoltS.Kierunek = _Kierunek;
                    Pocisk_MonsterBoltS.Spawner = this.gameObject;
                    Pocisk_MonsterBoltS.Obrazenia = NewObrazenia;

                    break;
                case EPotworTypAtaku.AoeZwykle:
                    MonsterAoe Boom_MonsterAOE = Pocisk.GetComponent<MonsterAoe>();
                    Boom_MonsterAOE.Spawner = this.gameObject;
                    Boom_MonsterAOE.Obrazenia = NewObrazenia;
                    Boom_MonsterAOE.MinimalneObrazenia = NewObrazeniaMinimalne;

                    break;
                case EPotworTypAtaku.BombaZwykla:
                    MonsterBomb Bomb = Pocisk.GetComponent<MonsterBomb>();
                    Bomb.Spawner = this.gameObject;
                    Bomb.Obrazenia = NewObrazenia;
                    Bomb.MinimalneObrazenia = NewObrazeniaMinimalne;

                    break;
                // SpawnObiektu needs no setup: the spawned object keeps its prefab values.
                case EPotworTypAtaku.SpawnObiektu:
                   
                    break;
                case EPotworTypAtaku.ElementZucany:
                    // Thrown elements get only a direction, with no damage and no Spawner.
                    MonsterElementZucany Element = Pocisk.GetComponent<MonsterElementZucany>();
                    Element.Kierunek = _Kierunek;
                    break;
            }
            return Pocisk;
        }


        private void Spawn()
        {
            if (Skil == null)
                return;

            if (Skil.Spawner == null)
                return;

            // Ilosc gives the range for the number of projectiles. Each projectile gets its own
            // random 360° direction.
            int Ile = GameHelper.RandomRangeInt(Ilosc);
            for (int i = 0; i < Ile; i++)
            {
                Vector2 Kierunek = GameHelper.LosowyKierunek360();
                SpawnujPocisk(Skil, transform.position, Kierunek, false);
            }
        }

        private void Zniszcz()
        {
            if(ZniszczElementPoSpawnie == true)
            {
                // Physics queries ignore trigger colliders while the graph area is updated. The
                // global flag is then set back to true, whatever it was before.
                Physics2D.raycastsHitTriggers = false;

                // The collider is taken from the hierarchy root, which is also the object
                // destroyed below. Disabling it first lets the graph update see that area as no
                // longer blocked.
                GameObject HolderIBoxCollider = transform.root.gameObject;
                Collider2D BoxCol = HolderIBoxCollider.GetComponent<Collider2D>();
                if(BoxCol != null)
                    BoxCol.enabled = false;

                // The update area is the sprite renderer's world bounds.
                GraphUpdateObject _GUO = new GraphUpdateObject(RenderGrafiki.bounds);
                Graf.UpdateArea(_GUO);

                BloodMenager.Instance.SpawnElementNiszczony(transform.position, Zgliszcza, WarstwaZniszczenia);
                Physics2D.raycastsHitTriggers = true;
            }
           
            ObjectPoolManager.DestroyPooled(transform.root.gameObject, EPoolOptions.DontUsePool);
            GameSounds.PlaySound(DzwiekNiszczenia, transform.position);
        }

        public void OnApplyDamage(Event_ApplyDmg _Dmg)
        {
            // Any hit also starts the growth timer, even when the player is beyond
            // DystansAktywacji.
            if(AktywujDystansem == true)
                isActive = true;

            int Zadane = (int)_Dmg.Obrazenia;
            if (_Dmg.IsCritical == true)
                LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString("s_critical") + " " + Zadane, 2, transform.position, EGuiColorTextCue.CriticalZadany);
            else
                LevelGUI.Instance.WyswietlTextCue(Zadane.ToString(), transform.position, EGuiColorTextCue.ObrazeniaZadane);

            // Zycie drops by the truncated integer damage, the same value shown in the text cue.
            Zycie -= Zadane;
            if (Zycie <= 0)
            {
                Zniszcz();
            }
        }
        //*******************************************************************************************************

        void Start()
        {
            Skala = transform.localScale.x;
            SkaleAmount = Mathf.Abs(1f - Skala);

            Graf = LevelGenerator.Instance.GrafKolizji;
            // Zycie is scaled by difficulty once, so the inspector value is a base amount.
            Zycie = TrudnoscMenager.Instance.ObliczHPPotwora(Zycie);
        }

        void Update() 
        {
            if(AktywujDystansem == true && isActive == false)
            {
                Vector2 PoPlayer = PlayerControler.Instance.transform.position;
                float Dystans = Vector2.Distance(PoPlayer, transform.position);
                if (Dystans <= DystansAktywacji)
                    isActive = true;
                else
                    return;
            }


            // CzasDoZniszczenia only advances while active, so distance-gated eggs do not age
            // before activation.
            CzasDoZniszczenia.CurrentValue += Time.deltaTime;

            // Val = Skala + CurrentValue / MaxValue × SkaleAmount. For Skala 0.4 and MaxValue 2,
            // SkaleAmount is 0.6, so Val is 0.7 at 1 s and 1.0 at 2 s, which triggers the burst. A
            // starting scale of 1 or more gives Val ≥ 1 on the first active frame.
            float Val = Skala + 1f / CzasDoZniszczenia.MaxValue * CzasDoZniszczenia.CurrentValue * SkaleAmount;
            Vector3 NewScale = new Vector3(Val, Val, Val);

            transform.localScale = NewScale;

            if(Val >= 1f)
            {
                Spawn();
                Zniszcz();
            }
        }
    }
}
