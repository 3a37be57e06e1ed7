// Stand-in for XInputDotNetPure's GamePadState (a game pad library): one reading of a pad; a blank one is not connected.
namespace XInputDotNetPure
{
	public struct GamePadState
	{
		bool isConnected;
		GamePadButtons buttons;
		GamePadDPad dPad;
		GamePadThumbSticks thumbSticks;
		GamePadTriggers triggers;

		public GamePadState(bool isConnected, GamePadButtons buttons = default(GamePadButtons), GamePadDPad dPad = default(GamePadDPad),
			GamePadThumbSticks thumbSticks = default(GamePadThumbSticks), GamePadTriggers triggers = default(GamePadTriggers))
		{
			this.isConnected = isConnected;
			this.buttons = buttons;
			this.dPad = dPad;
			this.thumbSticks = thumbSticks;
			this.triggers = triggers;
		}

		public bool IsConnected { get { return isConnected; } }
		public GamePadButtons Buttons { get { return buttons; } }
		public GamePadDPad DPad { get { return dPad; } }
		public GamePadThumbSticks ThumbSticks { get { return thumbSticks; } }
		public GamePadTriggers Triggers { get { return triggers; } }
	}
}
