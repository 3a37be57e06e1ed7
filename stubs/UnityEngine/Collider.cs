// Stand-in for Unity's Collider and BoxCollider (the engine cannot be had here): the boxes Physics.Raycast tests.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;

        // World box: position + center * lossyScale, size * lossyScale (rotation ignored).
        internal virtual bool GetWorldBox(out Vector3 min, out Vector3 max)
        {
            min = Vector3.zero;
            max = Vector3.zero;
            return false;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal override bool GetWorldBox(out Vector3 min, out Vector3 max)
        {
            Vector3 scale = transform.lossyScale;
            Vector3 c = transform.position + Vector3.Scale(center, scale);
            Vector3 half = Vector3.Scale(size, scale) * 0.5f;
            half = new Vector3(Mathf.Abs(half.x), Mathf.Abs(half.y), Mathf.Abs(half.z));
            min = c - half;
            max = c + half;
            return true;
        }
    }
}
