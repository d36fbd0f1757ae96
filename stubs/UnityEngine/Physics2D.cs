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

        // the point in the box's own axes, from its centre
        internal Vector2 Local(Vector2 point)
        {
            Vector2 d = point - Centre;
            float c = (float)Math.Cos(-Angle), s = (float)Math.Sin(-Angle);
            return new Vector2(d.x * c - d.y * s, d.x * s + d.y * c);
        }

        internal override bool Contains(Vector2 point)
        {
            Vector2 p = Local(point), h = HalfSize;
            return Math.Abs(p.x) <= h.x && Math.Abs(p.y) <= h.y;
        }

        internal Vector2[] Corners()
        {
            Vector2 h = HalfSize, c = Centre;
            float cos = (float)Math.Cos(Angle), sin = (float)Math.Sin(Angle);
            Vector2[] corners = new Vector2[4];
            float[] sx = { -1, 1, 1, -1 }, sy = { -1, -1, 1, 1 };
            for (int i = 0; i < 4; i++)
            {
                float x = sx[i] * h.x, y = sy[i] * h.y;
                corners[i] = new Vector2(c.x + x * cos - y * sin, c.y + x * sin + y * cos);
            }
            return corners;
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

    public sealed class Collision2D
    {
        internal Collider2D other;

        public GameObject gameObject => other.gameObject;
        public Collider2D collider => other;
    }

    static class Physics2D
    {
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

        internal static void Step()
        {
            List<Collider2D> colliders = ActiveColliders();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            List<(Collider2D, Collider2D, string)> messages = new List<(Collider2D, Collider2D, string)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.go == b.go || !Overlap(a, b))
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
            object argument = message == "OnCollisionEnter2D" ? new Collision2D { other = other } : (object)other;
            foreach (Component c in to.go.components.ToArray())
                if (c is MonoBehaviour behaviour && !behaviour.destroyed && to.go.activeInHierarchy)
                    PlayerLoop.Send(behaviour, message, argument);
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

        static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
                return Vector2.Distance(ca.Centre, cb.Centre) < ca.WorldRadius + cb.WorldRadius;
            if (a is BoxCollider2D ba && b is BoxCollider2D bb)
                return !Separated(ba.Corners(), bb.Corners(), ba.Angle) && !Separated(ba.Corners(), bb.Corners(), bb.Angle);
            BoxCollider2D box = a as BoxCollider2D ?? (BoxCollider2D)b;
            CircleCollider2D circle = a as CircleCollider2D ?? (CircleCollider2D)b;
            Vector2 p = box.Local(circle.Centre), h = box.HalfSize;
            float dx = Math.Max(Math.Abs(p.x) - h.x, 0), dy = Math.Max(Math.Abs(p.y) - h.y, 0);
            return dx * dx + dy * dy < circle.WorldRadius * circle.WorldRadius;
        }

        // separating axis test on the two axes of a box turned by angle
        static bool Separated(Vector2[] first, Vector2[] second, float angle)
        {
            Vector2[] axes = { new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)), new Vector2(-(float)Math.Sin(angle), (float)Math.Cos(angle)) };
            foreach (Vector2 axis in axes)
            {
                float minA = float.MaxValue, maxA = float.MinValue, minB = float.MaxValue, maxB = float.MinValue;
                foreach (Vector2 p in first) { float d = p.x * axis.x + p.y * axis.y; minA = Math.Min(minA, d); maxA = Math.Max(maxA, d); }
                foreach (Vector2 p in second) { float d = p.x * axis.x + p.y * axis.y; minB = Math.Min(minB, d); maxB = Math.Max(maxB, d); }
                if (maxA <= minB || maxB <= minA)
                    return true;
            }
            return false;
        }
    }
}
