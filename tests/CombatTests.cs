/*
 * Plays combat on a freshly started stage through typed command lines and checks the numbers that
 * come out: damage inside each weapon's range, the HUD's bullet, gauge and money readouts, kills,
 * door hit points, stun timing and the finish blast. Start restarts the stage with an equip string
 * and only then reads the player, the first zombie in Manager's list and the HUD, so the fields
 * belong to the latest start. The frame counts give each walk, swing or shot time to play out
 * before the next check.
 */
using System;
using UnityEngine;
using Xunit;
using EnumList;

// The stage's combat typed as the README says: zombie 0 stands on floor 1 at x 13.5 (zombie 1 at 14.5), 2.5 in front
// of the player; the door is in the back wall at x 9. Gun 0 does 10-14 (12 bullets), gun 5 is a launcher (30-39, 3
// shells), hammer 0 does 15-20 with a stun of 1 s and 1 to a door of 3; a zombie has 40 HP and drops 1 money.
public class CombatTests : GameTest
{
	UnitPlayer Player;
	UnitZombie Zombie;
	ui_InGameInfo Ui;

	void Start(string _equip)
	{
		StartStage(_equip);
		Manager manager = Manager.Instance;
		Player = manager.sc_Player;
		Zombie = manager.ZombieList[0];
		Ui = manager.sc_Ui_InGameInfo;
	}

	[Fact]
	public void ShotsHurtTheZombieInFrontTheLauncherKillsItForMoneyAnEmptyGunDoesNotShoot()
	{
		Start("0/5/0/0/-1");
		Type("Q");
		// One gun 0 shot does 10 to 14, so the zombie's 40 HP must land between 26 and 30.
		Assert.InRange(Zombie.CurrentHp, 40 - 14, 40 - 10);
		string damage = (40 - Zombie.CurrentHp).ToString();
		Assert.Contains(Manager.Instance.sc_IconList.Label_Damage, l => l.gameObject.activeInHierarchy && l.text == damage);
		Assert.Equal("11 / 12", Ui.Label_BulletAmount[0].text);
		Assert.Equal(11f / 12f, Ui.img_BulletEnergy[0].fillAmount, 4);

		// W selects the launcher; its 30-39 blast is more than the 26-30 HP left, so the zombie
		// dies, one zombie remains and its one money shows. Gun 0 keeps 11 while the launcher
		// drops from 3 shells to 2.
		Type("frames 20", "W", "Q", "frames 60");
		Assert.Equal(1, Manager.Instance.GetSelectGunNum());
		Assert.Equal(new int[] { 11, 2 }, Player.CurrentBulletCount);
		Assert.False(Zombie.gameObject.activeSelf);
		Assert.Equal(1, Manager.Instance.GetZombieCount());
		Assert.Equal("1", Ui.Label_MoneyCount.text);

		// Two more launcher shots empty it to 0 / 3; the third Q finds it empty, so no Item_Boom
		// is active and the gun image is pushed off its rest position instead.
		Type("frames 15", "Q", "frames 75", "Q", "frames 75", "Q");
		Assert.Equal("0 / 3", Ui.Label_BulletAmount[1].text);
		Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<Item_Boom>(), b => b.gameObject.activeSelf);
		Assert.NotEqual(Vector3.zero, Ui.tm_img_Gun.localPosition);
	}

	[Fact]
	public void HammerOpensTheDoorInThreeHitsThenHitsAndStunsTheZombieInReach()
	{
		Start("0/-1/0/0/-1");
		LifeObj door = UnityEngine.Object.FindObjectOfType<LifeObj>();
		Type("hold LeftArrow", "frames 47", "release LeftArrow", "E", "frames 15");
		Assert.InRange(Ui.img_HammerAmount.fillAmount, 0.3f, 0.7f);
		Type("frames 45");
		Assert.Equal(2, door.CurrentHp);
		Type("E", "frames 60", "E", "frames 60");
		Assert.True(door.isOpen() && door.go_OpenList[0].activeSelf && !door.go_CloseList[0].activeSelf);

		Type("hold RightArrow", "frames 70", "release RightArrow", "frames 40");
		Assert.Equal(40, Zombie.CurrentHp);
		Type("E", "frames 30");
		Assert.InRange(Zombie.CurrentHp, 40 - 20, 40 - 15);
		// Sampled inside the 1 s stun: 25 frames later the zombie is still in damageMove at the
		// same x, and 20 frames after that its x has dropped, so it moves again once the stun is
		// over.
		float x = Zombie.transform.position.x;
		Type("frames 25");
		Assert.Equal(UNITACTION.damageMove, Zombie.MainState);
		Assert.Equal(x, Zombie.transform.position.x);
		Type("frames 20");
		Assert.True(Zombie.transform.position.x < x);
	}

	[Fact]
	public void AZombieFinishedInFinishModeGoesWithTheFinishBlast()
	{
		Start("0/-1/0/0/-1");
		Type("hold LeftArrow", "frames 46", "release LeftArrow", "E", "frames 60", "E", "frames 60", "E", "frames 60");
		Type("hold RightArrow", "frames 90", "release RightArrow", "frames 40");
		UnitZombie zombie = Manager.Instance.ZombieList.Find(z => z.name == "Zombie_001");
		zombie.CurrentHp = 21;	// one blow (15-20) brings it to finish mode
		Type("E", "frames 30");
		Assert.True(zombie.isFinishMode());
		Type("hold RightArrow", "frames 14", "release RightArrow", "E", "frames 40");
		Assert.False(zombie.gameObject.activeSelf);
		Assert.NotNull(GameObject.Find("fx_death02"));
	}

	[Fact]
	public void HealRaisesHpUpToMostBulletRefillsBothGunsBoomLeavesAMineThatBlowsUpUnderAZombie()
	{
		Start("0/-1/0/0/1");
		Type("hold RightArrow", "frames 30", "release RightArrow", "frames 120");
		Type("hold LeftArrow", "frames 60", "release LeftArrow");
		int hp = Player.CurrentHp;
		Assert.True(hp < 100);
		Type("DownArrow");
		// The heal adds 20 to 30 but never past 100: at 60 HP the range is 80-90, at 85 both ends
		// clamp to 100.
		Assert.InRange(Player.CurrentHp, Math.Min(100, hp + 20), Math.Min(100, hp + 30));
		Type("frames 60");
		Assert.InRange(Ui.img_ItemAmount.fillAmount, 0.04f, 0.06f);

		Start("0/5/0/0/0");
		Type("hold Q", "frames 40", "release Q", "frames 20", "W", "Q", "DownArrow");
		int shot = Player.CurrentBulletCount[0];
		Assert.Equal(new int[] { shot, 2 }, Player.CurrentBulletCount);
		Type("frames 45");
		Assert.InRange(Player.CurrentBulletCount[0], Math.Min(12, shot + 3), Math.Min(12, shot + 4));
		Assert.Equal(3, Player.CurrentBulletCount[1]);

		Start("0/-1/0/0/2");
		Type("hold RightArrow", "frames 24", "release RightArrow", "DownArrow");
		Type("hold LeftArrow", "frames 36", "release LeftArrow");
		Item_Mine mine = UnityEngine.Object.FindObjectOfType<Item_Mine>();
		Assert.Equal(40, Zombie.CurrentHp);
		Type("frames 90");
		Assert.False(mine.gameObject.activeSelf);
		// The mine does 30 to 49, so HP may end anywhere from 10 down to -9, which admits a kill.
		Assert.InRange(Zombie.CurrentHp, 40 - 49, 40 - 30);
	}
}
