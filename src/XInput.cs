/*
 * Reads one XInput gamepad through XInputDotNetPure and exposes it as a lazily created Unity
 * singleton. Each Update finds a connected pad if needed, copies the current snapshot into
 * prevState, then reads a new one. GetXInput tests only the current snapshot, while GetXInputDown
 * compares the two snapshots to detect a press. OnVibration stores a timer and power for each
 * side, and run_Vibration counts them down in FixedUpdate and drives the motors, but only while
 * Manager.Instance.CtlTypeNum is 0.
 */
using UnityEngine;
using XInputDotNetPure;

public class XInput : MonoBehaviour
{
    public enum KEY
    {
        A = 0,
        B = 1,
        Y = 2,
        X = 3,
        RB = 4,
        RT = 5,
        LB = 6,
        LT = 7,
        BACK = 8,
        START = 9,
        XBOX = 10,
        StackL = 11,
        StackL_Left = 12,
        StackL_Right = 13,
        StackL_Up = 14,
        StackL_Down = 15,
        StackR = 16,
        StackR_Left = 17,
        StackR_Right = 18,
        StackR_Up = 19,
        StackR_Down = 20,
        D_Pad_Left = 21,
        D_Pad_Right = 22,
        D_Pad_Up = 23,
        D_Pad_Down = 24,
    }

    public static XInput instance_;

    bool playerIndexSet;
    PlayerIndex playerIndex;
    /// <summary>
    /// state is this frame's snapshot and prevState is the previous frame's. Update shifts them in
    /// that order, so press detection works only across consecutive Update calls.
    /// </summary>
    GamePadState state;
    GamePadState prevState;

    // 진동 (오른쪽)
    bool bVibrationR;
    float VirationR_Time;
    float VirationR_Power;
    // 진동 (왼쪽)
    bool bVibrationL;
    float VirationL_Time;
    float VirationL_Power;

    /// <summary>
    /// Returns the cached instance if there is one. Otherwise it uses the first XInput found in the
    /// scene, and if none exists it creates a GameObject named "9_XInput" with a new XInput on it.
    /// </summary>
    public static XInput Instance
    {
        get
        {
            if (instance_ == null)
            {
                instance_ = FindObjectOfType(typeof(XInput)) as XInput;
                if (instance_ == null)
                {
                    GameObject go = new GameObject("9_XInput");
                    instance_ = go.AddComponent(typeof(XInput)) as XInput;
                }
            }
            return instance_;
        }
    }

    void Start()
    {
    }

    // 이번 프레임에 눌렸는지
    bool IsPressedNow(ButtonState _now, ButtonState _prev)
    {
        // True only on the Released-to-Pressed transition. A button held across both snapshots
        // gives false.
        return _now == ButtonState.Pressed && _prev == ButtonState.Released;
    }

    /// <summary>
    /// Only the digital buttons and the D-pad have cases here. RT, LT and the stick directions fall
    /// through and return false.
    /// </summary>
    public bool GetXInputDown(KEY _key)
    {
        switch (_key)
        {
            case KEY.A: return IsPressedNow(state.Buttons.A, prevState.Buttons.A);
            case KEY.B: return IsPressedNow(state.Buttons.B, prevState.Buttons.B);
            case KEY.Y: return IsPressedNow(state.Buttons.Y, prevState.Buttons.Y);
            case KEY.X: return IsPressedNow(state.Buttons.X, prevState.Buttons.X);
            case KEY.BACK: return IsPressedNow(state.Buttons.Back, prevState.Buttons.Back);
            case KEY.START: return IsPressedNow(state.Buttons.Start, prevState.Buttons.Start);
            case KEY.XBOX: return IsPressedNow(state.Buttons.Guide, prevState.Buttons.Guide);
            case KEY.RB: return IsPressedNow(state.Buttons.RightShoulder, prevState.Buttons.RightShoulder);
            case KEY.LB: return IsPressedNow(state.Buttons.LeftShoulder, prevState.Buttons.LeftShoulder);
            case KEY.StackL: return IsPressedNow(state.Buttons.LeftStick, prevState.Buttons.LeftStick);
            case KEY.StackR: return IsPressedNow(state.Buttons.RightStick, prevState.Buttons.RightStick);
            case KEY.D_Pad_Left: return IsPressedNow(state.DPad.Left, prevState.DPad.Left);
            case KEY.D_Pad_Right: return IsPressedNow(state.DPad.Right, prevState.DPad.Right);
            case KEY.D_Pad_Up: return IsPressedNow(state.DPad.Up, prevState.DPad.Up);
            case KEY.D_Pad_Down: return IsPressedNow(state.DPad.Down, prevState.DPad.Down);
        }
        return false;
    }

    /// <summary>
    /// Triggers and stick axes count as held at a magnitude of 0.5 or more. For example, a left
    /// stick X of -0.6 makes StackL_Left true and StackL_Right false.
    /// </summary>
    public bool GetXInput(KEY _key)
    {
        switch (_key)
        {
            case KEY.A: return state.Buttons.A == ButtonState.Pressed;
            case KEY.B: return state.Buttons.B == ButtonState.Pressed;
            case KEY.Y: return state.Buttons.Y == ButtonState.Pressed;
            case KEY.X: return state.Buttons.X == ButtonState.Pressed;
            case KEY.RB: return state.Buttons.RightShoulder == ButtonState.Pressed;
            case KEY.RT: return state.Triggers.Right >= 0.5f;
            case KEY.LB: return state.Buttons.LeftShoulder == ButtonState.Pressed;
            case KEY.LT: return state.Triggers.Left >= 0.5f;
            case KEY.BACK: return state.Buttons.Back == ButtonState.Pressed;
            case KEY.START: return state.Buttons.Start == ButtonState.Pressed;
            case KEY.XBOX: return state.Buttons.Guide == ButtonState.Pressed;
            case KEY.StackL: return state.Buttons.LeftStick == ButtonState.Pressed;
            case KEY.StackL_Left: return state.ThumbSticks.Left.X <= -0.5f;
            case KEY.StackL_Right: return state.ThumbSticks.Left.X >= 0.5f;
            case KEY.StackL_Up: return state.ThumbSticks.Left.Y >= 0.5f;
            case KEY.StackL_Down: return state.ThumbSticks.Left.Y <= -0.5f;
            case KEY.StackR: return state.Buttons.RightStick == ButtonState.Pressed;
            case KEY.StackR_Left: return state.ThumbSticks.Right.X <= -0.5f;
            case KEY.StackR_Right: return state.ThumbSticks.Right.X >= 0.5f;
            case KEY.StackR_Up: return state.ThumbSticks.Right.Y >= 0.5f;
            case KEY.StackR_Down: return state.ThumbSticks.Right.Y <= -0.5f;
            case KEY.D_Pad_Left: return state.DPad.Left == ButtonState.Pressed;
            case KEY.D_Pad_Right: return state.DPad.Right == ButtonState.Pressed;
            case KEY.D_Pad_Up: return state.DPad.Up == ButtonState.Pressed;
            case KEY.D_Pad_Down: return state.DPad.Down == ButtonState.Pressed;
        }
        return false;
    }

    void FixedUpdate()
    {
        run_Vibration();
    }

    void Update()
    {
        // 연결된 패드 찾기
        if (!playerIndexSet || !prevState.IsConnected)
        {
            // The loop does not stop at the first connected pad, so with several pads connected
            // the highest connected index is kept.
            for (int i = 0; i < 4; i++)
            {
                PlayerIndex testIndex = (PlayerIndex)i;
                if (GamePad.GetState(testIndex).IsConnected)
                {
                    Debug.Log(string.Format("GamePad found {0}", testIndex));
                    playerIndex = testIndex;
                    playerIndexSet = true;
                }
            }
        }
        // Shifting before reading keeps prevState exactly one frame behind state, which
        // GetXInputDown depends on.
        prevState = state;
        state = GamePad.GetState(playerIndex);
    }

    /// <summary>
    /// A new call overwrites that side's timer and power, so the rumble restarts. Directions other
    /// than Left and Right change nothing.
    /// </summary>
    public void OnVibration(EnumList.DIR _dir, float _time, float _power)
    {
        if (_dir == EnumList.DIR.Left)
        {
            bVibrationL = true;
            VirationL_Time = _time;
            VirationL_Power = _power;
        }
        else if (_dir == EnumList.DIR.Right)
        {
            bVibrationR = true;
            VirationR_Time = _time;
            VirationR_Power = _power;
        }
    }

    public void OnVibrationStop()
    {
        // Stops both motors at once but leaves the side flags set, so the next run_Vibration tick
        // can start them again.
        GamePad.SetVibration(playerIndex, 0, 0);
    }

    void OnDisable()
    {
        OnVibrationStop();
    }

    void run_Vibration()
    {
        // 패드 조작일 때만
        if (Manager.Instance.CtlTypeNum != 0)
        {
            return;
        }
        if (bVibrationL)
        {
            // The side stops only after its timer goes negative, and that tick still sends the
            // power. For example, with _time 0.05 and a 0.02 step the timer reads 0.03, 0.01, then
            // -0.01; the flag clears on that third tick, and the fourth tick sends zeros.
            VirationL_Time -= RealTime.deltaTime;
            if (VirationL_Time < 0)
            {
                bVibrationL = false;
            }
            GamePad.SetVibration(playerIndex, VirationL_Power, 0);
        }
        if (bVibrationR)
        {
            VirationR_Time -= RealTime.deltaTime;
            if (VirationR_Time < 0)
            {
                bVibrationR = false;
            }
            // A single SetVibration call sets both motors, so the left power is sent again here.
            // Otherwise this call would silence a left rumble that is still running.
            GamePad.SetVibration(playerIndex, bVibrationL ? VirationL_Power : 0, VirationR_Power);
        }
        // Once both sides have expired, an explicit zero is sent so the motors do not keep their
        // last speed.
        if (!bVibrationR && !bVibrationL)
        {
            GamePad.SetVibration(playerIndex, 0, 0);
        }
    }
}
