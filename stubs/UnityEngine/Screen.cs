// Stand-in for Unity's Screen (the engine cannot be had here): a window size the game can set, 1280x720 at first.
namespace UnityEngine
{
    public static class Screen
    {
        private static int width_ = 1280;
        private static int height_ = 720;

        public static int width
        {
            get { return width_; }
        }

        public static int height
        {
            get { return height_; }
        }

        public static bool fullScreen;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            width_ = width;
            height_ = height;
            fullScreen = fullscreen;
        }

        internal static void Reset()
        {
            SetResolution(1280, 720, false);
        }
    }
}
