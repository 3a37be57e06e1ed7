// Stand-in for Unity's TextMesh (the engine cannot be had here): 3D text; kept, not drawn.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text = "";
    }
}
