// Stand-in for XInputDotNetPure's GamePadButtons (a game pad library): the face, shoulder, stick and menu buttons.
namespace XInputDotNetPure
{
	public struct GamePadButtons
	{
		// Kept as "is down" flags so that a blank state reads as nothing pressed.
		bool start, back, leftStick, rightStick, leftShoulder, rightShoulder, guide, a, b, x, y;

		public GamePadButtons(ButtonState start = ButtonState.Released, ButtonState back = ButtonState.Released,
			ButtonState leftStick = ButtonState.Released, ButtonState rightStick = ButtonState.Released,
			ButtonState leftShoulder = ButtonState.Released, ButtonState rightShoulder = ButtonState.Released,
			ButtonState guide = ButtonState.Released, ButtonState a = ButtonState.Released,
			ButtonState b = ButtonState.Released, ButtonState x = ButtonState.Released, ButtonState y = ButtonState.Released)
		{
			this.start = start == ButtonState.Pressed;
			this.back = back == ButtonState.Pressed;
			this.leftStick = leftStick == ButtonState.Pressed;
			this.rightStick = rightStick == ButtonState.Pressed;
			this.leftShoulder = leftShoulder == ButtonState.Pressed;
			this.rightShoulder = rightShoulder == ButtonState.Pressed;
			this.guide = guide == ButtonState.Pressed;
			this.a = a == ButtonState.Pressed;
			this.b = b == ButtonState.Pressed;
			this.x = x == ButtonState.Pressed;
			this.y = y == ButtonState.Pressed;
		}

		public ButtonState Start { get { return ToState(start); } }
		public ButtonState Back { get { return ToState(back); } }
		public ButtonState LeftStick { get { return ToState(leftStick); } }
		public ButtonState RightStick { get { return ToState(rightStick); } }
		public ButtonState LeftShoulder { get { return ToState(leftShoulder); } }
		public ButtonState RightShoulder { get { return ToState(rightShoulder); } }
		public ButtonState Guide { get { return ToState(guide); } }
		public ButtonState A { get { return ToState(a); } }
		public ButtonState B { get { return ToState(b); } }
		public ButtonState X { get { return ToState(x); } }
		public ButtonState Y { get { return ToState(y); } }

		internal static ButtonState ToState(bool down)
		{
			return down ? ButtonState.Pressed : ButtonState.Released;
		}
	}
}
