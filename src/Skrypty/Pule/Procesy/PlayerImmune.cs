/*
 * Destroys its own object once every particle system beneath it has stopped. Start caches the
 * systems and enables the check, Update polls them each frame, and OnPrepareDestroy turns the
 * check off.
 */
using UnityEngine;

namespace Itemy
{
    public class PlayerImmune : MonoBehaviour
    {

        PlayerControler Gracz;
        bool IsActive;
        ParticleSystem[] Efekty;

        // Use this for initialization
        void Awake()
        {

        }

        void OnPrepareDestroy()
        {
            // Stops Update from requesting destruction again while the object is being removed.
            IsActive = false;
        }

        void Start()
        {
            Gracz = PlayerControler.Instance;
            IsActive = true;
            Efekty = this.gameObject.GetComponentsInChildren<ParticleSystem>();
        }

        // Update is called once per frame
        void Update()
        {
            // If no particle systems were found the check never passes, so the object is never
            // destroyed from here.
            if (IsActive && Efekty != null && Efekty.Length > 0)
            {
                // A single system still running keeps the object alive for this frame.
                bool koniec = true;
                for (int i = 0; i < Efekty.Length; i++)
                {
                    if (Efekty[i].isStopped == false)
                        koniec = false;
                }
                if (koniec == true)
                    ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
            }
        }
    }
}
