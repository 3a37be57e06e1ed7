// Stand-in for Unity's ParticleSystem (the engine cannot be had here): no particles are drawn; only its time is kept.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public float time;

        public void Simulate(float t, bool withChildren = true, bool restart = true)
        {
            if (restart)
                time = t;
            else
                time += t;
        }
    }
}
