// Stand-in for Unity's Input and KeyCode (the engine cannot be had here): the keys and mouse the host sets; a down edge lasts one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static HashSet<KeyCode> down = new HashSet<KeyCode>();
        private static bool[] mouseHeld = new bool[3];
        private static bool[] mouseDown = new bool[3];
        private static bool[] mouseUp = new bool[3];

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// touchCount is always 0 in this stub, unlike Unity, where it counts the touches on the
        /// screen this frame.
        /// </summary>
        public static int touchCount
        {
            get { return 0; }
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return button >= 0 && button < 3 && mouseHeld[button];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button >= 0 && button < 3 && mouseDown[button];
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button >= 0 && button < 3 && mouseUp[button];
        }

        /// <summary>
        /// Only pressing a key that is not already held makes a down edge. A release leaves no up
        /// edge here, unlike Unity, which reports one through GetKeyUp.
        /// </summary>
        internal static void SetKey(KeyCode key, bool isDown)
        {
            if (isDown && held.Add(key))
                down.Add(key);
            else if (!isDown)
                held.Remove(key);
        }

        internal static void SetMouse(int button, bool isDown)
        {
            if (button < 0 || button > 2)
                return;
            if (isDown && !mouseHeld[button])
                mouseDown[button] = true;
            else if (!isDown && mouseHeld[button])
                mouseUp[button] = true;
            mouseHeld[button] = isDown;
        }

        // End of frame: the edges are over.
        internal static void ClearEdges()
        {
            down.Clear();
            for (int i = 0; i < 3; i++)
            {
                mouseDown[i] = false;
                mouseUp[i] = false;
            }
        }

        internal static void Reset()
        {
            held.Clear();
            ClearEdges();
            for (int i = 0; i < 3; i++)
                mouseHeld[i] = false;
            mousePosition = Vector3.zero;
        }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        KeypadEnter = 271,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        RightAlt = 307,
        LeftAlt = 308,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325
    }
}
