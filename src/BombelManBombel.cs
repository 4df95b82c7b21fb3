/*
 * Unity component for a spawned bubble that holds a global counter up while it exists, bursts when
 * a trigger tagged "PociskGracza" touches it, and otherwise vanishes when its timer runs out. A
 * burst spawns the effect prefabs, sends damage to nearby "Boss" colliders and, if BijGracza is
 * set, to nearby "Gracz" colliders, then plays a sound. Awake increments the counter and
 * OnPrepareDestroy decrements it.
 */
using UnityEngine;
using System.Collections.Generic;
using Enemies;

namespace Enemies
{
    public class BombelManBombel : MonoBehaviour
    {
        public float PromienObrazen = 5;
        public float Obrazenia = 50000;
        public float PromienObrazenGracza = 4;
        public float ObrazeniaGraczowi = 20;
        public bool NiszczPoCzasie = true;
        public bool BijGracza;
        public Licznik CzasZniszczenia;
        public AudioClip DzwiekExplozji;
        public AudioClip DzwiekZniszczeniaPoCzasie;
        public List<GameObject> EfektyExplozji = new List<GameObject>();

        void PlayerDamage()
        {
            // Player hits use the DestroyableForMonster mask and their own radius, separate from
            // the boss mask and radius in Explode.
            Collider2D[] _o1 = Physics2D.OverlapCircleAll(transform.position, PromienObrazenGracza, LayerHelper.DestroyableForMonster);
            foreach (Collider2D _o in _o1)
            {
                if (!_o.isTrigger && _o.tag == "Gracz")
                {
                    float _d = ObrazeniaGraczowi;
                    Event_ApplyDmg _z = new Event_ApplyDmg(_d, EDamageTYpe.Bomba, EZadajacyObrazenia.Zabijacz);
                    // The damage event carries no dealer object.
                    _z.ZadajacyObrazenia = null;
                    _o.gameObject.BroadcastMessage("OnApplyDamage", _z, SendMessageOptions.DontRequireReceiver);
                }
            }
        }

        void Explode()
        {
            for (int _i = 0; _i < EfektyExplozji.Count; _i++)
            {
                ObjectPoolManager.CreatePooled(EfektyExplozji[_i], transform.position, Quaternion.identity, EPoolOptions.DontUsePool);
            }
            // Only non-trigger colliders tagged "Boss" take the Obrazenia damage, 50000 by
            // default.
            Collider2D[] _o1 = Physics2D.OverlapCircleAll(transform.position, PromienObrazen, LayerHelper.DestroyableForPlayer);
            foreach (Collider2D _o in _o1)
            {
                if (!_o.isTrigger && _o.tag == "Boss")
                {
                    Event_ApplyDmg _z = new Event_ApplyDmg(Obrazenia, EDamageTYpe.Bezposrednie, EZadajacyObrazenia.Zabijacz);
                    _o.gameObject.BroadcastMessage("OnApplyDamage", _z, SendMessageOptions.DontRequireReceiver);
                }
            }
            GameSounds.PlaySound(DzwiekExplozji, transform.position, false);
            // Player damage comes after the boss damage and the explosion sound.
            if (BijGracza) PlayerDamage();
        }

        void OnPrepareDestroy()
        {
            GameGlobal.Licznik_BombelManBombel--;
        }

        void OnTriggerEnter2D(Collider2D other)
        {
            if (other.tag == "PociskGracza")
            {
                // Explode runs before the object is removed, so the effects, sound and hit circles
                // use its current position.
                Explode();
                ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);
            }
        }

        void Awake()
        {
            GameGlobal.Licznik_BombelManBombel++;
        }

        void Update()
        {
            if (NiszczPoCzasie)
            {
                // Time piles up each frame; once IsRedy holds, the bubble plays the expiry sound
                // and goes without exploding or dealing damage.
                CzasZniszczenia.CurrentValue += Time.deltaTime;
                if (CzasZniszczenia.IsRedy)
                {
                    GameSounds.PlaySound(DzwiekZniszczeniaPoCzasie, transform.position, false);
                    ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);
                }
            }
        }
    }
}
