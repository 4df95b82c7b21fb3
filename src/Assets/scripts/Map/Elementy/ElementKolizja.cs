/*
 * Computes a whole-pixel footprint for a map element from its circle or box collider, for callers
 * of GetRect.
 */
using UnityEngine;
namespace Elementy
{
    public class ElementKolizja : MonoBehaviour
    {
        [Tooltip("Dodatkowy poromien")]
        public int ExtraRadius;
        public bool KolizJakTrigger;
        public CircleCollider2D Circle;
        public BoxCollider2D Box;
        public bool Skaluj = true;

        private float Przekatna(float _A, float _B)
        {
            return Mathf.Sqrt(_A * _A + _B * _B);
        }
        /// <summary>
        /// Returns width and height in the rect's x and y, with zero size. Circle takes precedence
        /// over Box, and a box that may be rotated uses its diagonal as a square side so any
        /// rotation fits. Size is multiplied by localScale unless Skaluj is off. Twice ExtraRadius
        /// is then added, plus a 128 margin unless KolizJakTrigger is set and the collider is a
        /// trigger. Example: 64 pixels, scale 2 and ExtraRadius 4 give 64*2+8+128 = 264. With no
        /// collider, only 8 + 128 remain.
        /// </summary>
        public Rect GetRect(bool _MogeObracac)
        {
            Rect rect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
            Vector2 Wielkosc = Vector2.zero;
            Vector2 Skala = this.gameObject.transform.localScale;
            if (!this.Skaluj)
            {
                Skala.x = 1f;
                Skala.y = 1f;
            }
            int Margines = 128;
            int Dodatkowy = this.ExtraRadius * 2;
            bool Trigger = false;
            if (this.Circle != null)
            {
                Wielkosc = GameHelper.UnitToPIxels(new Vector3(this.Circle.radius * 2f, this.Circle.radius * 2f, 0.0f));
                Trigger = this.Circle.isTrigger;
            }
            else if (this.Box != null)
            {
                if (!_MogeObracac)
                {
                    Wielkosc = GameHelper.UnitToPIxels(new Vector3(this.Box.size.x, this.Box.size.y, 0.0f));
                }
                else
                {
                    float Bok = this.Przekatna(this.Box.size.x, this.Box.size.y);
                    Wielkosc = GameHelper.UnitToPIxels(new Vector3(Bok, Bok, 0.0f));
                }
                Trigger = this.Box.isTrigger;
            }
            if (this.KolizJakTrigger && Trigger)
            {
                Wielkosc.x = (float) ((double) Wielkosc.x * (double) Skala.x + (double) Dodatkowy);
                Wielkosc.y = (float) ((double) Wielkosc.y * (double) Skala.y + (double) Dodatkowy);
            }
            else
            {
                Wielkosc.x = (float) ((double) Wielkosc.x * (double) Skala.x + (double) Dodatkowy + Margines);
                Wielkosc.y = (float) ((double) Wielkosc.y * (double) Skala.y + (double) Dodatkowy + Margines);
            }
            rect = new Rect((float) (int) Wielkosc.x, (float) (int) Wielkosc.y, 0.0f, 0.0f);
            return rect;
        }
    }
}
