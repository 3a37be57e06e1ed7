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

            float dist;
            hit.collider = Physics.Nearest(origin, dir, 2, distance, layerMask, true, out dist);
            if (hit.collider == null)
                return hit;
            hit.distance = dist;
            hit.point = origin + dir * dist;
            return hit;
        }
    }
}
