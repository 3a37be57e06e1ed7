using UnityEngine;
using Xunit;
using EnumList;

// The stage's zombies, events, star, clear and death typed as the README says: 20 s after the start zombies come out
// at x 8.2..8.8 of floor 1; the hatch at x 7.5 (one hammer blow) drops the player into the room below, where the star
// zombie stands at x 13.5 and ZS_EventBoom (set off at x 10..11) blasts x 12..15 and then opens Wall_R's foot; the
// stage's end is at x 21..22.
public class StageEventTests : GameTest
{
	UnitPlayer Player;

	void Start()
	{
		Commands.Start("Stage");
		Player = Manager.Instance.sc_Player;
	}

	// Through the hatch into the room below; the NPCs past it come on.
	static void IntoTheRoom()
	{
		// Eighty-three frames left reach the hatch; one blow breaks it, and the 90 frames cover
		// the fall.
		Type("hold LeftArrow", "frames 83", "release LeftArrow", "E", "frames 90");
	}

	/// <summary>
	/// The star zombie is the one on floor 0 left of x 15; null if it is gone.
	/// </summary>
	UnitZombie RoomZombie()
	{
		foreach (UnitZombie zombie in Manager.Instance.ZombieList)
			if (zombie.FloorNum == 0 && zombie.transform.position.x < 15f)
				return zombie;
		return null;
	}

	[Fact]
	public void WaitingLetsTheZombiesOutAndTheyHurtThePlayerOnTheHud()
	{
		Start();
		// After 1190 frames both zombies are out but have not reached the player yet.
		Type("frames 1190");
		Assert.Equal(2, Manager.Instance.GetZombieCount());
		Assert.Equal(100, Player.CurrentHp);
		Type("frames 240");
		Assert.True(Player.CurrentHp < 100);
		Assert.Equal(Player.CurrentHp + " / 100", Manager.Instance.sc_Ui_InGameInfo.Label_HpAmount.text);
	}

	[Fact]
	public void TheBlastKillsTheZombieStandingInItsBox()
	{
		Start();
		IntoTheRoom();
		UnitZombie zombie = RoomZombie();
		Assert.Equal(new Vector3(13.5f, 0f, 0f), zombie.transform.position);	// the NPCs past Wall_R are in another block
		// Sixty-six frames right set off the blast at x 10..11 while the zombie is still untouched
		// inside the 12..15 box.
		Type("hold RightArrow", "frames 66", "release RightArrow");
		Assert.Equal(40, zombie.CurrentHp);
		Assert.InRange(zombie.transform.position.x, 12f, 15f);
		Type("frames 60");
		Assert.False(zombie.gameObject.activeSelf);
		Assert.Equal(UNITACTION.death, zombie.MainState);
		// The player stays out of the box and keeps 100 HP.
		Assert.Equal(100, Player.CurrentHp);
	}

	[Fact]
	public void TheStarTakenAndTheEndReachedClearTheStageAndTheStarStaysSaved()
	{
		Start();
		IntoTheRoom();
		// The run right takes the star on the way; 100 more frames reach the end at x 21..22.
		Type("hold RightArrow", "frames 250");
		Assert.True(Manager.Instance.GetStageTmpStar(0));
		Assert.True(Manager.Instance.sc_Ui_InGameInfo.go_img_StarList[0].activeSelf);
		Type("frames 100", "release RightArrow");
		Assert.Equal(MENU.StageComplete, Manager.Instance.GetMode());
		float x = Player.transform.position.x;
		Type("frames 10");
		// On a clear the player keeps walking right by itself.
		Assert.True(Player.transform.position.x > x);
		Type("frames 180");
		Assert.Equal(MENU.Stage, Manager.Instance.GetMode());
		Assert.True(Manager.Instance.sc_Player == null);

		Engine.Reset();
		Start();
		// The star is read back from the save after the reset.
		Assert.True(Manager.Instance.GetStageTmpStar(0));
		Assert.True(Manager.Instance.sc_Ui_InGameInfo.go_img_StarList[0].activeSelf);
	}

	[Fact]
	public void TheEnemyNpcComingFromTheRightTakesTheHammerAndAMultiHitGunsShot()
	{
		// Equip runs before the stage starts, so gun 1 is in slot 1.
		StageScene.Equip("0/1/0/0/-1");
		Start();
		IntoTheRoom();
		Manager.Instance.NpcDamage(NPCTYPE.Human, 0, 1000, DIR.Left);	// only the player hurts the enemy NPC
		Type("hold RightArrow", "frames 66", "release RightArrow", "frames 60", "hold RightArrow", "frames 150", "release RightArrow");
		UnitNpc enemy = Manager.Instance.GetNpc(NPCTYPE.Enemy, 0);
		int zombies = Manager.Instance.GetZombieCount();
		for (int i = 0; i < 30 && Manager.Instance.GetZombieCount() == zombies; i++)
			Type("frames 30");	// out of the enemy NPC's sight while it fights the zombie past the wall
		Type("hold RightArrow", "frames 30", "release RightArrow");
		// Waits for the enemy NPC to come left of x 20.
		for (int i = 0; i < 30 && enemy.transform.position.x > 20f; i++)
			Type("frames 10");
		Type("hold RightArrow");
		// Walks until the enemy NPC is within 0.8, in hammer reach.
		for (int i = 0; i < 120 && enemy.transform.position.x - Player.transform.position.x > 0.8f; i++)
			Type("frames 1");
		Type("release RightArrow");
		int hp = enemy.CurrentHp;
		Type("E", "frames 30");
		Assert.InRange(hp - enemy.CurrentHp, 15, 20);
		hp = enemy.CurrentHp;
		Type("frames 60", "W", "frames 30", "Q");
		// One shot from gun 1 takes 6-9 in all.
		Assert.InRange(hp - enemy.CurrentHp, 6, 9);
	}

	[Fact]
	public void LeftToTheZombiesThePlayerDiesAndTheGameGoesBackToTheMap()
	{
		Start();
		Type("frames 1200");
		// Waits up to 30 × 60 more frames for the zombies to kill the player.
		for (int i = 0; i < 30 && Player.isLife(); i++)
			Type("frames 60");
		Assert.Equal(UNITACTION.death, Player.MainState);
		// The mode stays GamePlay for 185 frames after death before the map comes back.
		Assert.Equal(MENU.GamePlay, Manager.Instance.GetMode());
		Type("frames 185");
		Assert.Equal(MENU.Stage, Manager.Instance.GetMode());
		Assert.True(Manager.Instance.sc_Player == null);
	}

	[Fact]
	public void AnNpcDyingAfterThePlayerIsTakenAwayAndTheNextStagePlaysOn()
	{
		Start();
		IntoTheRoom();
		Type("hold RightArrow", "frames 250", "release RightArrow");
		Player.Damage(1000, DIR.Left);
		// Escape after death does not pause, so the mode stays GamePlay.
		Type("frames 150", "Escape", "frames 1");
		Assert.Equal(MENU.GamePlay, Manager.Instance.GetMode());
		UnitNpc npc = Manager.Instance.GetNpc(NPCTYPE.Human, 0);
		Manager.Instance.NpcDamage(NPCTYPE.Human, 0, 1000, DIR.Left);
		Assert.False(npc.gameObject.activeSelf);
		Type("frames 35");
		Assert.Equal(MENU.Stage, Manager.Instance.GetMode());

		// StageStart again plays the next stage from the map state.
		Manager.Instance.StageStart(0, 0);
		Type("frames 240");
		Assert.Equal(MENU.GamePlay, Manager.Instance.GetMode());
	}
}
