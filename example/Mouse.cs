// The mouse: "click x y" presses and releases the left button at a screen point (pixels from the bottom left, as
// Unity's), "drag x0 y0 x1 y1" presses at the first point, moves to the second over several frames and releases.
// Each answers with what was under the mouse and what the map shows then.
using System.Globalization;
using UnityEngine;

public static class Mouse
{
	/// <summary>
	/// A drag takes 22 frames: the press, these 20 moving steps, and the release.
	/// </summary>
	const int DragFrames = 20;

	public static string Click(float _x, float _y)
	{
		Vector3 pos = new Vector3(_x, _y, 0f);
		Engine.SetMouse(pos, 0, true);
		Engine.Frame();
		// Read after the press frame and before the release, while the button is down.
		string hit = Hovered();
		Engine.SetMouse(pos, 0, false);
		Engine.Frame();
		return "click " + Point(pos) + " on " + hit + "; " + MapScene.Describe();
	}

	public static string Drag(float _x0, float _y0, float _x1, float _y1)
	{
		Vector3 from = new Vector3(_x0, _y0, 0f);
		Vector3 to = new Vector3(_x1, _y1, 0f);
		Engine.SetMouse(from, 0, true);
		Engine.Frame();
		string hit = Hovered();
		// Starting at 1 puts the last step exactly on the end point. From x 100 to 500 the mouse
		// moves 20 px a frame.
		for (int i = 1; i <= DragFrames; i++)
		{
			Engine.SetMouse(Vector3.Lerp(from, to, (float)i / DragFrames), 0, true);
			Engine.Frame();
		}
		Engine.SetMouse(to, 0, false);
		Engine.Frame();
		return "drag " + Point(from) + " -> " + Point(to) + " from " + hit + "; " + MapScene.Describe();
	}

	static string Hovered()
	{
		GameObject go = UICamera.hoveredObject;
		return go != null ? go.name : "nothing";
	}

	static string Point(Vector3 _pos)
	{
		return _pos.x.ToString("0", CultureInfo.InvariantCulture) + "," + _pos.y.ToString("0", CultureInfo.InvariantCulture);
	}
}
