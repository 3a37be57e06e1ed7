/*
 * Exercises the upgrade scene through saved data and key presses. Open writes star records for the
 * first stages, grants items from (type, item) pairs, and sets the highest cleared stage and the
 * tutorial flag. Restart then rebuilds the engine, starts the Upgread scene, runs 10 frames and
 * finds its up_Manager, so what was saved before Restart is what the scene loads. Press presses
 * one key and lets frames pass; Gun reads the inventory array of type 0 for one item.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The upgrade screen as the example builds it, driven by the keys up_Manager reads.
public class UpgreadTests : GameTest
{
	// Stars from the first stages (3 a stage, as the map would have saved them); items the gacha would have given.
	up_Manager Open(int _clearedStages, bool _tutoDone, params int[] _typeItem)
	{
		Manager manager = Manager.Instance;
		for (int i = 0; i < _clearedStages; i++)
			manager.sc_InGameInfo.Save_StageStar(0, 0, i, 7);
		for (int i = 0; i < _typeItem.Length; i += 2)
			manager.SetExpInventoryItem(0, _typeItem[i], _typeItem[i + 1], 0, 0);
		csKey.SetInt("PP_MAXSTAGE_0", _clearedStages);
		FileSaveLoad.SetTuto(EnumList.TUTOLIST.Upgread_End, _tutoDone);
		return Restart();
	}

	static up_Manager Restart()
	{
		Engine.Reset();
		Commands.Start("Upgread");
		Engine.Run(10);
		return Object.FindObjectOfType<up_Manager>();
	}

	static void Press(KeyCode _key, int _frames = 10)
	{
		Engine.Press(_key);
		Engine.Run(_frames);
	}

	static int[] Gun(int _item)
	{
		return Manager.Instance.GetInventory(0, 0, _item);
	}

	[Fact]
	public void ArrowsChooseTypeAndItemTheItemIsEquippedAndSavedAndTheBarsShowItsStats()
	{
		up_Manager up = Open(0, true, 0, 2, 3, 1);
		Press(KeyCode.RightArrow);
		// With items (0, 2) and (3, 1) owned, one RightArrow equips item 2 as the first field of
		// the saved equip string.
		Assert.StartsWith("2/", FileSaveLoad.Load_EquipInfo(0));
		up_UpgreadBar bar = up.sc_UpgreadBar_Gun[0];
		Assert.Equal(up_UpgreadBar.GetStatText(0, 0, 2, 0, 1), bar.Label_NextValue.text);
		Assert.Equal(Stat.GetPrice(0, 2, 0, 0).ToString(), bar.Label_Price.text);

		Press(KeyCode.DownArrow);
		Press(KeyCode.DownArrow);
		Press(KeyCode.DownArrow);
		Press(KeyCode.RightArrow);
		Assert.True(up.go_UpgreadBarList[3].activeSelf);
		Assert.Equal("2/-1/0/1/-1", FileSaveLoad.Load_EquipInfo(0));
	}

	[Fact]
	public void Gun2StepsThroughTheOwnedGunsSkipsTheGunSlotsAndShowsTheChosenGunsLevel()
	{
		Open(0, true, 0, 3, 0, 5);
		// Item 3 gets stored level 2, which the level label later shows as "LV 3".
		Manager.Instance.SetExpInventoryItem(0, 0, 3, 2, 0);
		FileSaveLoad.Save_EquipInfo(0, "0/5/0/0/-1");
		up_Manager up = Restart();
		Press(KeyCode.DownArrow);
		Press(KeyCode.LeftArrow);
		Press(KeyCode.LeftArrow);
		// DownArrow and then two LeftArrow presses change the equipped second field from 5 to 3.
		Assert.Equal("0/3/0/0/-1", FileSaveLoad.Load_EquipInfo(0));
		Assert.Equal("LV 3", up.sc_up_Inventroy.sc_up_ItemLvInfo.Label_ItemLv.text);
	}

	[Fact]
	public void QAndWSpendStarsAndTheLevelsAreStillThereAfterARestart()
	{
		up_Manager up = Open(3, true);
		Press(KeyCode.Q);
		Press(KeyCode.Q);
		Press(KeyCode.W);
		// Three stages give 9 stars; two Q upgrades and one W leave 5, so 4 were spent.
		Assert.Equal("5 / 9", up.Label_StarCount.text);

		up = Restart();
		Assert.Equal(2, Gun(0)[2]);
		Assert.Equal(1, Gun(0)[3]);
		Assert.Equal("5 / 9", up.Label_StarCount.text);
	}

	[Fact]
	public void WithTooFewStarsNothingIsBoughtAndTheStarShakes()
	{
		up_Manager up = Open(1, true);
		// The first two Q presses use all 3 stars and reach level 2. A third Q then buys nothing,
		// and 2 frames later the star is off its rest position.
		Press(KeyCode.Q);
		Press(KeyCode.Q, 40);
		Assert.Equal(Vector3.zero, up.tm_Star.localPosition);
		Press(KeyCode.Q, 2);
		Assert.Equal(2, Gun(0)[2]);
		Assert.Equal("0 / 3", up.Label_StarCount.text);
		Assert.NotEqual(Vector3.zero, up.tm_Star.localPosition);
	}

	[Fact]
	public void TheStarResetGivesTheStarsOfTheCheckedTypesBack()
	{
		up_Manager up = Open(3, true);
		Manager.Instance.SetBaseInfo(EnumList.BASEINFOTYPE.Money_0, 100);
		Press(KeyCode.Q);
		Press(KeyCode.Q);
		for (int i = 0; i < 5; i++)
			Press(KeyCode.DownArrow);
		Press(KeyCode.A);
		Press(KeyCode.A);
		Press(KeyCode.DownArrow);
		Press(KeyCode.A);
		Assert.Equal(0, Gun(0)[2]);
		Assert.Equal("9 / 9", up.Label_StarCount.text);
		// Both upgrades are undone and all 9 stars come back, while money drops from 100 to 70.
		Assert.Equal(70, Manager.Instance.GetBaseInfo(EnumList.BASEINFOTYPE.Money_0));

		Assert.False(up.sc_up_Reset.gameObject.activeSelf);
		Press(KeyCode.A);
		Assert.True(up.sc_up_Reset.gameObject.activeSelf);
		Assert.NotEqual(Color.white, up.sc_up_Reset.img_CheckList[0].color);
	}

	[Fact]
	public void TheDummyShootsAndHammersTheDummyZombiesWithDamageNumbers()
	{
		up_Manager up = Open(0, true);
		Assert.InRange(Damage(up), 10, 14);
		for (int i = 0; i < 3; i++)
			Press(KeyCode.DownArrow, 1);
		// Hiding the icons keeps Damage from picking up the shot's label that is still showing.
		up.sc_IconList.IconHideAll();
		Assert.InRange(Damage(up), 15, 20);
	}

	static int Damage(up_Manager _up)
	{
		// Steps up to 120 frames and returns the number on the first visible damage label, or -1
		// if none appears in time.
		for (int frame = 0; frame < 120; frame++)
		{
			Engine.Frame();
			for (int i = 0; i < _up.sc_IconList.Label_Damage.Length; i++)
			{
				if (_up.sc_IconList.Label_Damage[i].gameObject.activeSelf)
					return int.Parse(_up.sc_IconList.Label_Damage[i].text);
			}
		}
		return -1;
	}

	[Fact]
	public void TheItemBarAddsExperienceAndLevelsUpWhenGetLvUpSaysSo()
	{
		up_Manager up = Open(0, true);
		Manager.Instance.SetBaseInfo(EnumList.BASEINFOTYPE.CashCount, 5);
		gacha_ShowItemBar bar = up.transform.Find("ItemBar").GetComponent<gacha_ShowItemBar>();
		Assert.False(gacha_ShowItemBar.GetLvUp(0, 0));
		bar.Init(0, 0, 0);
		// Init leaves elements 0 and 1 at 0 and 1. After 120 frames GetLvUp reports a level-up,
		// and W turns them into 1 and 0 at a cost of one of the 5 cash.
		Assert.Equal(new int[] { 0, 1 }, new int[] { Gun(0)[0], Gun(0)[1] });

		Engine.Run(120);
		Assert.True(gacha_ShowItemBar.GetLvUp(0, 1));
		Press(KeyCode.W);
		Assert.Equal(new int[] { 1, 0 }, new int[] { Gun(0)[0], Gun(0)[1] });
		Assert.Equal(4, Manager.Instance.GetBaseInfo(EnumList.BASEINFOTYPE.CashCount));
	}

	[Fact]
	public void TheTutorialShowsOnTheFirstVisitOnlyAndItsQUpgrades()
	{
		// With two cleared stages and the tutorial unfinished, its first panel shows. E then Q
		// closes it and upgrades once, and the finished flag survives Restart.
		up_Manager up = Open(2, false);
		Assert.True(up.Tuto_Upgread[0].activeSelf);
		Press(KeyCode.E);
		Press(KeyCode.Q);
		Assert.False(up.Tuto_Upgread[0].activeSelf);
		Assert.Equal(1, Gun(0)[2]);

		up = Restart();
		Assert.False(up.Tuto_Upgread[0].activeSelf);
	}

	[Fact]
	public void BackWithAOrEGoesToTheMap()
	{
		int maps = 0;
		Open(0, true);
		SceneManager.Register("Map", delegate { maps++; });
		Press(KeyCode.E);
		Assert.Equal(1, maps);

		Restart();
		Press(KeyCode.UpArrow);
		Press(KeyCode.A);
		Assert.Equal(2, maps);
		Assert.Equal(EnumList.MENU.Stage, Manager.Instance.GetMode());
	}
}
