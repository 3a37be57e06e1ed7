// Stand-in for Unity's ScreenCapture (the engine cannot be had here): nothing is rendered, so no file is written; the name is logged.
namespace UnityEngine
{
    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename, int superSize = 1)
        {
            Debug.Log("ScreenCapture: nothing rendered, not written: " + filename);
        }
    }
}
