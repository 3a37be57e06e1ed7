// Stand-in for XInputDotNetPure's GamePadDPad (a game pad library): the four directions of the cross pad.
namespace XInputDotNetPure
{
	public struct GamePadDPad
	{
		bool up, down, left, right;

		public GamePadDPad(ButtonState up = ButtonState.Released, ButtonState down = ButtonState.Released,
			ButtonState left = ButtonState.Released, ButtonState right = ButtonState.Released)
		{
			this.up = up == ButtonState.Pressed;
			this.down = down == ButtonState.Pressed;
			this.left = left == ButtonState.Pressed;
			this.right = right == ButtonState.Pressed;
		}

		public ButtonState Up { get { return GamePadButtons.ToState(up); } }
		public ButtonState Down { get { return GamePadButtons.ToState(down); } }
		public ButtonState Left { get { return GamePadButtons.ToState(left); } }
		public ButtonState Right { get { return GamePadButtons.ToState(right); } }
	}
}
