// Stand-in for Unity's Application (the engine cannot be had here): data folders set by the host, no browser, quit as a flag.
namespace UnityEngine
{
    public static class Application
    {
        public static string dataPath
        {
            get { return Engine.DataPath; }
        }

        public static string persistentDataPath
        {
            get { return Engine.DataPath; }
        }

        // Always true: the host only plays. There is no editor, so the editor's side of the scripts (Application.isPlaying
        // false: Snap, the [ExecuteInEditMode] branches; OnDrawGizmos of DrawGizmos, Edit_ScreenShot's shots) never runs here.
        public static bool isPlaying
        {
            get { return true; }
        }

        public static SystemLanguage systemLanguage
        {
            get { return SystemLanguage.English; }
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }

        public static void Quit()
        {
            Debug.Log("Quit");
            Engine.QuitRequested = true;
        }
    }
}
