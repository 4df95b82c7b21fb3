using System;
using UnityEngine;

namespace Elementy
{
    /// <summary>
    /// Element zmieniajacy grafike gdy gracz na niego wejdzie (raz). Arena (ArenaWalki) rusza gdy wszystkie sa Zmienione.
    /// </summary>
    public class ChangeSpriteOnTriggerEnter : MonoBehaviour
    {
        public SpriteRenderer Render;
        public Sprite Sprajt;

        /// <summary>
        /// Kept only at runtime and not serialized, so it starts false on every load.
        /// </summary>
        [NonSerialized]
        public bool Zmienione = false;

        void OnTriggerEnter2D(Collider2D other)
        {
            if (other.isTrigger) return;
            // Only the first player contact counts; Zmienione is set even when Render is missing.
            if (Zmienione) return;

            if (other.tag == "Gracz")
            {
                if (Render != null)
                {
                    Render.sprite = Sprajt;
                }
                Zmienione = true;
            }
        }
    }
}
