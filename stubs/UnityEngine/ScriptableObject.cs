// Stand-in for Unity's ScriptableObject (the engine cannot be had here): the base of the data assets Resources.Load reads.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)System.Activator.CreateInstance(typeof(T), true);
        }
    }
}
