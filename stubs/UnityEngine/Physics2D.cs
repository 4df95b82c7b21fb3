// Stand-in for Unity's 2D physics (UnityEngine): Rigidbody2D, CircleCollider2D and BoxCollider2D, the
// trigger and collision messages, and the Physics2D queries. Own code, written from how the game's scripts
// use them: plain and deterministic, one step per fixed update. Circles and axis-aligned boxes only (a
// rotated box counts as the box around it), no gravity (a top-down game), no friction, bounce or torque:
// a dynamic body that runs into a solid collider is pushed back out of it and loses the speed towards it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyInterpolation2D { None, Interpolate, Extrapolate }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public float drag;
        /// <summary>A kinematic body moves by its velocity only: no forces, and nothing pushes it.</summary>
        public bool isKinematic;
        // kept, not used: the stand-in has no gravity, torque or interpolation
        public float gravityScale = 1;
        public float angularDrag = 0.05f;
        public bool fixedAngle;
        public RigidbodyInterpolation2D interpolation;
        internal Vector2 force;
        internal Vector2? moveTo;
        internal float? turnTo;

        /// <summary>A force for the next physics step (velocity += force / mass * dt).</summary>
        public void AddForce(Vector2 f) { force += f; }
        /// <summary>Moves the body there at the next physics step.</summary>
        public void MovePosition(Vector2 p) { moveTo = p; }
        /// <summary>Turns the body to that angle (degrees about z) at the next physics step.</summary>
        public void MoveRotation(float angle) { turnTo = angle; }
        internal Vector2 Position { get { return transform.position; } }
        internal float Mass { get { return mass > 0 ? mass : 1; } }
        internal bool Dynamic { get { return !isKinematic; } }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        /// <summary>The body this collider moves with: on its object or a parent.</summary>
        public Rigidbody2D attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody2D>(); } }
        public Bounds bounds { get { Shape s = Shape(); return new Bounds(new Vector3(s.c.x, s.c.y, transform.position.z), s.Half * 2); } }
        internal abstract Shape Shape();
        internal Vector2 Center { get { return transform.TransformPoint(offset); } }
        internal Vector2 Scale { get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(s.x), Math.Abs(s.y)); } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Shape Shape() { Vector2 s = Scale; return UnityEngine.Shape.Circle(Center, radius * Math.Max(s.x, s.y)); }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Shape Shape()
        {
            Vector2 s = Scale;
            Vector2 half = new Vector2(size.x * s.x, size.y * s.y) / 2;
            // a turned box counts as the axis-aligned box around it
            Vector3 right = transform.rotation * Vector3.right;
            float cos = Math.Abs(right.x), sin = Math.Abs(right.y);
            return UnityEngine.Shape.Box(Center, new Vector2(cos * half.x + sin * half.y, sin * half.x + cos * half.y));
        }
    }

    /// <summary>What OnCollisionEnter2D/Stay2D/Exit2D get: the other collider and its object.</summary>
    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public Collider2D otherCollider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }
        public float fraction { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public static implicit operator bool(RaycastHit2D h) { return h.collider != null; }
    }

    /// <summary>A collider's world shape: a circle (centre, radius) or an axis-aligned box (centre, half size).</summary>
    internal struct Shape
    {
        public bool circle;
        public Vector2 c, half;
        public float r;
        public static Shape Circle(Vector2 c, float r) { return new Shape { circle = true, c = c, r = r }; }
        public static Shape Box(Vector2 c, Vector2 half) { return new Shape { c = c, half = half }; }
        public Vector2 Half { get { return circle ? new Vector2(r, r) : half; } }
        public Vector2 Min { get { return c - Half; } }
        public Vector2 Max { get { return c + Half; } }

        public bool Contains(Vector2 p)
        {
            if (circle) return (p - c).sqrMagnitude <= r * r;
            return Math.Abs(p.x - c.x) <= half.x && Math.Abs(p.y - c.y) <= half.y;
        }

        /// <summary>How deep a and b overlap (negative: the gap between them), and the direction that moves a out of b.</summary>
        public static float Penetration(Shape a, Shape b, out Vector2 normal)
        {
            if (a.circle && b.circle)
            {
                Vector2 d = a.c - b.c;
                float m = d.magnitude;
                normal = m > 1e-6f ? d / m : Vector2.up;
                return a.r + b.r - m;
            }
            if (!a.circle && !b.circle)
            {
                Vector2 d = a.c - b.c;
                float px = a.half.x + b.half.x - Math.Abs(d.x), py = a.half.y + b.half.y - Math.Abs(d.y);
                if (px < py) { normal = new Vector2(d.x < 0 ? -1 : 1, 0); return px; }
                normal = new Vector2(0, d.y < 0 ? -1 : 1);
                return py;
            }
            if (a.circle) return CircleBox(a, b, out normal);
            float p = CircleBox(b, a, out normal);
            normal = -normal;
            return p;
        }

        static float CircleBox(Shape circle, Shape box, out Vector2 normal)
        {
            Vector2 d = circle.c - box.c;
            Vector2 closest = new Vector2(Mathf.Clamp(d.x, -box.half.x, box.half.x), Mathf.Clamp(d.y, -box.half.y, box.half.y));
            if (closest != d || box.half.x == 0 || box.half.y == 0)
            {
                Vector2 out_ = d - closest;
                float m = out_.magnitude;
                normal = m > 1e-6f ? out_ / m : Vector2.up;
                return circle.r - m;
            }
            // the centre is inside the box: out through the nearest side
            float px = box.half.x - Math.Abs(d.x), py = box.half.y - Math.Abs(d.y);
            if (px < py) { normal = new Vector2(d.x < 0 ? -1 : 1, 0); return circle.r + px; }
            normal = new Vector2(0, d.y < 0 ? -1 : 1);
            return circle.r + py;
        }

        /// <summary>Where the segment from o along d first meets the shape, as a fraction of d (0 if o is inside); false if it does not.</summary>
        public bool Ray(Vector2 o, Vector2 d, out float t)
        {
            t = 0;
            if (Contains(o)) return true;
            if (circle)
            {
                Vector2 m = o - c;
                float a = Vector2.Dot(d, d), b = Vector2.Dot(m, d), k = Vector2.Dot(m, m) - r * r;
                float disc = b * b - a * k;
                if (a < 1e-12f || disc < 0) return false;
                t = (-b - (float)Math.Sqrt(disc)) / a;
                return t >= 0 && t <= 1;
            }
            // the box: where the segment is inside both slabs, x and y
            float tmin = 0, tmax = 1;
            for (int i = 0; i < 2; i++)
            {
                float lo = c[i] - half[i], hi = c[i] + half[i];
                if (Math.Abs(d[i]) < 1e-12f) { if (o[i] < lo || o[i] > hi) return false; continue; }
                float t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
                if (tmin > tmax) return false;
            }
            t = tmin;
            return true;
        }
    }

    public static partial class Physics2D
    {
        /// <summary>Every layer but Ignore Raycast (2): what queries look at unless told.</summary>
        public const int DefaultRaycastLayers = ~(1 << 2);
        /// <summary>Shapes closer than this count as touching for collisions (Unity's default contact offset).</summary>
        const float ContactOffset = 0.01f;
        /// <summary>Overlaps shallower than this are touching only (float noise on shared edges).</summary>
        const float Skin = 1e-4f;

        public static bool queriesHitTriggers = true;
        public static bool raycastsHitTriggers { get { return queriesHitTriggers; } set { queriesHitTriggers = value; } }

        // The layer collision matrix is a project setting: it stays over Engine.Reset().
        static readonly int[] ignored = new int[32];
        public static void IgnoreLayerCollision(int a, int b, bool ignore = true)
        {
            if (ignore) { ignored[a] |= 1 << b; ignored[b] |= 1 << a; }
            else { ignored[a] &= ~(1 << b); ignored[b] &= ~(1 << a); }
        }
        public static bool GetIgnoreLayerCollision(int a, int b) { return (ignored[a] & (1 << b)) != 0; }

        // ---- the step ----

        class Contact
        {
            public Collider2D a, b;
            public bool trigger;
            public (int, int, bool) Key { get { return (a.GetInstanceID(), b.GetInstanceID(), trigger); } }
        }
        static List<Contact> contacts = new List<Contact>();

        internal static void ResetState() { contacts.Clear(); queriesHitTriggers = true; }

        static List<T> Live<T>() where T : Component
        {
            List<T> l = new List<T>();
            foreach (GameObject g in Engine.SceneObjects())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is T && !c.destroyed && (!(c is Collider2D) || ((Collider2D)c).enabled)) l.Add((T)c);
            return l;
        }

        static void SetPosition(Rigidbody2D b, Vector2 p)
        {
            Vector3 old = b.transform.position;
            b.transform.position = new Vector3(p.x, p.y, old.z);
        }

        internal static void Step(float dt)
        {
            foreach (Rigidbody2D b in Live<Rigidbody2D>()) Move(b, dt);

            // pairs whose boxes meet: sweep along x over the colliders sorted by their left edge
            List<Collider2D> cols = Live<Collider2D>();
            var items = cols.Select((c, i) => new { c, i, s = c.Shape(), body = c.attachedRigidbody }).ToList();
            items.Sort((x, y) => x.s.Min.x != y.s.Min.x ? x.s.Min.x.CompareTo(y.s.Min.x) : x.i.CompareTo(y.i));
            List<Contact> now = new List<Contact>();
            for (int i = 0; i < items.Count; i++)
                for (int j = i + 1; j < items.Count && items[j].s.Min.x <= items[i].s.Max.x + ContactOffset; j++)
                {
                    var x = items[i]; var y = items[j];
                    if (x.body == null && y.body == null) continue;
                    if ((object)x.body == y.body || x.c.gameObject == y.c.gameObject) continue;
                    if (GetIgnoreLayerCollision(x.c.gameObject.layer, y.c.gameObject.layer)) continue;
                    bool trigger = x.c.isTrigger || y.c.isTrigger;
                    // solid contacts need a dynamic body, as in Unity
                    if (!trigger && !(x.body != null && x.body.Dynamic) && !(y.body != null && y.body.Dynamic)) continue;
                    Vector2 n;
                    float p = Shape.Penetration(x.s, y.s, out n);
                    if (trigger ? p <= Skin : p <= -ContactOffset) continue;
                    bool first = x.c.GetInstanceID() < y.c.GetInstanceID();
                    now.Add(new Contact { a = first ? x.c : y.c, b = first ? y.c : x.c, trigger = trigger });
                }
            // one order for every run: by the colliders' creation
            now.Sort((x, y) => x.Key.CompareTo(y.Key));

            foreach (Contact k in now) if (!k.trigger) Separate(k.a, k.b);

            List<Contact> before = contacts;
            contacts = now;
            HashSet<(int, int, bool)> was = new HashSet<(int, int, bool)>(before.Select(k => k.Key));
            HashSet<(int, int, bool)> still = new HashSet<(int, int, bool)>(now.Select(k => k.Key));
            foreach (Contact k in before) if (!still.Contains(k.Key)) Raise(k, "Exit");
            foreach (Contact k in now) Raise(k, was.Contains(k.Key) ? "Stay" : "Enter");
        }

        static void Move(Rigidbody2D b, float dt)
        {
            if (b.moveTo.HasValue) { SetPosition(b, b.moveTo.Value); b.moveTo = null; }
            if (b.turnTo.HasValue) { b.transform.rotation = Quaternion.Euler(0, 0, b.turnTo.Value); b.turnTo = null; }
            if (b.Dynamic)
            {
                b.velocity += b.force / b.Mass * dt;
                b.velocity *= 1 / (1 + dt * b.drag);
            }
            b.force = Vector2.zero;
            if (b.velocity != Vector2.zero) SetPosition(b, b.Position + b.velocity * dt);
        }

        /// <summary>Pushes the dynamic body (or bodies, by their masses) out of the other collider and stops their speed towards it.</summary>
        static void Separate(Collider2D a, Collider2D b)
        {
            Vector2 n;
            float p = Shape.Penetration(a.Shape(), b.Shape(), out n);
            if (p <= 0) return;
            Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
            bool da = ra != null && ra.Dynamic, db = rb != null && rb.Dynamic;
            float share = da && db ? rb.Mass / (ra.Mass + rb.Mass) : da ? 1 : 0;
            if (da)
            {
                SetPosition(ra, ra.Position + n * (p * share));
                float v = Vector2.Dot(ra.velocity, n);
                if (v < 0) ra.velocity -= n * v;
            }
            if (db)
            {
                SetPosition(rb, rb.Position - n * (p * (1 - share)));
                float v = Vector2.Dot(rb.velocity, -n);
                if (v < 0) rb.velocity += n * v;
            }
        }

        static void Raise(Contact k, string when)
        {
            if (k.trigger)
            {
                Send(k.a, "OnTrigger" + when + "2D", k.b);
                Send(k.b, "OnTrigger" + when + "2D", k.a);
                return;
            }
            Send(k.a, "OnCollision" + when + "2D", new Collision2D { collider = k.b, otherCollider = k.a });
            Send(k.b, "OnCollision" + when + "2D", new Collision2D { collider = k.a, otherCollider = k.b });
        }

        /// <summary>The message to the scripts of the collider's object and, if elsewhere, of its body's object
        /// (disabled scripts too, as in Unity; destroyed or inactive objects get none).</summary>
        static void Send(Collider2D self, string message, object arg)
        {
            GameObject own = self.gameObject;
            Rigidbody2D body = self.destroyed ? null : self.attachedRigidbody;
            foreach (GameObject g in body != null && body.gameObject != own ? new[] { own, body.gameObject } : new[] { own })
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour && !c.destroyed && g.activeInHierarchy) Messages.Send(c, message, arg);
        }

        // ---- queries ----

        static IEnumerable<Collider2D> Candidates(int layerMask)
        {
            return Live<Collider2D>().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && (queriesHitTriggers || !c.isTrigger));
        }
        static Collider2D[] Overlapping(Shape s, int layerMask)
        {
            Vector2 n;
            return Candidates(layerMask).Where(c => Shape.Penetration(c.Shape(), s, out n) > Skin).ToArray();
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = DefaultRaycastLayers)
        {
            return Overlapping(Shape.Circle(point, radius), layerMask);
        }
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = DefaultRaycastLayers)
        {
            return OverlapCircleAll(point, radius, layerMask).FirstOrDefault();
        }
        /// <summary>The colliders overlapping the box; a turned box (angle in degrees) counts as the box around it.</summary>
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask = DefaultRaycastLayers)
        {
            float a = angle * Mathf.Deg2Rad, cos = Math.Abs((float)Math.Cos(a)), sin = Math.Abs((float)Math.Sin(a));
            Vector2 half = size / 2;
            return Overlapping(Shape.Box(point, new Vector2(cos * half.x + sin * half.y, sin * half.x + cos * half.y)), layerMask);
        }
        /// <summary>The first collider overlapping the rectangle with corners a and b.</summary>
        public static Collider2D OverlapArea(Vector2 a, Vector2 b, int layerMask = DefaultRaycastLayers)
        {
            return OverlapBoxAll((a + b) / 2, new Vector2(Math.Abs(a.x - b.x), Math.Abs(a.y - b.y)), 0, layerMask).FirstOrDefault();
        }
        public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers)
        {
            return Candidates(layerMask).FirstOrDefault(c => c.Shape().Contains(point));
        }

        /// <summary>Every collider the segment from start to end meets, nearest first (one that holds start: distance 0).</summary>
        public static RaycastHit2D[] LinecastAll(Vector2 start, Vector2 end, int layerMask = DefaultRaycastLayers)
        {
            Vector2 d = end - start;
            float length = d.magnitude;
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            foreach (Collider2D c in Candidates(layerMask))
            {
                float t;
                if (c.Shape().Ray(start, d, out t))
                    hits.Add(new RaycastHit2D { collider = c, point = start + d * t, fraction = t, distance = t * length });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask = DefaultRaycastLayers)
        {
            return LinecastAll(start, end, layerMask).FirstOrDefault();
        }
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            // an endless ray ends past everything: far enough for any level
            float length = float.IsInfinity(distance) ? 1e5f : distance;
            return LinecastAll(origin, origin + direction.normalized * length, layerMask);
        }
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return RaycastAll(origin, direction, distance, layerMask).FirstOrDefault();
        }
    }
}
