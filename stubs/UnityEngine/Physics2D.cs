// Stand-in for Unity's 2D physics: axis-aligned colliders scaled with their transform, rigidbodies that fall,
// move by their velocity and stop against solid colliders, overlap and ray queries, and trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        internal Vector2 force;
        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1;
        public float mass { get; set; } = 1;
        public RigidbodyType2D bodyType { get; set; }
        public void AddForce(Vector2 force) => AddForce(force, ForceMode2D.Force);
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            if (mode == ForceMode2D.Impulse) velocity += force / mass;
            else this.force += force;
        }
    }

    internal struct Shape2D
    {
        public Vector2 center, half;
        public float radius;
        public bool circle;
        public static Shape2D Box(Vector2 center, Vector2 half) => new Shape2D { center = center, half = half };
        public static Shape2D Circle(Vector2 center, float radius) =>
            new Shape2D { center = center, radius = radius, circle = true, half = new Vector2(radius, radius) };

        public bool Overlaps(Shape2D o)
        {
            if (circle && o.circle) return (center - o.center).magnitude < radius + o.radius;
            if (circle || o.circle)
            {
                Shape2D c = circle ? this : o, b = circle ? o : this;
                Vector2 nearest = new Vector2(Mathf.Clamp(c.center.x, b.center.x - b.half.x, b.center.x + b.half.x),
                    Mathf.Clamp(c.center.y, b.center.y - b.half.y, b.center.y + b.half.y));
                return (nearest - c.center).magnitude < c.radius;
            }
            return Math.Abs(center.x - o.center.x) < half.x + o.half.x && Math.Abs(center.y - o.center.y) < half.y + o.half.y;
        }

        /// <summary>Distance along the ray to the first hit, or -1.</summary>
        public float Cast(Vector2 origin, Vector2 direction)
        {
            if (circle)
            {
                Vector2 m = origin - center;
                float b = m.x * direction.x + m.y * direction.y, c = m.x * m.x + m.y * m.y - radius * radius;
                if (c <= 0) return 0;
                float disc = b * b - c;
                if (disc < 0 || b > 0) return -1;
                return -b - Mathf.Sqrt(disc);
            }
            float tmin = 0, tmax = float.MaxValue;
            for (int axis = 0; axis < 2; axis++)
            {
                float o = axis == 0 ? origin.x : origin.y, d = axis == 0 ? direction.x : direction.y;
                float lo = (axis == 0 ? center.x : center.y) - (axis == 0 ? half.x : half.y);
                float hi = (axis == 0 ? center.x : center.y) + (axis == 0 ? half.x : half.y);
                if (Math.Abs(d) < 1e-8f)
                {
                    if (o < lo || o > hi) return -1;
                    continue;
                }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            return tmax >= tmin ? tmin : -1;
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D rb) return rb;
                return null;
            }
        }
        internal Vector2 Center => transform.TransformPoint(offset);
        internal Vector2 Scale => new Vector2(Math.Abs(transform.lossyScale.x), Math.Abs(transform.lossyScale.y));
        internal abstract Shape2D Shape { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        /// <summary>
        /// The box stays axis aligned even when the transform is rotated, while Unity's
        /// BoxCollider2D turns with its transform.
        /// </summary>
        internal override Shape2D Shape => Shape2D.Box(Center, Vector2.Scale(size, Scale) / 2);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        internal override Shape2D Shape => Shape2D.Circle(Center, radius * Math.Max(Scale.x, Scale.y));
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform => collider ? collider.transform : null;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider;
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~4;
        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>Host side too: sets what Unity's layer collision matrix would hold.</summary>
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            (int, int) key = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
            if (ignore) ignored.Add(key); else ignored.Remove(key);
        }
        public static bool GetIgnoreLayerCollision(int layer1, int layer2) =>
            ignored.Contains((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));

        internal static void Reset()
        {
            ignored.Clear();
            contacts.Clear();
        }

        static IEnumerable<Collider2D> Colliders(int mask) =>
            World.Live<Collider2D>().Where(c => c.enabled && (mask & (1 << c.gameObject.layer)) != 0);

        static Collider2D[] Overlapping(Shape2D shape, int mask) => Colliders(mask).Where(c => shape.Overlaps(c.Shape)).ToArray();

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = DefaultRaycastLayers) =>
            OverlapCircleAll(point, radius, layerMask).FirstOrDefault();
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = DefaultRaycastLayers) =>
            Overlapping(Shape2D.Circle(point, radius), layerMask);
        public static Collider2D OverlapArea(Vector2 pointA, Vector2 pointB, int layerMask = DefaultRaycastLayers) =>
            OverlapAreaAll(pointA, pointB, layerMask).FirstOrDefault();
        public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB, int layerMask = DefaultRaycastLayers) =>
            Overlapping(Shape2D.Box((pointA + pointB) / 2, new Vector2(Math.Abs(pointA.x - pointB.x), Math.Abs(pointA.y - pointB.y)) / 2), layerMask);
        /// <summary>The box stays axis aligned: the angle is not applied.</summary>
        public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask = DefaultRaycastLayers) =>
            OverlapBoxAll(point, size, angle, layerMask).FirstOrDefault();
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask = DefaultRaycastLayers) =>
            Overlapping(Shape2D.Box(point, size / 2), layerMask);

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            Vector2 d = direction.normalized;
            RaycastHit2D best = default;
            foreach (Collider2D c in Colliders(layerMask))
            {
                float t = c.Shape.Cast(origin, d);
                if (t < 0 || t > distance || (best.collider && t >= best.distance)) continue;
                best = new RaycastHit2D { collider = c, distance = t, point = origin + d * t };
            }
            return best;
        }

        static bool Solid(Collider2D a, Collider2D b) => a.gameObject != b.gameObject && !a.isTrigger && !b.isTrigger
            && !GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer);

        internal static void Step(float dt)
        {
            List<Collider2D> colliders = World.Live<Collider2D>().Where(c => c.enabled).ToList();
            foreach (Rigidbody2D rb in World.Live<Rigidbody2D>().Where(b => b.bodyType != RigidbodyType2D.Static))
            {
                if (rb.bodyType == RigidbodyType2D.Dynamic)
                {
                    // Gravity is fixed at 9.81 downward times gravityScale; Unity takes it from
                    // Physics2D.gravity, which can be changed.
                    rb.velocity += (Vector2.up * (-9.81f * rb.gravityScale) + rb.force / rb.mass) * dt;
                    rb.force = Vector2.zero;
                }
                rb.transform.position += (Vector3)(rb.velocity * dt);
                if (rb.bodyType != RigidbodyType2D.Dynamic) continue;
                foreach (Collider2D own in rb.GetComponents<Collider2D>().Where(c => c.enabled))
                    foreach (Collider2D other in colliders.Where(o => Solid(own, o) && !o.transform.IsChildOf(rb.transform)))
                        PushOut(rb, own, other);
            }

            HashSet<(Collider2D, Collider2D)> current = new HashSet<(Collider2D, Collider2D)>();
            foreach (Collider2D a in colliders)
                foreach (Collider2D b in colliders)
                    if (a.instanceId < b.instanceId && a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger)
                        && (a.attachedRigidbody || b.attachedRigidbody)
                        && !GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer) && a.Shape.Overlaps(b.Shape))
                        current.Add((a, b));
            foreach ((Collider2D a, Collider2D b) in current.Where(p => !contacts.Contains(p)).ToList()) Send(a, b, "OnTriggerEnter2D");
            foreach ((Collider2D a, Collider2D b) in current) Send(a, b, "OnTriggerStay2D");
            foreach ((Collider2D a, Collider2D b) in contacts.Where(p => !current.Contains(p)).ToList()) Send(a, b, "OnTriggerExit2D");
            contacts = current;
        }

        static void PushOut(Rigidbody2D rb, Collider2D own, Collider2D other)
        {
            Shape2D a = own.Shape, b = other.Shape;
            if (!a.Overlaps(b)) return;
            // Penetration uses the shapes' half extents, so a circle is pushed out as its bounding
            // square; Unity resolves a circle against its round outline.
            float px = a.half.x + b.half.x - Math.Abs(a.center.x - b.center.x);
            float py = a.half.y + b.half.y - Math.Abs(a.center.y - b.center.y);
            Vector2 v = rb.velocity;
            if (px < py)
            {
                float sign = a.center.x < b.center.x ? -1 : 1;
                rb.transform.position += new Vector3(sign * px, 0, 0);
                if (v.x * sign < 0) v.x = 0;
            }
            else
            {
                float sign = a.center.y < b.center.y ? -1 : 1;
                rb.transform.position += new Vector3(0, sign * py, 0);
                if (v.y * sign < 0) v.y = 0;
            }
            rb.velocity = v;
        }

        static void Send(Collider2D a, Collider2D b, string message)
        {
            Deliver(a, b, message);
            Deliver(b, a, message);
        }

        /// <summary>To the collider's object and, as in Unity, to the object of its rigidbody when that is a parent.</summary>
        static void Deliver(Collider2D to, Collider2D other, string message)
        {
            if (!to || to.gameObject.dying || !to.gameObject.activeInHierarchy) return;
            Rigidbody2D body = to.attachedRigidbody;
            foreach (GameObject go in body && body.gameObject != to.gameObject ? new[] { to.gameObject, body.gameObject } : new[] { to.gameObject })
                foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>().Where(m => m.enabled && m.awoken && !m.dying))
                    World.Call(mb, message, other);
        }
    }
}
