/*
 * Static curve helpers built from repeated linear interpolation. _time runs from 0 to 1, and
 * values outside that range extrapolate.
 */
using UnityEngine;



public class Mj_BezierCurve : MonoBehaviour
{
    static Vector3 GetLerp(Vector3 _pos0, Vector3 _pos1, float _time)
    {
        Vector3 Temp;

        Temp = ((1 - _time) * _pos0) + (_time * _pos1);

        return Temp;
    }

    public static Vector3 StartBezier(Vector3 _pos0, Vector3 _pos0_1, Vector3 _pos1, float _time)
    {
        // The curve runs from _pos0 at 0 to _pos1 at 1. Example on one axis with 0, 2, 4 at t=0.5:
        // A=1, then the result is 2.5.
        Vector3 A = GetLerp(_pos0, _pos0_1, _time);
        Vector3 Temp = GetLerp(A, _pos1, _time);

        return Temp;
    }

    public static Vector3 EndBezier(Vector3 _pos0, Vector3 _pos1, Vector3 _pos1_1, float _time)
    {
        // The curve runs from _pos0 at 0 to _pos1_1 at 1.
        Vector3 A = GetLerp(_pos1, _pos1_1, _time);
        Vector3 Temp = GetLerp(_pos0, A, _time);
        
        return Temp;
    }

    public static Vector3 BezierCurve(Vector3 _pos0, Vector3 _pos0_1, Vector3 _pos1, Vector3 _pos1_1, float _time)
    {
        // The curve runs from _pos0 at 0 to _pos1_1 at 1, since the last lerp lands on B.
        Vector3 A = GetLerp(_pos0, _pos0_1, _time);
        Vector3 B = GetLerp(_pos1, _pos1_1, _time);
        Vector3 Temp = GetLerp(A, B, _time);
       
        return Temp;
    }
}
