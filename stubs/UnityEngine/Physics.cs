// Stand-in for Unity's physics queries and camera (not Unity's code): sphere and box colliders
// without scale, sphere overlaps, raycasts, and a 60-degree perspective camera.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public Vector3 center;

        internal Vector3 Center { get { return transform.position + center; } }

        /// <summary>The nearest point of the collider to p.</summary>
        internal virtual Vector3 Closest(Vector3 p) { return p; }

        /// <summary>Distance along the ray to the collider, or -1 when it misses.</summary>
        internal virtual float Hit(Ray ray) { return -1f; }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override Vector3 Closest(Vector3 p)
        {
            var d = p - Center;
            return d.sqrMagnitude <= radius * radius ? p : Center + d.normalized * radius;
        }

        internal override float Hit(Ray ray)
        {
            var oc = ray.origin - Center;
            float b = Vector3.Dot(oc, ray.direction), c = oc.sqrMagnitude - radius * radius, disc = b * b - c;
            return disc < 0f ? -1f : -b - (float)Math.Sqrt(disc);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);

        internal override Vector3 Closest(Vector3 p)
        {
            Vector3 min = Center - size * 0.5f, max = Center + size * 0.5f;
            return new Vector3(Math.Clamp(p.x, min.x, max.x), Math.Clamp(p.y, min.y, max.y), Math.Clamp(p.z, min.z, max.z));
        }

        internal override float Hit(Ray ray)
        {
            Vector3 min = Center - size * 0.5f, max = Center + size * 0.5f;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return -1f;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            // A ray starting inside the box gives a hit at distance 0 in this stub, whereas
            // Unity's raycasts do not detect colliders that contain the ray's origin.
            return near <= far && far >= 0f ? Math.Max(near, 0f) : -1f;
        }
    }

    public static class Physics
    {
        static Collider[] Colliders(int layerMask)
        {
            return Engine.objects.Where(o => o.activeInHierarchy && (layerMask & (1 << o.layer)) != 0)
                .SelectMany(o => o.components.OfType<Collider>()).ToArray();
        }

        public static int OverlapSphereNonAlloc(Vector3 position, float radius, Collider[] results, int layerMask)
        {
            int count = 0;
            foreach (var c in Colliders(layerMask))
                if (count < results.Length && (c.Closest(position) - position).sqrMagnitude <= radius * radius) results[count++] = c;
            return count;
        }

        /// <summary>
        /// Only hitInfo.point is filled here; Unity also sets the hit's collider, normal and
        /// distance, which stay at their defaults in this stub.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float best = float.PositiveInfinity;
            foreach (var c in Colliders(layerMask))
            {
                float t = c.Hit(ray);
                if (t >= 0f && t <= maxDistance && t < best) best = t;
            }
            if (float.IsPositiveInfinity(best)) return false;
            hitInfo.point = ray.origin + ray.direction * best;
            return true;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// orthographicSize is stored but never read: this camera always projects in perspective,
        /// while Unity's camera uses it when set to orthographic.
        /// </summary>
        public float orthographicSize;
        static readonly float tanHalfFov = (float)Math.Tan(Math.PI / 6.0);

        public static Camera main
        {
            // Any Camera component counts here, enabled or not, whereas Unity's Camera.main takes
            // only an enabled camera tagged MainCamera.
            get { return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        float Aspect { get { return (float)Screen.width / Screen.height; } }

        public Ray ScreenPointToRay(Vector3 p)
        {
            var local = new Vector3((2f * p.x / Screen.width - 1f) * tanHalfFov * Aspect, (2f * p.y / Screen.height - 1f) * tanHalfFov, 1f);
            return new Ray(transform.position, transform.rotation * local);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var local = transform.rotation.Inverse() * (p - transform.position);
            return new Vector3((local.x / (local.z * tanHalfFov * Aspect) + 1f) * 0.5f * Screen.width,
                (local.y / (local.z * tanHalfFov) + 1f) * 0.5f * Screen.height, local.z);
        }
    }
}
