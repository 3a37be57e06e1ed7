/*
 * Checks the save layer without running a stage: the file round trip, star bits, gun stats taken
 * from the inventory, and in NewGameTests the new game's defaults, what a new run after
 * Engine.Reset reads back from the same data folder, and what GameReset clears.
 */
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
	[Fact]
	public void SaveStringRoundTripsThroughFileSaveLoadAndIsNotPlainText()
	{
		FileSaveLoad.CreateSaveDir();
		FileSaveLoad.Save_ChrBaseInfo("125/3/0/7");

		// The file's raw bytes, read as UTF-8, must not contain the string, yet Load_ChrBaseInfo
		// gives it back whole.
		string onDisk = Encoding.UTF8.GetString(File.ReadAllBytes(FileSaveLoad.SavePath + "BaseInfo.dat"));
		Assert.DoesNotContain("125/3/0/7", onDisk);
		Assert.Equal("125/3/0/7", FileSaveLoad.Load_ChrBaseInfo());
	}

	[Fact]
	public void StarsPackIntoBitsAndComeBackFromTheSave()
	{
		InGameInfo info = Manager.Instance.sc_InGameInfo;
		// Each AddStar index is a bit: stars 0 and 2 make 1 + 4 = 5, which GetStar_bool reads as
		// true, false, true.
		info.CurrentStar_Init(0, 0, 12);
		info.AddStar(0, 0, 12, 0);
		Assert.Equal(5, info.AddStar(0, 0, 12, 2));
		info.Save_StageStar(0, 0, 12);

		// A second InGameInfo loads from the save, so the 5 proves Save_StageStar wrote it; stage
		// 11, never saved, gives 0.
		InGameInfo loaded = new GameObject("other").AddComponent<InGameInfo>();
		loaded.Load_StageStar();
		Assert.Equal(5, loaded.GetStageStar(0, 0, 12));
		Assert.Equal(new bool[] { true, false, true }, Info.GetStar_bool(loaded.GetStageStar(0, 0, 12)));
		Assert.Equal(0, loaded.GetStageStar(0, 0, 11));
	}

	[Fact]
	public void GunStatFollowsTheUpgradeLevelInTheInventory()
	{
		float[] stat = InGameInfo.GetChr0_GunStat(EnumList.EQUIPWEAPON.Gun_0, 0);
		Assert.Equal(10f, stat[(int)EnumList.GUNSTAT.Power]);
		Assert.Equal(14f, stat[(int)EnumList.GUNSTAT.PowerPlus]);
		Assert.Equal(12f, stat[(int)EnumList.GUNSTAT.BulletCount]);

		// Raising this inventory entry to 2 lifts Power from 10 to 14 and leaves BulletCount at
		// 12.
		Manager.Instance.sc_InGameInfo.Inventory[0, 0, 0, 2] = 2;
		stat = InGameInfo.GetChr0_GunStat(EnumList.EQUIPWEAPON.Gun_0, 0);
		Assert.Equal(14f, stat[(int)EnumList.GUNSTAT.Power]);
		Assert.Equal(12f, stat[(int)EnumList.GUNSTAT.BulletCount]);
	}
}

public class NewGameTests : GameTest
{
	[Fact]
	public void NewGameWritesTheFirstFilesAndTheNextStartReadsBackWhatChanged()
	{
		Manager manager = Manager.Instance;
		Assert.Equal(0, manager.GetItemEquipInfo(EnumList.EQUIPWEAPON.Gun_0));
		Assert.Equal(-1, manager.GetItemEquipInfo(EnumList.EQUIPWEAPON.Gun_1));
		Assert.Equal(0, manager.GetInventory(0, (int)EnumList.INVENTYPE.Weapon_0, 0)[0]);
		Assert.Equal(-1, manager.GetInventory(0, (int)EnumList.INVENTYPE.Weapon_0, 1)[0]);
		manager.SetBaseInfo(EnumList.BASEINFOTYPE.Money_0, 30, true);
		manager.Save_BaseInfo();
		FileSaveLoad.SetTuto(EnumList.TUTOLIST.GunChange, true);

		// Engine.Reset starts a new run on the same data folder, so the saved money of 30 and the
		// tutorial flag come back.
		Engine.Reset();
		Assert.Equal(30, Manager.Instance.GetBaseInfo(EnumList.BASEINFOTYPE.Money_0));
		Assert.True(FileSaveLoad.GetTuto(EnumList.TUTOLIST.GunChange));
	}

	[Fact]
	public void GameResetDeletesTheSaveAndStartsANewGame()
	{
		Manager manager = Manager.Instance;
		manager.SetBaseInfo(EnumList.BASEINFOTYPE.Money_0, 30, true);
		manager.Save_BaseInfo();
		FileSaveLoad.SetTuto(EnumList.TUTOLIST.GunChange, true);

		// GameReset clears money and tutorial flag both in memory and in the save, so the next run
		// still reads 0.
		manager.GameReset();
		Assert.Equal(0, manager.GetBaseInfo(EnumList.BASEINFOTYPE.Money_0));
		Assert.False(FileSaveLoad.GetTuto(EnumList.TUTOLIST.GunChange));
		Engine.Reset();
		Assert.Equal(0, Manager.Instance.GetBaseInfo(EnumList.BASEINFOTYPE.Money_0));
	}
}
