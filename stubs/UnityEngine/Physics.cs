// Stand-in for Unity's Physics (the engine cannot be had here): rays against the world boxes of active, enabled BoxColliders.
namespace UnityEngine
{
    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo,
            float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            if (dir == Vector3.zero)
                return false;

            float nearest = maxDistance;
            Collider[] list = Object.FindObjectsOfType<Collider>();
            for (int i = 0; i < list.Length; i++)
            {
                Collider coll = list[i];
                Vector3 min, max;
                if (!IsHittable(coll, layerMask) || !coll.GetWorldBox(out min, out max))
                    continue;

                // A ray that starts inside a box does not see it (as Unity).
                float dist;
                if (!RayBox(origin, dir, min, max, 3, out dist) || dist < 0f || dist > nearest)
                    continue;
                if (hitInfo.collider != null && dist == nearest)
                    continue;

                nearest = dist;
                hitInfo.collider = coll;
                hitInfo.distance = dist;
                hitInfo.point = origin + dir * dist;
            }
            return hitInfo.collider != null;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo,
            float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        }

        internal static bool IsHittable(Collider coll, int layerMask)
        {
            if (coll == null || !coll.enabled || !coll.gameObject.activeInHierarchy)
                return false;
            return ((1 << coll.gameObject.layer) & layerMask) != 0;
        }

        // Slab test on the first `axes` axes (3: x/y/z, 2: x/y). dist is where the ray enters (negative: starts inside).
        internal static bool RayBox(Vector3 origin, Vector3 dir, Vector3 min, Vector3 max, int axes, out float dist)
        {
            float tNear = float.NegativeInfinity;
            float tFar = float.PositiveInfinity;
            dist = 0f;
            for (int a = 0; a < axes; a++)
            {
                float o = Axis(origin, a), d = Axis(dir, a), lo = Axis(min, a), hi = Axis(max, a);
                if (Mathf.Abs(d) < 1E-8f)
                {
                    if (o < lo || o > hi)
                        return false;
                    continue;
                }
                float t1 = (lo - o) / d;
                float t2 = (hi - o) / d;
                if (t1 > t2)
                {
                    float t = t1;
                    t1 = t2;
                    t2 = t;
                }
                if (t1 > tNear)
                    tNear = t1;
                if (t2 < tFar)
                    tFar = t2;
                if (tNear > tFar || tFar < 0f)
                    return false;
            }
            dist = tNear;
            return true;
        }

        static float Axis(Vector3 v, int a)
        {
            if (a == 0)
                return v.x;
            if (a == 1)
                return v.y;
            return v.z;
        }
    }
}
