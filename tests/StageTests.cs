/*
 * Drives the stage scene with typed key lines and checks where the player ends up. Walk types the
 * lines and returns the player's position, and AssertAt compares that position and the player's
 * action with expected values. Both tests start the Stage scene before they read sc_Player, so
 * Player is set before any Walk or AssertAt runs.
 */
using UnityEngine;
using Xunit;

// The stage scene played as the README says: typed key lines in, the player's position and action out.
public class StageTests : GameTest
{
	UnitPlayer Player;

	Vector3 Walk(params string[] _lines)
	{
		Type(_lines);
		return Player.transform.position;
	}

	/// <summary>
	/// x may be off by 0.1 and y by 0.01. The floor that Info.GetFloorNum derives from the expected
	/// y must also match the manager's player floor.
	/// </summary>
	void AssertAt(float _x, float _y, EnumList.UNITACTION _action, Vector3 _pos)
	{
		Assert.Equal(_action, Player.MainState);
		Assert.InRange(_pos.x, _x - 0.1f, _x + 0.1f);
		Assert.InRange(_pos.y, _y - 0.01f, _y + 0.01f);
		Assert.Equal(Info.GetFloorNum(_y), Manager.Instance.GetPlayerFloorNum());
	}

	[Fact]
	public void ArrowsRunToTheWallJumpLandsRunningOffTheLedgeFallsAndJumpsClimbTheClimbWall()
	{
		Commands.Start("Stage");
		Player = Manager.Instance.sc_Player;
		AssertAt(11f, 1.5f, EnumList.UNITACTION.idle, Walk());

		AssertAt(13.5f, 1.5f, EnumList.UNITACTION.run, Walk("hold RightArrow", "frames 60"));
		// The next 60 held frames only reach 14.75, where the run stops.
		Vector3 pos = Walk("frames 60", "release RightArrow");
		AssertAt(14.75f, 1.5f, EnumList.UNITACTION.idle, pos);
		Assert.InRange(Manager.Instance.go_Camera[0].transform.position.x, pos.x - 0.2f, pos.x + 0.2f);

		Assert.InRange(Walk("A", "frames 17").y, 2.4f, 2.6f);
		AssertAt(14.75f, 1.5f, EnumList.UNITACTION.idle, Walk("frames 30"));

		Assert.InRange(Walk("hold LeftArrow", "frames 240", "release LeftArrow").y, 0.1f, 1.4f);
		Assert.Equal(EnumList.UNITACTION.fall, Player.MainState);
		AssertAt(4.7f, 0f, EnumList.UNITACTION.idle, Walk("frames 40"));

		AssertAt(6f, 0f, EnumList.UNITACTION.climb_ing, Walk("hold RightArrow", "frames 30"));
		// Three A presses climb from floor y 0 to y 1.5.
		AssertAt(6.1f, 1.5f, EnumList.UNITACTION.idle, Walk("release RightArrow", "A", "frames 30", "A", "frames 30", "A", "frames 40"));
	}

	[Fact]
	public void HangingAtTheFootOfTheClimbWallAJumpAwayFromItLeavesIt()
	{
		Commands.Start("Stage");
		Player = Manager.Instance.sc_Player;
		AssertAt(6f, 0f, EnumList.UNITACTION.climb_ing, Walk("hold LeftArrow", "frames 160", "release LeftArrow", "frames 40", "hold RightArrow", "frames 60", "release RightArrow"));
		Walk("hold LeftArrow", "A", "frames 10");
		Assert.Equal(EnumList.UNITACTION.jump, Player.MainState);
	}
}
