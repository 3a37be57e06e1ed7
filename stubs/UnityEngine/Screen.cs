// Stand-in for Unity's Screen (the engine cannot be had here): a window size and mode the game can set, kept in
// Screen.json in the data folder between runs as Unity's player keeps them; 1280x720 full screen at the first start.
namespace UnityEngine
{
    public static class Screen
    {
        private sealed class Window
        {
            public int Width = 1280;
            public int Height = 720;
            public bool FullScreen = true;
        }

        private static DataFile<Window> file = new DataFile<Window>("Screen.json");

        public static int width
        {
            get { return file.Data.Width; }
        }

        public static int height
        {
            get { return file.Data.Height; }
        }

        public static bool fullScreen
        {
            get { return file.Data.FullScreen; }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            file.Data.Width = width;
            file.Data.Height = height;
            file.Data.FullScreen = fullscreen;
            file.Save();
        }

        internal static void Reset()
        {
            file.Reset();
        }
    }
}
