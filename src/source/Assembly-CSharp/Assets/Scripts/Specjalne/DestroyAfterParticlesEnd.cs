using UnityEngine;

namespace Specjalne
{
    /// <summary>
    /// Niszczy obiekt efektu gdy wszystkie jego systemy czasteczek skoncza (dodawany do efektu, ktory ma wygasnac)
    /// </summary>
    public class DestroyAfterParticlesEnd : MonoBehaviour
    {
        private ParticleSystem[] Efekty;

        void Start()
        {
            Efekty = gameObject.GetComponentsInChildren<ParticleSystem>();
        }

        void Update()
        {
            for (int i = 0; i < Efekty.Length; i++)
            {
                if (Efekty[i].isStopped == false)
                    return;
            }
            ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);
        }
    }
}
