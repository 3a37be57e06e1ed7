// Stand-in for XInputDotNetPure's GamePadTriggers (a game pad library): the two analogue triggers, 0..1.
namespace XInputDotNetPure
{
	public struct GamePadTriggers
	{
		float left, right;

		public float Left { get { return left; } }
		public float Right { get { return right; } }
	}
}
