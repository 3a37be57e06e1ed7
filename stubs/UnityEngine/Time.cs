// Stand-in for Unity's Time (the engine cannot be had here): a fixed frame step of 1/60 s, scaled by timeScale.
namespace UnityEngine
{
    public static class Time
    {
        private static float timeScale_ = 1f;
        private static float time_;
        private static int frameCount_;

        public static float deltaTime
        {
            get { return Engine.Step * timeScale_; }
        }

        public static float unscaledDeltaTime
        {
            get { return Engine.Step; }
        }

        public static float timeScale
        {
            get { return timeScale_; }
            set { timeScale_ = value < 0f ? 0f : value; }
        }

        public static float time
        {
            get { return time_; }
        }

        public static int frameCount
        {
            get { return frameCount_; }
        }

        internal static void NextFrame()
        {
            frameCount_++;
            time_ += deltaTime;
        }

        internal static void Reset()
        {
            timeScale_ = 1f;
            time_ = 0f;
            frameCount_ = 0;
        }
    }
}
