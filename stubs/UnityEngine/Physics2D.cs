// Stand-in for Unity's 2D physics: box and circle colliders that follow their transform,
// trigger and collision messages from overlaps after each fixed step, and the mouse pick.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }

        internal Vector2 Centre => transform.TransformPoint(offset);

        internal float Angle => (float)(2 * Math.Atan2(transform.rotation.z, transform.rotation.w));

        internal virtual bool Contains(Vector2 point) => false;
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);

        internal Vector2 HalfSize
        {
            get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); }
        }

        internal override bool Contains(Vector2 point)
        {
            Vector2 p = Physics2D.Local(Centre, Angle, point), h = HalfSize;
            return Math.Abs(p.x) <= h.x && Math.Abs(p.y) <= h.y;
        }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal float WorldRadius
        {
            get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); }
        }

        internal override bool Contains(Vector2 point) => Vector2.Distance(point, Centre) <= WorldRadius;
    }

    /// <summary>
    /// This carries only the other collider, while Unity's Collision2D also reports contact points,
    /// relative velocity and the colliders involved.
    /// </summary>
    public sealed class Collision2D
    {
        internal Collider2D other;

        public GameObject gameObject => other.gameObject;
    }

    static class Physics2D
    {
        // a collider's place in the world for one step
        struct Shape
        {
            public Collider2D collider;
            public Vector2 centre, half;
            public float angle, radius, minX, maxX, minY, maxY;
            public bool circle;
        }

        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reset() { touching = new HashSet<(Collider2D, Collider2D)>(); }

        static List<Collider2D> ActiveColliders()
        {
            List<Collider2D> list = new List<Collider2D>();
            foreach (GameObject g in PlayerLoop.objects.ToArray())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is Collider2D collider && !c.destroyed && collider.enabled)
                            list.Add(collider);
            return list;
        }

        static Shape ShapeOf(Collider2D c)
        {
            Shape s = new Shape { collider = c, centre = c.Centre, angle = c.Angle };
            if (c is CircleCollider2D circle)
            {
                s.circle = true;
                s.radius = circle.WorldRadius;
                s.half = new Vector2(s.radius, s.radius);
            }
            else
            {
                s.half = ((BoxCollider2D)c).HalfSize;
                s.radius = (float)Math.Sqrt(s.half.x * s.half.x + s.half.y * s.half.y);
            }
            s.minX = s.centre.x - s.radius; s.maxX = s.centre.x + s.radius;
            s.minY = s.centre.y - s.radius; s.maxY = s.centre.y + s.radius;
            return s;
        }

        /// <summary>
        /// Unlike Unity, no Rigidbody2D is needed for any pair to interact, and overlapping solid
        /// colliders are never pushed apart. Solid contacts also get only OnCollisionEnter2D, with
        /// no OnCollisionStay2D or OnCollisionExit2D.
        /// </summary>
        internal static void Step()
        {
            List<Collider2D> colliders = ActiveColliders();
            Shape[] shapes = colliders.ConvertAll(ShapeOf).ToArray();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            List<(Collider2D, Collider2D, string)> messages = new List<(Collider2D, Collider2D, string)>();
            for (int i = 0; i < shapes.Length; i++)
                for (int j = i + 1; j < shapes.Length; j++)
                {
                    Collider2D a = shapes[i].collider, b = shapes[j].collider;
                    if (a.go == b.go || !Overlap(shapes[i], shapes[j]))
                        continue;
                    now.Add((a, b));
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (touching.Contains((a, b)))
                    {
                        if (trigger)
                            messages.Add((a, b, "OnTriggerStay2D"));
                    }
                    else
                        messages.Add((a, b, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D"));
                }
            foreach ((Collider2D a, Collider2D b) in touching)
                if (!now.Contains((a, b)) && !a.destroyed && !b.destroyed && (a.isTrigger || b.isTrigger))
                    messages.Add((a, b, "OnTriggerExit2D"));
            touching = now;

            foreach ((Collider2D a, Collider2D b, string message) in messages)
            {
                Deliver(a, b, message);
                Deliver(b, a, message);
            }
        }

        static void Deliver(Collider2D to, Collider2D other, string message)
        {
            if (to.destroyed || to.go.destroyed)
                return;
            PlayerLoop.SendToObject(to.go, message, message == "OnCollisionEnter2D" ? new Collision2D { other = other } : (object)other);
        }

        // the collider at that point nearest the camera (smallest z)
        internal static Collider2D Pick(Vector2 point)
        {
            Collider2D best = null;
            foreach (Collider2D c in ActiveColliders())
                if (c.Contains(point) && (best == null || c.transform.position.z <= best.transform.position.z))
                    best = c;
            return best;
        }

        static bool Overlap(Shape a, Shape b)
        {
            if (a.maxX <= b.minX || b.maxX <= a.minX || a.maxY <= b.minY || b.maxY <= a.minY)
                return false;
            if (a.circle && b.circle)
                return Vector2.Distance(a.centre, b.centre) < a.radius + b.radius;
            if (!a.circle && !b.circle)
                return !Separated(a, b, a.angle) && !Separated(a, b, b.angle);
            Shape box = a.circle ? b : a, circle = a.circle ? a : b;
            Vector2 p = Local(box.centre, box.angle, circle.centre);
            float dx = Math.Max(Math.Abs(p.x) - box.half.x, 0), dy = Math.Max(Math.Abs(p.y) - box.half.y, 0);
            return dx * dx + dy * dy < circle.radius * circle.radius;
        }

        // a point in a box's own axes, from its centre
        internal static Vector2 Local(Vector2 centre, float angle, Vector2 point)
        {
            Vector2 d = point - centre;
            float c = (float)Math.Cos(-angle), s = (float)Math.Sin(-angle);
            return new Vector2(d.x * c - d.y * s, d.x * s + d.y * c);
        }

        // separating axis test on the two axes of a box turned by angle
        static bool Separated(Shape a, Shape b, float angle)
        {
            float cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
            return Separated(a, b, cos, sin) || Separated(a, b, -sin, cos);
        }

        static bool Separated(Shape a, Shape b, float x, float y)
        {
            return Math.Abs((b.centre.x - a.centre.x) * x + (b.centre.y - a.centre.y) * y) >= Extent(a, x, y) + Extent(b, x, y);
        }

        // half the width of a box measured along an axis
        static float Extent(Shape box, float x, float y)
        {
            float cos = (float)Math.Cos(box.angle), sin = (float)Math.Sin(box.angle);
            return box.half.x * Math.Abs(cos * x + sin * y) + box.half.y * Math.Abs(-sin * x + cos * y);
        }
    }
}
