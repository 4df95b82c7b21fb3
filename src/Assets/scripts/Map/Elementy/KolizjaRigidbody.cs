/*
 * Static obstacle that becomes a pushable physics body the first time the player or an object
 * tagged ElementNiszczony collides with it. It switches to the Warstwa layer, rescans the path
 * graph under its sprite with trigger hits off, and gains a light rigidbody without gravity.
 */
using UnityEngine;

namespace Elementy
{
    public class KolizjaRigidbody : MonoBehaviour
    {
        public SpriteRenderer Render;
        public EPhisycLayer Warstwa = EPhisycLayer.NiszczoneBezAStar;
        Pathfinding.GridGraph Graf ;
        bool Poruszony;

        void Porusz()
        {
            if (Poruszony == true) return;
            gameObject.layer = LayerMask.NameToLayer(LayerHelper.PhisycLayerToString(Warstwa));
            Physics2D.raycastsHitTriggers = false;
            Pathfinding.GraphUpdateObject v = new Pathfinding.GraphUpdateObject(Render.bounds);
            Graf.UpdateArea(v);
            Physics2D.raycastsHitTriggers = true;
            // Rotation is not fixed here, so collisions can spin the body; angular drag 2 slows
            // the spin down.
            Rigidbody2D r = gameObject.AddComponent<Rigidbody2D>();
            r.mass = 4;
            r.drag = 1;
            r.angularDrag = 2;
            r.gravityScale = 0;
            r.interpolation = RigidbodyInterpolation2D.Interpolate;
            Poruszony = true;
        }

        // Use this for initialization
        void Start()
        {
            Graf = LevelGenerator.Instance.GrafKolizji;
            Poruszony = false;
        }

        void OnCollisionEnter2D(Collision2D coll)
        {
            if (Poruszony) return;
            if (coll.gameObject.tag == "Gracz" || coll.gameObject.tag == "ElementNiszczony")
            {
                Porusz();
            }
        }
    }
}
