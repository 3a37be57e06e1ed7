// Stand-in for Unity's Gizmos (the engine cannot be had here): editor drawing; there is no editor, so it draws nothing.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static void DrawIcon(Vector3 center, string name, bool allowScaling = true)
        {
        }
    }
}
