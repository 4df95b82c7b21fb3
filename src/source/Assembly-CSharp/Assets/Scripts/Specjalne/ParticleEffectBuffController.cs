using UnityEngine;

namespace Specjalne
{
    /// <summary>
    /// Efekt czasteczkowy buffa/debuffa (ikona nad celem, ogien ogniska, efekt kopalni): spi dopoki ktos go nie obudzi.
    /// WakeUp - czasteczki leca, Sleep - przestaja, DestroyEffect - odczepia sie od celu i znika gdy czasteczki wygasna.
    /// </summary>
    public class ParticleEffectBuffController : MonoBehaviour
    {
        private bool Obudzony = false;

        public void WakeUp()
        {
            Obudzony = true;
            GameHelper.EnableAllParticleEffects(gameObject, true, true);
        }

        public void Sleep()
        {
            Obudzony = false;
            GameHelper.EnableAllParticleEffects(gameObject, false, true);
        }

        public void DestroyEffect()
        {
            transform.parent = null;
            gameObject.AddComponent<DestroyAfterParticlesEnd>();
            Sleep();
        }

        // efekt stworzony i nie obudzony (np. debuff ktory nie jest najsilniejszy) nie leci
        void Start()
        {
            if (!Obudzony)
            {
                Sleep();
            }
        }
    }
}
