using UnityEngine;

namespace Specjalne
{
    /// <summary>
    /// Dzwiek przy pojawieniu sie obiektu. Gra w Start, bo dodajacy komponent (AddComponent) ustawia Dzwiek po Awake.
    /// </summary>
    public class PlayeSoundOnAwake : MonoBehaviour
    {
        public AudioClip Dzwiek;

        void Start()
        {
            GameSounds.PlaySound(Dzwiek, transform.position, false);
        }
    }
}
