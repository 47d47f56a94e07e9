// Stand-in for Unity's 3D physics (axis-aligned boxes and spheres, rays, overlaps, Simulate), the orthographic
// camera and the overlay canvas's point conversion, as the jaltalia toolkit uses them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled { get; set; } = true;
        internal abstract Vector3 Center { get; }
        internal abstract Vector3 Half { get; }
        internal virtual float Radius => -1;
        internal Vector3 AbsScale => new Vector3(Math.Abs(transform.lossyScale.x), Math.Abs(transform.lossyScale.y), Math.Abs(transform.lossyScale.z));

        /// <summary>Overlap with a query sphere (radius 0 or more) or box (radius -1).</summary>
        internal bool Touches(Vector3 center, Vector3 half, float radius)
        {
            if (Radius >= 0 && radius >= 0) return Vector3.Distance(center, Center) < radius + Radius;
            if (Radius < 0 && radius < 0)
            {
                Vector3 d = Center - center;
                return Math.Abs(d.x) < half.x + Half.x && Math.Abs(d.y) < half.y + Half.y && Math.Abs(d.z) < half.z + Half.z;
            }
            bool querySphere = radius >= 0;
            Vector3 c = querySphere ? center : Center, bc = querySphere ? Center : center, bh = querySphere ? Half : half;
            Vector3 nearest = new Vector3(Mathf.Clamp(c.x, bc.x - bh.x, bc.x + bh.x), Mathf.Clamp(c.y, bc.y - bh.y, bc.y + bh.y),
                Mathf.Clamp(c.z, bc.z - bh.z, bc.z + bh.z));
            return Vector3.Distance(nearest, c) < (querySphere ? radius : Radius);
        }

        internal float Cast(Vector3 origin, Vector3 direction)
        {
            if (Radius >= 0)
            {
                Vector3 m = origin - Center;
                float b = Vector3.Dot(m, direction), c = m.sqrMagnitude - Radius * Radius;
                // An origin inside the sphere counts here as a hit at distance 0, as does one
                // inside a box, where tmin stays 0. Unity's Raycast does not report colliders the
                // ray starts inside.
                if (c <= 0) return 0;
                float disc = b * b - c;
                return disc < 0 || b > 0 ? -1 : -b - Mathf.Sqrt(disc);
            }
            float tmin = 0, tmax = float.MaxValue;
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            float[] lo = { Center.x - Half.x, Center.y - Half.y, Center.z - Half.z }, hi = { Center.x + Half.x, Center.y + Half.y, Center.z + Half.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return -1;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            return tmax >= tmin ? tmin : -1;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 Center => transform.TransformPoint(center);
        internal override Vector3 Half => Vector3.Scale(size, AbsScale) / 2;
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal override Vector3 Center => transform.TransformPoint(center);
        internal override Vector3 Half => new Vector3(Radius, Radius, Radius);
        internal override float Radius => radius * Math.Max(AbsScale.x, Math.Max(AbsScale.y, AbsScale.z));
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform => collider ? collider.transform : null;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~4;

        static IEnumerable<Collider> Colliders(int mask) =>
            World.Live<Collider>().Where(c => c.enabled && (mask & (1 << c.gameObject.layer)) != 0);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = DefaultRaycastLayers)
        {
            Vector3 d = direction.normalized;
            hitInfo = default;
            foreach (Collider c in Colliders(layerMask))
            {
                float t = c.Cast(origin, d);
                if (t < 0 || t > maxDistance || (hitInfo.collider && t >= hitInfo.distance)) continue;
                hitInfo = new RaycastHit { collider = c, distance = t, point = origin + d * t };
            }
            return hitInfo.collider;
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask = DefaultRaycastLayers) =>
            Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = DefaultRaycastLayers) =>
            Colliders(layerMask).Where(c => c.Touches(position, new Vector3(radius, radius, radius), radius)).ToArray();
        /// <summary>The box stays axis aligned: the orientation is not applied.</summary>
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask = DefaultRaycastLayers) =>
            Colliders(layerMask).Where(c => c.Touches(center, halfExtents, -1)).ToArray();

        /// <summary>Moves each rigidbody by its velocity, with gravity where it uses it.</summary>
        public static void Simulate(float step)
        {
            foreach (Rigidbody rb in World.Live<Rigidbody>())
            {
                if (rb.useGravity && !rb.isKinematic) rb.velocity += new Vector3(0, -9.81f * step, 0);
                // No contacts are resolved here, and kinematic bodies still move by their
                // velocity. Unity's Simulate collides bodies and does not move kinematic ones by
                // velocity.
                rb.transform.position += rb.velocity * step;
            }
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// A new camera is orthographic here, where Unity's default is perspective. The point
        /// conversions below use orthographicSize whatever this flag holds.
        /// </summary>
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5;
        public static Camera main => World.Live<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));

        float PixelsPerUnit => Screen.height / (2 * orthographicSize);
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(Screen.width / 2f + local.x * PixelsPerUnit, Screen.height / 2f + local.y * PixelsPerUnit, local.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + transform.rotation *
            new Vector3((position.x - Screen.width / 2f) / PixelsPerUnit, (position.y - Screen.height / 2f) / PixelsPerUnit, position.z);
        public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.forward);
    }

    public class Canvas : Behaviour { }

    public static class RectTransformUtility
    {
        /// <summary>An overlay canvas: the point relative to the rect's position.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect ? screenPoint - (Vector2)rect.position : Vector2.zero;
            return rect;
        }
    }
}
