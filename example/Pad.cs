// The game pad, played by the host: "pad A" presses a button for one frame, "pad hold A" / "pad release A" keep one
// down (the sticks too, a direction each: lstick-left ... rstick-down), "pad off" disconnects it.
using System.Collections.Generic;
using UnityEngine;
using XInputDotNetPure;

public static class Pad
{
	static readonly string[] Names = { "a", "b", "x", "y", "lb", "rb", "start", "back", "up", "down", "left", "right",
		"lstick-left", "lstick-right", "lstick-up", "lstick-down", "rstick-left", "rstick-right", "rstick-up", "rstick-down" };
	/// <summary>
	/// Held buttons stay down across commands until they are released or the pad is turned off.
	/// </summary>
	static List<string> Held = new List<string>();

	// The pad (connected from then on) holds the button down for one frame and lets it go the next, unless held.
	public static string Set(string[] _word)
	{
		// A bare "pad" with no word means "pad off".
		string name = _word.Length > 1 ? _word[1].ToLowerInvariant() : "off";
		if (name == "off")
		{
			Held.Clear();
			GamePad.Disconnect(PlayerIndex.One);
			Engine.Frame();
			return "pad off";
		}
		bool hold = name == "hold";
		if (hold || name == "release")
		{
			string button = _word.Length > 2 ? _word[2].ToLowerInvariant() : string.Empty;
			if (System.Array.IndexOf(Names, button) < 0)
				return Unknown(button);
			// Removing before adding keeps each button in the list at most once. Holding twice
			// does not stack, and one release frees the button.
			Held.Remove(button);
			if (hold)
				Held.Add(button);
			// Nothing is pressed for this frame alone; only the held buttons are down.
			GamePad.SetHostState(PlayerIndex.One, State(string.Empty));
			Engine.Frame();
			return (hold ? "holding pad " : "released pad ") + button;
		}
		if (System.Array.IndexOf(Names, name) < 0)
			return Unknown(name);
		// One frame with the button down, then one frame with only the held buttons. A button that
		// is also held stays down.
		GamePad.SetHostState(PlayerIndex.One, State(name));
		Engine.Frame();
		GamePad.SetHostState(PlayerIndex.One, State(string.Empty));
		Engine.Frame();
		// The answer repeats the button word as typed, not lower-cased.
		return "pressed pad " + _word[1];
	}

	static string Unknown(string _button)
	{
		return "unknown pad button: " + _button + " (" + string.Join(" ", Names) + ", off; hold/release <button>)";
	}

	static GamePadState State(string _pressed)
	{
		GamePadButtons buttons = new GamePadButtons(start: Button(_pressed, "start"), back: Button(_pressed, "back"),
			leftShoulder: Button(_pressed, "lb"), rightShoulder: Button(_pressed, "rb"),
			a: Button(_pressed, "a"), b: Button(_pressed, "b"), x: Button(_pressed, "x"), y: Button(_pressed, "y"));
		GamePadDPad dPad = new GamePadDPad(Button(_pressed, "up"), Button(_pressed, "down"), Button(_pressed, "left"), Button(_pressed, "right"));
		GamePadThumbSticks sticks = new GamePadThumbSticks(Stick(_pressed, "lstick"), Stick(_pressed, "rstick"));
		return new GamePadState(true, buttons, dPad, sticks);
	}

	static bool Down(string _pressed, string _button)
	{
		return _pressed == _button || Held.Contains(_button);
	}

	static ButtonState Button(string _pressed, string _button)
	{
		return Down(_pressed, _button) ? ButtonState.Pressed : ButtonState.Released;
	}

	// A stick pushed all the way in the direction pressed or held.
	static GamePadThumbSticks.StickValue Stick(string _pressed, string _stick)
	{
		return new GamePadThumbSticks.StickValue(Axis(_pressed, _stick + "-left", _stick + "-right"), Axis(_pressed, _stick + "-down", _stick + "-up"));
	}

	static float Axis(string _pressed, string _negative, string _positive)
	{
		// When both directions are down, the positive one wins. Holding lstick-left and
		// lstick-right together gives 1.
		return Down(_pressed, _positive) ? 1f : Down(_pressed, _negative) ? -1f : 0f;
	}

	// The motor values the game last gave the pad (x left, y right).
	public static string Vibration()
	{
		Vector2 motor = GamePad.LastVibration(PlayerIndex.One);
		return "vibration left=" + Commands.Format(motor.x) + " right=" + Commands.Format(motor.y);
	}
}
