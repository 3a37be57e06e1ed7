// Stand-in for Unity's Random (the engine cannot be had here): one shared generator; int ranges exclude max, float ranges include it.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();

        // 0..1, both ends included.
        public static float value
        {
            get { return rng.Next(0, 0x1000001) / (float)0x1000000; }
        }

        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        public static int Range(int min, int max)
        {
            if (max > min)
                return rng.Next(min, max);
            if (max < min)
                return rng.Next(max + 1, min + 1);
            return min;
        }

        public static float RandomRange(float min, float max)
        {
            return Range(min, max);
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (v.sqrMagnitude <= 1f)
                        return v;
                }
            }
        }
    }
}
