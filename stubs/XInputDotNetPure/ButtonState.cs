// Stand-in for XInputDotNetPure's ButtonState (a game pad library): a button is pressed or released.
namespace XInputDotNetPure
{
	public enum ButtonState
	{
		Pressed,
		Released,
	}
}
