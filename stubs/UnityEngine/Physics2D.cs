// Stand-in for Unity's Physics2D (the engine cannot be had here): rays against the BoxColliders' boxes seen in x/y.
namespace UnityEngine
{
    public static class Physics2D
    {
        public const int DefaultRaycastLayers = Physics.DefaultRaycastLayers;

        // A ray that starts inside a box hits it at its origin (as Unity's 2D physics by default).
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction,
            float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit2D hit = new RaycastHit2D();
            Vector2 dir = direction.normalized;
            if (dir == Vector2.zero)
                return hit;

            float nearest = distance;
            Collider[] list = Object.FindObjectsOfType<Collider>();
            for (int i = 0; i < list.Length; i++)
            {
                Collider coll = list[i];
                Vector3 min, max;
                if (!Physics.IsHittable(coll, layerMask) || !coll.GetWorldBox(out min, out max))
                    continue;

                float dist;
                if (!Physics.RayBox(origin, dir, min, max, 2, out dist))
                    continue;
                if (dist < 0f)
                    dist = 0f;
                if (dist > nearest || (hit.collider != null && dist == nearest))
                    continue;

                nearest = dist;
                hit.collider = coll;
                hit.distance = dist;
                hit.point = origin + dir * dist;
            }
            return hit;
        }
    }
}
