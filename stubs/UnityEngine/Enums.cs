// Stand-in for Unity's SystemLanguage enum (the engine cannot be had here), the value as in Unity.
namespace UnityEngine
{
    public enum SystemLanguage
    {
        English = 10
    }
}
