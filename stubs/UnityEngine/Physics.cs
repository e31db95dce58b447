// Stand-in for the engine's physics: colliders as axis-aligned boxes for Physics.Raycast, a
// Rigidbody that keeps its state, and the Collision data the host sends with OnCollision events.
// There is no simulation.
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        /// <summary>
        /// Colliders without an override, such as sphere, capsule and mesh, become an axis-aligned
        /// box at the object's position sized by its absolute lossy scale, ignoring rotation,
        /// unlike Unity's real shapes.
        /// </summary>
        internal virtual (Vector3 center, Vector3 size) Box =>
            (transform.position, Abs(transform.lossyScale));
        internal static Vector3 Abs(Vector3 v) => new Vector3(System.Math.Abs(v.x), System.Math.Abs(v.y), System.Math.Abs(v.z));
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override (Vector3 center, Vector3 size) Box =>
            (transform.position + Vector3.Scale(center, transform.lossyScale), Abs(Vector3.Scale(size, transform.lossyScale)));
    }

    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class MeshCollider : Collider { }

    public class WheelCollider : Collider
    {
        public float rpm { get; internal set; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
        public float mass { get; set; } = 1;

        /// <summary>
        /// Position is ignored, no torque results and velocity changes at once by force / mass *
        /// deltaTime, whereas Unity applies force and torque at the point in the next physics step.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position) => velocity += force / mass * Time.deltaTime;
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public Collider thisCollider { get; internal set; }
        public Collider otherCollider { get; internal set; }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public ContactPoint[] contacts { get; internal set; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public float distance { get; internal set; }
        /// <summary>
        /// This is always the collider's transform here, whereas Unity gives the attached
        /// Rigidbody's transform when there is one.
        /// </summary>
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, Mathf.Infinity);
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) =>
            Raycast(ray.origin, ray.direction, out hit, maxDistance);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) =>
            Raycast(origin, direction, out hit, Mathf.Infinity);

        /// <summary>
        /// The nearest enabled collider of an active object that the ray meets, as a box. As in the
        /// engine, a collider whose box holds the ray's origin is not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            direction = direction.normalized;
            float best = maxDistance;
            bool found = false;
            foreach (Collider c in Host.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()))
            {
                if (!c.enabled) continue;
                var (center, size) = c.Box;
                if (Inside(origin - center, size / 2)) continue;
                if (!Slab(origin, direction, center - size / 2, center + size / 2, out float t, out Vector3 normal) || t > best) continue;
                best = t;
                found = true;
                hit = new RaycastHit { collider = c, distance = t, point = origin + direction * t, normal = normal };
            }
            return found;
        }

        static bool Inside(Vector3 d, Vector3 half) =>
            System.Math.Abs(d.x) <= half.x && System.Math.Abs(d.y) <= half.y && System.Math.Abs(d.z) <= half.z;

        static bool Slab(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float tNear, out Vector3 normal)
        {
            tNear = 0;
            normal = Vector3.zero;
            float tFar = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (System.Math.Abs(ds[i]) < 1e-9f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) return false;
                    continue;
                }
                float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
                float sign = -1;
                if (t1 > t2) { (t1, t2) = (t2, t1); sign = 1; }
                if (t1 > tNear)
                {
                    tNear = t1;
                    normal = new Vector3(i == 0 ? sign : 0, i == 1 ? sign : 0, i == 2 ? sign : 0);
                }
                tFar = System.Math.Min(tFar, t2);
                if (tNear > tFar) return false;
            }
            return true;
        }
    }
}
