// Stand-in for Unity's Camera (the engine cannot be had here): an orthographic camera at its transform, looking along its forward (+z unrotated).
namespace UnityEngine
{
    /// <summary>
    /// Every camera here is orthographic, with no perspective mode as Unity's has, and pixelWidth,
    /// pixelHeight and aspect use the whole screen, ignoring Unity's viewport rect.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float depth;

        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(
                local.x / (2f * orthographicSize * aspect) + 0.5f,
                local.y / (2f * orthographicSize) + 0.5f,
                local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 local = new Vector3(
                (position.x - 0.5f) * 2f * orthographicSize * aspect,
                (position.y - 0.5f) * 2f * orthographicSize,
                position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z));
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, 0f));
            return new Ray(origin, transform.rotation * Vector3.forward);
        }
    }
}
