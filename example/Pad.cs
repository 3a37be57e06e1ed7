// The game pad, played by the host: "pad A" presses a button for one frame, "pad off" disconnects it.
using XInputDotNetPure;

public static class Pad
{
	public static string Set(string _button)
	{
		return "pad: not yet";
	}

	public static string Vibration()
	{
		return "vibration: not yet";
	}
}
