// The game pad, played by the host: "pad A" presses a button for one frame, "pad off" disconnects it.
using UnityEngine;
using XInputDotNetPure;

public static class Pad
{
	static readonly string[] Names = { "a", "b", "x", "y", "lb", "rb", "start", "back", "up", "down", "left", "right" };

	// The pad (connected from then on) holds the button down for one frame and lets it go the next.
	public static string Set(string _button)
	{
		string name = _button.ToLowerInvariant();
		if (name == "off")
		{
			GamePad.Disconnect(PlayerIndex.One);
			Engine.Frame();
			return "pad off";
		}
		if (System.Array.IndexOf(Names, name) < 0)
			return "unknown pad button: " + _button + " (A B X Y LB RB start back up down left right, off)";
		GamePad.SetHostState(PlayerIndex.One, State(name));
		Engine.Frame();
		GamePad.SetHostState(PlayerIndex.One, State(""));
		Engine.Frame();
		return "pressed pad " + _button;
	}

	static GamePadState State(string _down)
	{
		GamePadButtons buttons = new GamePadButtons(start: B(_down == "start"), back: B(_down == "back"),
			leftShoulder: B(_down == "lb"), rightShoulder: B(_down == "rb"),
			a: B(_down == "a"), b: B(_down == "b"), x: B(_down == "x"), y: B(_down == "y"));
		GamePadDPad dPad = new GamePadDPad(B(_down == "up"), B(_down == "down"), B(_down == "left"), B(_down == "right"));
		return new GamePadState(true, buttons, dPad);
	}

	static ButtonState B(bool _down)
	{
		return _down ? ButtonState.Pressed : ButtonState.Released;
	}

	// The motor values the game last gave the pad (x left, y right).
	public static string Vibration()
	{
		Vector2 motor = GamePad.LastVibration(PlayerIndex.One);
		return "vibration left=" + Commands.F(motor.x) + " right=" + Commands.F(motor.y);
	}
}
