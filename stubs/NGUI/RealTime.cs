// Stand-in for NGUI's RealTime (a Unity UI asset): the frame step not scaled by Time.timeScale.
using UnityEngine;

public static class RealTime
{
	public static float deltaTime
	{
		get { return Time.unscaledDeltaTime; }
	}
}
