// Stand-in for XInputDotNetPure's GamePad (a game pad library): the pad is a device, so the host sets what it reads
// and the motor values it is told are recorded, not felt. No pad is connected until the host sets a state.
using UnityEngine;

namespace XInputDotNetPure
{
	public static class GamePad
	{
		static GamePadState[] states = new GamePadState[4];
		static Vector2[] vibrations = new Vector2[4];

		public static GamePadState GetState(PlayerIndex playerIndex)
		{
			return states[(int)playerIndex];
		}

		public static void SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
		{
			vibrations[(int)playerIndex] = new Vector2(leftMotor, rightMotor);
		}

		// Host entries (the example and tests play the device's part).
		public static void SetHostState(PlayerIndex playerIndex, GamePadState state)
		{
			states[(int)playerIndex] = state;
		}

		public static void Disconnect(PlayerIndex playerIndex)
		{
			states[(int)playerIndex] = new GamePadState();
		}

		// x = left motor, y = right motor, as last given to SetVibration.
		public static Vector2 LastVibration(PlayerIndex playerIndex)
		{
			return vibrations[(int)playerIndex];
		}

		public static void HostReset()
		{
			states = new GamePadState[4];
			vibrations = new Vector2[4];
		}
	}
}
