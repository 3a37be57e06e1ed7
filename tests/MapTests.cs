/*
 * Builds the map scene and checks its stage locks, clear marks, stage info stars and levels, panel
 * animations and camera drag. LoadMap registers Stage and Upgread with delegates that record the
 * name in Loaded before building, so a test can see which scene a click loaded; saves written
 * before LoadMap are what the map shows.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The map scene as the example builds it, clicked and dragged at screen points: stage 1 at 640,360 (each next stage
// 144 px to the right), the first cutscene 568,504; in the stage info the level rows 560,480 and 560,390, start
// 790,160, close 920,560; upgrade 1140,670.
public class MapTests : GameTest
{
	List<string> Loaded = new List<string>();

	Menu_MeshStageNum LoadMap()
	{
		SceneManager.Register("Stage", delegate { Loaded.Add("Stage"); StageScene.Build(); });
		SceneManager.Register("Upgread", delegate { Loaded.Add("Upgread"); UpgreadScene.Build(); });
		Commands.Start("Map");
		return Object.FindObjectOfType<Menu_MeshStageNum>();
	}

	[Fact]
	public void FreshSaveOpensOnlyStageOneAndTheFirstCutsceneAndOnlyOpenButtonsAnswerAClick()
	{
		Menu_MeshStageNum map = LoadMap();
		Assert.True(map.sc_StageBtn[0].go_img_Select.activeSelf);
		for (int i = 1; i < map.sc_StageBtn.Length; i++)
			Assert.True(map.sc_StageBtn[i].go_State[0].activeSelf, "stage " + (i + 1) + " locked");

		ui_StageBtn[] cut = map.sc_CutsceneBtn;
		Assert.True(cut[0].go_img_Cutscene.activeSelf && cut[1].go_State[0].activeSelf);
		Mouse.Click(568, 504);
		Assert.Equal(1, Manager.Instance.GetMaxCutsceneNum());

		// 784 is stage 2 (640 + 144), still locked on a fresh save, so its info panel must stay
		// shut.
		Mouse.Click(784, 360);
		Assert.False(map.sc_MapInfo.gameObject.activeSelf);
		Mouse.Click(640, 360);
		Assert.True(map.sc_MapInfo.gameObject.activeSelf);

		Mouse.Click(1140, 670);
		Assert.Equal(new string[] { "Upgread" }, Loaded.ToArray());
	}

	[Fact]
	public void StageButtonsShowTheLevelsClearedAndOpenTheStageAfterTheLastCleared()
	{
		// The second and third arguments pick stage and level: stage 0 cleared at level 0 and
		// stage 1 at level 1 give one and two clear marks. PP_MAXSTAGE_0 of 2 selects the third
		// button and leaves the fourth locked, and Engine.Reset makes the next map read these
		// saves.
		Manager.Instance.sc_InGameInfo.Save_StageStar(0, 0, 0, 1);
		Manager.Instance.sc_InGameInfo.Save_StageStar(0, 1, 1, 2);
		csKey.SetInt("PP_MAXSTAGE_0", 2);
		Engine.Reset();

		ui_StageBtn[] btn = LoadMap().sc_StageBtn;
		Assert.True(btn[0].go_ClearStar[0].activeSelf && btn[1].go_ClearStar[0].activeSelf && btn[1].go_ClearStar[1].activeSelf);
		Assert.False(btn[0].go_ClearStar[1].activeInHierarchy);
		Assert.False(btn[1].go_img_Select.activeSelf || btn[1].go_State[0].activeSelf);
		Assert.True(btn[2].go_img_Select.activeSelf);
		Assert.False(btn[2].go_ClearStar[0].activeSelf);
		Assert.True(btn[3].go_State[0].activeSelf);
		Assert.Equal("3", Object.FindObjectOfType<Menu_MeshStageNum>().Label_StarCount.text);
	}

	[Fact]
	public void StageInfoShowsSavedStarsAndOpenLevelsFliesTheStarJustWonAndStartsTheChosenLevel()
	{
		InGameInfo info = Manager.Instance.sc_InGameInfo;
		// Star values are bit sets (SaveTests reads 5 as the first and third star): 4 is the third
		// star already saved, AddStar 0 is the first star won just now, and SetObtainStar asks the
		// map to fly it.
		info.Save_StageStar(0, 0, 0, 4);
		info.CurrentStar_Init(0, 0, 0);
		info.AddStar(0, 0, 0, 0);
		info.Save_StageStar(0, 0, 0);
		info.Max_0_Stage = 1;
		Manager.Instance.SetObtainStar(true);

		ui_MapInfo mapInfo = LoadMap().sc_MapInfo;
		Engine.Run(12);
		UISprite[] star = mapInfo.img_Level0_Star;
		// Earned stars have blue 0 and the missing second one 0.5; only the newly won first star
		// flies, and 60 frames later its flight is over and the obtain flag cleared.
		Assert.Equal(new float[] { 0f, 0.5f, 0f }, new float[] { star[0].color.b, star[1].color.b, star[2].color.b });
		Assert.True(mapInfo.sc_MoveStar[0].gameObject.activeSelf);
		Assert.False(mapInfo.sc_MoveStar[2].gameObject.activeSelf);
		Engine.Run(60);
		Assert.False(mapInfo.sc_MoveStar[0].gameObject.activeSelf);
		Assert.False(info.GetObtainStar());
		Assert.True(mapInfo.go_ui_Level[1].activeSelf && !mapInfo.GetLockActive(1));
		Assert.False(mapInfo.go_ui_Level[2].activeSelf);

		// The second level row, then start, loads Stage at level 1 of stage 0.
		Mouse.Click(560, 390);
		Mouse.Click(790, 160);
		Assert.Equal(new string[] { "Stage" }, Loaded.ToArray());
		Assert.Equal(1, Manager.Instance.GetStageLv());
		Assert.Equal(0, Manager.Instance.GetCurrentStageNum());
	}

	[Fact]
	public void StageInfoPlaysStartIdleEndAndADragOnTheMapMovesTheCameraAndTheMenuOutAndBack()
	{
		Menu_MeshStageNum map = LoadMap();
		Mouse.Click(640, 360);
		Animation ani = map.sc_MapSelect.Ani;
		Assert.True(ani.IsPlaying("Start"));
		Engine.Run(45);
		Assert.True(ani.IsPlaying("Idle"));
		Mouse.Click(920, 560);
		Assert.True(ani.IsPlaying("End") && map.sc_MapInfo.gameObject.activeSelf);
		Engine.Run(30);
		Assert.False(map.sc_MapInfo.gameObject.activeSelf);

		Transform top = map.sc_TouchCamera.sc_Menu_TweenPos[0].transform;
		// A 300 px leftward drag moves the camera past x 4 and lifts the top menu above 330;
		// within 60 frames it tweens back to 310.
		Mouse.Drag(900, 200, 600, 200);
		Assert.True(map.sc_TouchCamera.transform.position.x > 4f);
		Assert.True(top.localPosition.y > 330f);
		Engine.Run(60);
		Assert.Equal(310f, top.localPosition.y);
	}
}
