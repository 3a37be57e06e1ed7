// Stand-in for XInputDotNetPure's GamePadThumbSticks (a game pad library): the two sticks, each X and Y in -1..1.
namespace XInputDotNetPure
{
	public struct GamePadThumbSticks
	{
		public struct StickValue
		{
			float x, y;

			public StickValue(float x, float y)
			{
				this.x = x;
				this.y = y;
			}

			public float X { get { return x; } }
			public float Y { get { return y; } }
		}

		StickValue left, right;

		public GamePadThumbSticks(StickValue left, StickValue right)
		{
			this.left = left;
			this.right = right;
		}

		public StickValue Left { get { return left; } }
		public StickValue Right { get { return right; } }
	}
}
