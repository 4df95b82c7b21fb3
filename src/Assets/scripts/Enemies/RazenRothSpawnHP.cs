/*
 * A damageable spawner that creates copies of Spawner at its own position at random intervals.
 * Each interval is drawn from OdstepSpawnu, and a new one is drawn after every spawn.
 * GameGlobal.Licznik_RazenRothSpawnHP counts live instances: Start increments it and
 * OnPrepareDestroy decrements it. Damage shows a text cue and reduces Zycie. At zero or below, the
 * object is destroyed without the pool and DzwiekZniszczenia plays.
 */
using LevelGui;
using UnityEngine;

namespace Enemies
{
    public class RazenRothSpawnHP : MonoBehaviour
    {
        #region private
        private float CurrenTime;
        private float MaxTime; 
        #endregion


        #region public
        public Vector2 OdstepSpawnu = new Vector2(5f, 10f);
        public AudioClip DzwiekZniszczenia;

        public int Zycie = 100;

        
        public GameObject Spawner;
        #endregion

        public void OnApplyDamage(Event_ApplyDmg _Dmg)
        {
            int Zadane = (int)_Dmg.Obrazenia;
            if (_Dmg.IsCritical == true)
                LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString("s_critical") + " " + Zadane, 2, transform.position, EGuiColorTextCue.CriticalZadany);
            else
                LevelGUI.Instance.WyswietlTextCue(Zadane.ToString(), transform.position, EGuiColorTextCue.ObrazeniaZadane);
            // Truncated to an int, matching the number shown in the cue: a 9.7 hit removes 9.
            Zycie -= (int)_Dmg.Obrazenia;
            if (Zycie <= 0)
            {
                ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
                GameSounds.PlaySound(DzwiekZniszczenia, transform.position);
            }

        }

        private void Spawn()
        {
            if (Spawner == null)
                return;

            Vector3 NewPos = transform.position;
            // A spawned object gets a Z from ZMenager.Z_Random rather than this object's Z.
            NewPos.z = ZMenager.Instance.Z_Random;
            GameObject NowyObiekt = ObjectPoolManager.CreatePooled(Spawner, NewPos, Quaternion.identity, EPoolOptions.DontUsePool);
        }

        void OnPrepareDestroy()
        {
            // Pairs with the increment in Start. The global count stays correct only if every
            // instance reaches both calls.
            GameGlobal.Licznik_RazenRothSpawnHP--;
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

        void Start()
        {
            MaxTime = GameHelper.RandomRange(OdstepSpawnu);
            GameGlobal.Licznik_RazenRothSpawnHP++;
        }

        void Update()
        {
            CurrenTime += Time.deltaTime;
            // For a drawn interval of 7.3 s, the spawn happens on the first frame where CurrenTime
            // exceeds 7.3. CurrenTime then restarts at zero, and any overshoot is dropped.
            if(CurrenTime > MaxTime)
            {
                Spawn();
                MaxTime = GameHelper.RandomRange(OdstepSpawnu);
                CurrenTime = 0f;
            }
        }
    }
}
