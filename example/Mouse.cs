// The mouse: a click or a drag at screen points.
using UnityEngine;

public static class Mouse
{
	public static string Click(float _x, float _y)
	{
		return "click: not yet";
	}

	public static string Drag(float _x0, float _y0, float _x1, float _y1)
	{
		return "drag: not yet";
	}
}
