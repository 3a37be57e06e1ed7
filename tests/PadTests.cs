/*
 * Drives the stage with pad lines: start pauses and a resumes with the player still idle, so the
 * press is not also taken as a jump. A held left stick runs the player over 1 unit in 30 frames,
 * and release returns it to idle within 5.
 */
using Xunit;

// The pad through the game's own XInput, typed as the README says.
public class PadTests : GameTest
{
	[Fact]
	public void PadStartPausesAndPadAOnPlayResumesWithoutAJump()
	{
		Commands.Start("Stage");
		Type("pad start", "frames 10");
		Assert.Equal(EnumList.MENU.GamePlay_Pause, Manager.Instance.GetMode());
		Type("pad a", "frames 10");
		Assert.Equal(EnumList.MENU.GamePlay, Manager.Instance.GetMode());
		Assert.Equal(EnumList.UNITACTION.idle, Manager.Instance.sc_Player.MainState);
	}

	[Fact]
	public void AHeldStickRunsTheReleaseStops()
	{
		Commands.Start("Stage");
		float x = Manager.Instance.sc_Player.transform.position.x;
		Type("pad hold lstick-right", "frames 30");
		Assert.Equal(EnumList.UNITACTION.run, Manager.Instance.sc_Player.MainState);
		Assert.True(Manager.Instance.sc_Player.transform.position.x > x + 1f);
		Type("pad release lstick-right", "frames 5");
		Assert.Equal(EnumList.UNITACTION.idle, Manager.Instance.sc_Player.MainState);
	}
}
