// Stand-in for the Unity engine's physics (UnityEngine), which can't run here: bodies fall under
// gravity unless kinematic, colliders are boxes aligned with the axes, rays hit the nearest box.
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        private bool kinematic;
        internal Vector3 velocity;

        public float drag { get; set; }
        public float mass { get; set; } = 1f;

        public bool isKinematic
        {
            get { return kinematic; }
            set
            {
                kinematic = value;
                if (value)
                    velocity = Vector3.zero;
            }
        }
    }

    public class Collider : Component
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal Vector3 min
        {
            get { return transform.position + center - size * 0.5f; }
        }

        internal Vector3 max
        {
            get { return transform.position + center + size * 0.5f; }
        }
    }

    public struct Ray
    {
        public Vector3 origin { get; }
        public Vector3 direction { get; }

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction * (1f / direction.magnitude);
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        // The nearest box the ray enters within maxDistance; as in the engine, a box that holds
        // the ray's origin is not hit.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (GameObject go in EngineLoop.objects)
            {
                Collider box = go.GetComponent<Collider>();
                if (box == null)
                    continue;
                float distance = Entry(ray, box.min, box.max);
                if (distance >= 0 && distance <= nearest)
                {
                    nearest = distance;
                    hitInfo.collider = box;
                    hitInfo.distance = distance;
                }
            }
            return hitInfo.collider != null;
        }

        // Distance at which the ray enters the box, or -1 if it misses it or starts inside.
        private static float Entry(Ray ray, Vector3 min, Vector3 max)
        {
            float enter = float.NegativeInfinity;
            float exit = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z };
            float[] hi = { max.x, max.y, max.z };
            for (int axis = 0; axis < 3; axis++)
            {
                if (d[axis] == 0)
                {
                    if (o[axis] < lo[axis] || o[axis] > hi[axis])
                        return -1;
                    continue;
                }
                float t1 = (lo[axis] - o[axis]) / d[axis];
                float t2 = (hi[axis] - o[axis]) / d[axis];
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            if (enter > exit || enter < 0)
                return -1;
            return enter;
        }
    }
}
