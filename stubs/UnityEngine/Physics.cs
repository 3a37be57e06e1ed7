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

            // A ray that starts inside a box does not see it (as Unity).
            float dist;
            hitInfo.collider = Nearest(origin, dir, 3, maxDistance, layerMask, false, out dist);
            if (hitInfo.collider == null)
                return false;
            hitInfo.distance = dist;
            hitInfo.point = origin + dir * dist;
            return true;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo,
            float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        }

        // The nearest active, enabled box on the mask that the ray meets within maxDistance, seen on the first `axes` axes.
        // A box the ray starts inside is met at 0 when insideHits, else not at all.
        internal static Collider Nearest(Vector3 origin, Vector3 dir, int axes, float maxDistance, int layerMask, bool insideHits, out float nearest)
        {
            Collider found = null;
            nearest = maxDistance;
            Collider[] list = Object.FindObjectsOfType<Collider>();
            for (int i = 0; i < list.Length; i++)
            {
                Collider coll = list[i];
                Vector3 min, max;
                float dist;
                if (!coll.enabled || ((1 << coll.gameObject.layer) & layerMask) == 0 || !coll.GetWorldBox(out min, out max)
                    || !RayBox(origin, dir, min, max, axes, out dist))
                    continue;
                if (dist < 0f)
                {
                    if (!insideHits)
                        continue;
                    dist = 0f;
                }
                if (dist > nearest || ((object)found != null && dist == nearest))
                    continue;
                nearest = dist;
                found = coll;
            }
            return found;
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
                // Parallel to this axis: it must run inside the box; along a face it does not hit (as Unity).
                if (Mathf.Abs(d) < 1E-8f)
                {
                    if (o <= lo || o >= hi)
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
