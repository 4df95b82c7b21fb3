/*
 * Picks one item from the ItemsGeneratorType in Start and shows its icon on Render. When the
 * object is prepared for destruction, that same item is dropped at its position. The drop is
 * skipped if MESSAGE_DISABLE_DROP was called, SpawnujItemOndestroy is off, or no item was picked.
 */
using UnityEngine;

namespace Itemy
{
    /// <summary>
    /// Szuka itemu w bazie/generatorze i pokazuje go na obiekcie.
    /// </summary>
    public class ItemOnObject : MonoBehaviour
    {
        public SpriteRenderer Render;
        public ItemsGeneratorType Item;
        public bool SpawnujItemOndestroy = true;

        private GameItem It;
        private bool DropDisabled;

        public void MESSAGE_DISABLE_DROP()
        {
            DropDisabled = true;
        }

        private void OnPrepareDestroy()
        {
            if (DropDisabled)
            {
                return;
            }

            if (SpawnujItemOndestroy == false)
            {
                return;
            }


            if (It == null)
            {
                return;
            }
           
            ItemsGenerator.Instance.LoasujItemWypadajacy(It, transform.position, true);
        }

        private void Start()
        {
            // Without a renderer no item is picked, so nothing drops either.
            if (Render == null)
            {
                return;
            }

            if (Item == null)
            {
                return;
            }

            It = Item.PobierzItem();
            if (It != null)
            {
                Render.sprite = It.Ikona_Gry;
            }
        }
    }
}
