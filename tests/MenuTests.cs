/*
 * Checks what each menu choice changes at once and what a new run after Engine.Reset still shows,
 * since the choices are kept in the test's data folder: sound level, controller type, language and
 * screen size. Two further tests cover the new-gun mark and the review prompt, whose store link is
 * read from the console.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stage's pause screen (Escape) and the map's menus as the example builds them, driven by the keys their own
// KeyInput reads (a key, then 8 frames: the menus take a key every 0.1 s). btn_Option at 960,670; the review prompt's
// button at 520,260.
public class MenuTests : GameTest
{
	static void Key(KeyCode _key)
	{
		Engine.Press(_key);
		Engine.Run(8);
	}

	static InGamePause StartStageAndPause()
	{
		Commands.Start("Stage");
		Key(KeyCode.Escape);
		return Manager.Instance.sc_InGamePause;
	}

	[Fact]
	public void PauseStopsTheStageItsSoundGaugeOutlivesARestartPlayResumesAndMapLeaves()
	{
		InGamePause pause = StartStageAndPause();
		Assert.Equal(0f, Time.timeScale);
		Assert.True(pause.sc_Blur.enabled);
		// DownArrow moves to row 1, where LeftArrow lowers the sound one step; UpArrow returns to
		// the first row, where A resumes play at time scale 1.
		Key(KeyCode.DownArrow);
		Assert.Equal(Vector3.one, pause.go_BtnList[1].transform.localScale);
		Assert.Equal(Color.gray, pause.ImgList[0].Img[0].color);
		Key(KeyCode.LeftArrow);
		Key(KeyCode.UpArrow);
		Key(KeyCode.A);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(EnumList.MENU.GamePlay, Manager.Instance.GetMode());

		Engine.Reset();
		pause = StartStageAndPause();
		// The lowered sound survives the restart: segment 8 stays white and 9 is gray. Three
		// DownArrows reach the map row, where A loads the map.
		Assert.Equal(Color.white, pause.img_Gauge_Sound[8].color);
		Assert.Equal(Color.gray, pause.img_Gauge_Sound[9].color);
		Key(KeyCode.DownArrow);
		Key(KeyCode.DownArrow);
		Key(KeyCode.DownArrow);
		Key(KeyCode.A);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<Menu_MeshStageNum>());
	}

	[Fact]
	public void OptionsChangeTheControllerAndTheLanguageOfTheLabelsAndTheNextRunKeepsThem()
	{
		Commands.Start("Map");
		Mouse.Click(960, 670);
		Engine.Run(8);
		Key(KeyCode.DownArrow);
		Key(KeyCode.A);
		Key(KeyCode.DownArrow);
		Key(KeyCode.DownArrow);
		Key(KeyCode.RightArrow);
		ui_CtlTypeChange keys = GameObject.Find("Keys").GetComponent<ui_CtlTypeChange>();
		Assert.True(keys.go_CtlList[1].activeSelf && !keys.go_CtlList[0].activeSelf);
		Key(KeyCode.DownArrow);
		Key(KeyCode.DownArrow);
		Key(KeyCode.DownArrow);
		Key(KeyCode.RightArrow);
		// The new language shows on the labels at once, and the next run reads both the controller
		// and the language back.
		Assert.Equal("语言", GameObject.Find("Option_5").transform.Find("Label_Name").GetComponent<UILabel>().text);

		Engine.Reset();
		Commands.Start("Map");
		Assert.Equal(1, Manager.Instance.CtlTypeNum);
		Assert.Equal("选项", GameObject.Find("btn_Option").GetComponentInChildren<UILabel>().text);
	}

	[Fact]
	public void TheScreenChosenInTheOptionsIsBackOnTheNextRunAndItsRowShowsIt()
	{
		Commands.Start("Map");
		Mouse.Click(960, 670);
		Engine.Run(8);
		Key(KeyCode.DownArrow);
		Key(KeyCode.A);
		Key(KeyCode.RightArrow);
		Menu_Option option = UnityEngine.Object.FindObjectOfType<Menu_Option>();
		Assert.Equal(Color.white, option.Label_Screen[1].color);
		Key(KeyCode.DownArrow);
		Key(KeyCode.RightArrow);

		Engine.Reset();
		Commands.Start("Map");
		// The chosen screen is saved, so the next run applies 1024 × 576 windowed.
		Assert.Equal(new object[] { 1024, 576, false }, new object[] { Screen.width, Screen.height, Screen.fullScreen });
	}

	[Fact]
	public void TheNewGunMarkGoesAtTheFirstGunChange()
	{
		StartStage("0/1/0/0/-1");
		Assert.NotNull(GameObject.Find("img_Tuto_NewGun"));
		Type("W", "frames 2");
		Assert.Null(GameObject.Find("img_Tuto_NewGun"));
	}

	[Fact]
	public void TheReviewPromptOpensOnTheTwelfthMapOpenOnlyAndItsButtonOpensTheStore()
	{
		// Only the twelfth map open shows the review prompt. Console.Out is swapped for a
		// StringWriter around the click and restored before the asserts, because the store link is
		// checked in the console output; the click also sets the Review tutorial flag, so a
		// further open shows no prompt.
		for (int i = 1; i <= 12; i++)
		{
			Commands.Start("Map");
			Assert.Equal(i == 12, UnityEngine.Object.FindObjectOfType<Menu_Review>() != null);
		}
		TextWriter stdout = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Mouse.Click(520, 260);
		Console.SetOut(stdout);
		Assert.Contains("OpenURL: market://", log.ToString());
		Assert.True(FileSaveLoad.GetTuto(EnumList.TUTOLIST.Review));
		Commands.Start("Map");
		Assert.Null(UnityEngine.Object.FindObjectOfType<Menu_Review>());
	}
}
