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
        public Rect GetRect(bool _MogeObracac)
        {
            Rect rect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
            Vector2 v2_1 = Vector2.zero;
            Vector2 v2_2 = Vector2.zero;
            Vector2 vector2_1 = Vector2.zero;
            Vector2 vector2_2 = (Vector2) Vector3.zero;
            Vector2 v2_3 = (Vector2) this.gameObject.transform.localScale;
            if (!this.Skaluj)
            {
                v2_3.x = 1f;
                v2_3.y = 1f;
            }
            int num1 = 128;
            int num2 = this.ExtraRadius * 2;
            bool flag = false;
            if (this.Circle != null)
            {
                vector2_1 = this.Circle.offset;
                v2_2 = new Vector2(this.Circle.radius, this.Circle.radius);
                vector2_2 = (Vector2) GameHelper.UnitToPIxels(new Vector3(this.Circle.radius * 2f, this.Circle.radius * 2f, 0.0f));
                flag = this.Circle.isTrigger;
            }
            else if (this.Box != null)
            {
                vector2_1 = this.Box.offset;
                if (!_MogeObracac)
                {
                    vector2_2 = (Vector2) GameHelper.UnitToPIxels(new Vector3(this.Box.size.x, this.Box.size.y, 0.0f));
                }
                else
                {
                    float num3 = this.Przekatna(this.Box.size.x, this.Box.size.y);
                    vector2_2 = (Vector2) GameHelper.UnitToPIxels(new Vector3(num3, num3, 0.0f));
                }
                flag = this.Box.isTrigger;
            }
            if (this.KolizJakTrigger && flag)
            {
                vector2_2.x = (float) ((double) vector2_2.x * (double) v2_3.x + (double) num2);
                vector2_2.y = (float) ((double) vector2_2.y * (double) v2_3.y + (double) num2);
            }
            else
            {
                vector2_2.x = (float) ((double) vector2_2.x * (double) v2_3.x + (double) num2 + num1);
                vector2_2.y = (float) ((double) vector2_2.y * (double) v2_3.y + (double) num2 + num1);
            }
            rect = new Rect((float) (int) vector2_2.x, (float) (int) vector2_2.y, 0.0f, 0.0f);
            return rect;
        }
    }
}
