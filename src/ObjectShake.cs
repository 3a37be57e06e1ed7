/*
 * Shakes a transform's local position by a random offset that shrinks linearly to zero over a set
 * time, then snaps it back to the origin. A shake starts through one of the OnCameraShake
 * overloads, and run_CameraShake must be called every frame to advance it. Without the restart
 * flag, a shake already running is left alone.
 */
using UnityEngine;

public class ObjectShake
{
    bool bCameraShake;
    float fCameraShakeValue;
    float fCameraShakeEndTime;
    float fCameraShakeCurrentTime;
    Transform tm_Shake;

    public ObjectShake()
    {

    }


    /// <summary>
    /// 카메라 쉐이크 파워
    /// </summary>
    public void OnCameraShake(EnumList.CAMERASHAKE _power, bool _reStart, Transform _tm)
    {
        // Each power preset maps to a magnitude and a duration. Any other enum value stores the
        // target but starts nothing.
        tm_Shake = _tm;

        switch (_power)
        {
            case EnumList.CAMERASHAKE.weak:
                OnCameraShake(0.01f, 0.3f, _reStart);
                break;
            case EnumList.CAMERASHAKE.middle:
                OnCameraShake(0.03f, 0.3f, _reStart);
                break;
            case EnumList.CAMERASHAKE.strong:
                OnCameraShake(0.06f, 0.5f, _reStart);
                break;
            case EnumList.CAMERASHAKE.verystrong:
                OnCameraShake(0.1f, 0.1f, _reStart);
                break;
        }
    }


    public void OnCameraShake_UI(EnumList.CAMERASHAKE _power, bool _reStart, Transform _tm)
    {
        // Uses the same presets with far larger magnitudes for UI transforms, and a one-second
        // very strong shake.
        tm_Shake = _tm;

        switch (_power)
        {
            case EnumList.CAMERASHAKE.weak:
                OnCameraShake(2, 0.3f, _reStart);
                break;
            case EnumList.CAMERASHAKE.middle:
                OnCameraShake(5, 0.3f, _reStart);
                break;
            case EnumList.CAMERASHAKE.strong:
                OnCameraShake(10, 0.5f, _reStart);
                break;
            case EnumList.CAMERASHAKE.verystrong:
                OnCameraShake(20, 1f, _reStart);
                break;
        }
    }

    /// <summary>
    /// 쉐이크 카메라
    /// </summary>
    public void OnCameraShake(float _value, float _time, bool _reStart)
    {
        // With _reStart false, a new request is ignored while a shake runs; with true, it
        // overwrites the value and the time.
        if (!_reStart)
        {
            if (bCameraShake)
                return;
        }

        // This overload keeps the stored tm_Shake, so an earlier call must have set a transform
        // before run_CameraShake uses it.
        bCameraShake = true;
        fCameraShakeValue = _value;

        fCameraShakeEndTime = _time;
        fCameraShakeCurrentTime = _time;
    }

    public void OnCameraShake(float _value, float _time, bool _reStart, Transform _tm)
    {
        tm_Shake = _tm;
        OnCameraShake(_value, _time, _reStart);
    }



    public void OnCameraShake(float _value, float _time)
    {
        OnCameraShake(_value, _time, false);
    }




    public void run_CameraShake()
    {
        if (!bCameraShake)
            return;


        fCameraShakeCurrentTime -= RealTime.deltaTime;

        //시간
        float Lerp = 1.0f - fCameraShakeCurrentTime / fCameraShakeEndTime;
        // Lerp is the elapsed fraction. A 0.3 s shake of 0.03 after 0.15 s gives Lerp 0.5 and an
        // offset radius of 0.015.
        float shakeAmount = 0;
        shakeAmount = Mathf.Lerp(fCameraShakeValue, 0, Lerp);

        tm_Shake.localPosition = Random.insideUnitSphere * shakeAmount;

        // Once time runs out the position is zeroed, so the shaken transform is expected to rest
        // at its local origin.
        if (fCameraShakeCurrentTime < 0)
        {
            bCameraShake = false;
            tm_Shake.localPosition = new Vector3(0, 0, 0);
        }
    }
}
