/*
 * Start restarts the stage and keeps Manager.Instance in a field named Manager, which the tests
 * use instead of the type. The tests step frames with typed lines or Engine.Frame and compare
 * screen or world points through Near.
 */
using UnityEngine;
using Xunit;
using EnumList;

// The stage's helpers as the scene runs: the HUD's icons over the world (FollowText through the two cameras), the coins'
// flight, the shakes, Hide, the lamps and materials, the screen placement, the pad reader kept across a load.
public class SceneryTests : GameTest
{
	Manager Manager;

	void Start(string _equip)
	{
		StartStage(_equip);
		Manager = Manager.Instance;
	}

	/// <summary>
	/// Steps one frame at a time, up to _frames, until an object of T exists; gives null if none
	/// appeared, e.g. Wait&lt;RandomSize&gt;(60) stops on the frame the launcher's blast effect
	/// exists.
	/// </summary>
	T Wait<T>(int _frames) where T : Object
	{
		T found = null;
		for (int i = 0; i < _frames && found == null; i++)
		{
			Engine.Frame();
			found = Object.FindObjectOfType<T>();
		}
		return found;
	}

	/// <summary>
	/// Compares x and y only, each within _d; z is ignored, so screen points at different depths
	/// still match.
	/// </summary>
	static void Near(Vector3 _a, Vector3 _b, float _d)
	{
		Assert.InRange(_a.x, _b.x - _d, _b.x + _d);
		Assert.InRange(_a.y, _b.y - _d, _b.y + _d);
	}

	[Fact]
	public void TheLaunchersLoadGaugeFillsBesideThePlayerItsBlastShakesTheCameraAnEmptyGunShakesTheCount()
	{
		Start("0/5/0/0/-1");
		Type("W", "Q", "frames 17");
		Icon_GunLoad load = Manager.sc_IconGunLoad;
		Assert.Equal(30f, load.img_Amount.transform.localPosition.x);
		Assert.InRange(load.img_Amount.fillAmount, 0.22f, 0.26f);

		Transform cam = Manager.go_Camera[0].transform;
		// The blast shakes the camera off zero while its effect is scaled 1.4-1.6 evenly and
		// turned by a nonzero angle; 60 frames later the camera is back at zero and the load gauge
		// hidden.
		RandomSize fx = Wait<RandomSize>(60);
		Assert.NotEqual(Vector3.zero, cam.localPosition);
		Assert.InRange(fx.transform.localScale.x, 1.4f, 1.6f);
		Assert.Equal(fx.transform.localScale.x, fx.transform.localScale.y);
		Assert.InRange(fx.transform.eulerAngles.z, 0.01f, 360f);
		Type("frames 60");
		Assert.Equal(Vector3.zero, cam.localPosition);
		Assert.False(load.gameObject.activeSelf);

		Type("Q", "frames 75", "Q", "frames 75", "Q");
		Transform count = Manager.sc_ui_BulletCount.tm_ShakeTarget;
		Assert.NotEqual(Vector3.zero, count.localPosition);
		Type("frames 35");
		Assert.Equal(Vector3.zero, count.localPosition);
	}

	[Fact]
	public void TheCoinsFlyToTheHudMoneyTheirHitFxGoesAfterItsRealTimeTheBlastAfterItsScaledTime()
	{
		Start("0/5/0/0/-1");
		Type("Q", "frames 20", "W", "Q");
		Wait<MoveMoney>(90);
		MoveMoney[] coins = Manager.sc_MoveMoneyCtl.sc_ui_MoveMoneyList;
		Transform money = Manager.sc_Ui_InGameInfo.Label_MoneyCount.transform;
		Vector3[] last = new Vector3[coins.Length];
		Assert.True(Vector3.Distance(coins[0].transform.position, money.position) > 0.5f);
		// Steps until the money label leaves "0", noting every coin's position before each frame;
		// the first inactive coin's last noted position must lie within 0.1 of the label.
		for (int f = 0; f < 90 && money.GetComponent<UILabel>().text == "0"; f++)
		{
			for (int i = 0; i < coins.Length; i++)
				last[i] = coins[i].transform.position;
			Engine.Frame();
		}
		int done = 0;
		while (coins[done].gameObject.activeSelf)
			done++;
		Near(last[done], money.position, 0.1f);
		Assert.Equal("1", money.GetComponent<UILabel>().text);

		GameObject blast = Object.FindObjectOfType<RandomSize>().gameObject;
		GameObject hit = GameObject.Find("fx_MoneyHit(Clone)");
		Assert.True(hit != null);
		// At time scale 0, 31 frames remove the coin hit effect but not the blast, so the first
		// ends by real time and the second by scaled time; back at scale 1 the blast ends within
		// 60 frames.
		Manager.OnTimeScale(0f);
		Type("frames 31");
		Assert.True(hit == null);
		Assert.True(blast.activeSelf);
		Manager.OnTimeScale(1f);
		Type("frames 60");
		Assert.False(blast.activeSelf);
	}

	[Fact]
	public void TheKeyIconIsHeldOverTheKeyDoorThroughTheTwoCamerasUntilAKeyOpensIt()
	{
		Start("0/-1/0/0/-1");
		Icon_ItemKey icon = Object.FindObjectOfType<Icon_ItemKey>();
		Assert.True(icon.go_ImgList[0].activeSelf && !icon.go_ImgList[1].activeSelf);
		// The icon, drawn by the UI camera, must come within 1.5 px of where the game camera shows
		// the world point (4, 0.7); after a key is added, UpArrow opens the door and the icon
		// hides.
		Type("hold LeftArrow", "frames 150", "release LeftArrow", "frames 40", "hold LeftArrow", "frames 12", "release LeftArrow");
		Vector3 over = Manager.go_Camera[0].WorldToScreenPoint(new Vector3(4f, 0.7f, 0f));
		Near(Manager.go_Camera[1].WorldToScreenPoint(icon.transform.position), over, 1.5f);

		Manager.sc_InGameInfo.AddItemKey(TRIGGERITEMKEY.Key_0, 1);
		Type("UpArrow", "frames 10");
		Assert.False(icon.gameObject.activeSelf);
	}

	[Fact]
	public void AtTheCountdownTheHudNpcsBubbleShowsUnderItForThreeSeconds()
	{
		Start("0/-1/0/0/-1");
		SpeechBubble bubble = Manager.sc_SpeechBubbleList[0];
		// The bubble appears between frames 898 and 901 under tm_Dir[1], 0.1 below the HUD NPC, is
		// still up 175 frames later and gone 10 after that.
		Type("frames 898");
		Assert.False(bubble.tm_Img.gameObject.activeInHierarchy);
		Type("frames 3");
		Assert.True(bubble.tm_Img.gameObject.activeInHierarchy);
		Assert.Same(bubble.tm_Dir[1], bubble.tm_Img.parent);
		Near(bubble.transform.position, Manager.sc_Ui_InGameInfo.go_Img_Npc02.transform.position - new Vector3(0f, 0.1f, 0f), 0.01f);
		Type("frames 175");
		Assert.True(bubble.gameObject.activeSelf);
		Type("frames 10");
		Assert.False(bubble.gameObject.activeSelf);
	}

	[Fact]
	public void LampsSitOnTheirFloorsAndTheirLightsFromThePoolGoWithTheirGroup()
	{
		Start("0/-1/0/0/-1");
		IngameLightPos[] lamps = Manager.sc_MapCombineCheck.GetComponentsInChildren<IngameLightPos>(true);
		// Lamp 0 stands at 1.5 + 1.1 = 2.6 and lamp 1 at 0.9; lamp 0's pooled light is on 0.3
		// below it, while lamp 1 is inactive in its group and its light fx_Light_3 is off.
		Assert.Equal(1.5f + 1.1f, lamps[0].transform.position.y, 4);
		Assert.Equal(0.9f, lamps[1].transform.position.y, 4);
		Transform pool = PoolManager.Instance.tm_Unit;
		Assert.True(lamps[0].gameObject.activeInHierarchy && pool.Find("fx_Light_0").gameObject.activeSelf);
		Near(pool.Find("fx_Light_0").position, lamps[0].transform.position + new Vector3(0f, -0.3f, 0f), 0.001f);
		Assert.False(lamps[1].gameObject.activeInHierarchy || pool.Find("fx_Light_3").gameObject.activeSelf);
	}

	[Fact]
	public void ThePlayersPlaceAndTheStageColoursReachTheMaterialsAndTheBackgroundFollowsTheCamera()
	{
		Start("0/-1/0/0/-1");
		Type("hold LeftArrow", "frames 30", "release LeftArrow", "frames 30");
		Vector3 player = Manager.sc_Player.transform.position;
		Material back = Manager.sc_MapCombineCheck.GetComponentInChildren<LightValue>().GetComponent<Renderer>().sharedMaterial;
		// The background material takes the player's x, y + 0.5 and _Light 1; the IngameBgColor
		// material takes the first up and down colours of its list, and its x follows the game
		// camera.
		Assert.Equal(player.x, back.GetFloat("_PosX"));
		Assert.Equal(player.y + 0.5f, back.GetFloat("_PosY"));
		Assert.Equal(1, back.GetInt("_Light"));

		IngameBgColor bg = Object.FindObjectOfType<IngameBgColor>();
		Material mtl = bg.GetComponent<Renderer>().sharedMaterial;
		Assert.Equal(bg.info_ColorList.Color_Up[0], mtl.GetColor("_Color"));
		Assert.Equal(bg.info_ColorList.Color_Down[0], mtl.GetColor("_FogColor"));
		Assert.Equal(Manager.go_Camera[0].transform.position.x, bg.transform.position.x);
	}

	[Fact]
	public void ThePauseButtonAndTheDamageScreenArePlacedByTheScreenSize()
	{
		// Set before the stage starts: the pause button lands at 95% across and 92% up, and the
		// damage screen's y scale is 768/1024 × 16/9 = 0.75 × 1.778 ≈ 1.333.
		Screen.SetResolution(1024, 768, false);
		Start("0/-1/0/0/-1");
		Camera ui = Manager.go_Camera[1];
		Near(ui.WorldToScreenPoint(Manager.sc_Ui_InGameInfo.go_btn_Pause.transform.position), new Vector3(0.95f * 1024f, 0.92f * 768f, 0f), 1f);
		Manager.ShowDamageBg();
		Engine.Frame();
		Assert.Equal(768f / 1024f * 16f / 9f, Manager.sc_Ui_InGameInfo.go_img_DamageBg.transform.localScale.y, 4);
	}

	[Fact]
	public void ThePadReaderIsKeptWhenTheMapLoads()
	{
		Start("0/-1/0/0/-1");
		XInput pad = Object.FindObjectOfType<XInput>();
		// One frame after btn_GoMenu the HUD is gone, but the same XInput object remains and is
		// still XInput.Instance.
		Manager.btn_GoMenu();
		Engine.Frame();
		Assert.Null(Object.FindObjectOfType<ui_InGameInfo>());
		Assert.True(pad != null && XInput.Instance == pad);
	}

	[Fact]
	public void StageLevelSetChangesItsDataAssetAndSaveKeepsIt()
	{
		// Level 3 of Lv0 is turned off and saved, and GetInstance then reads false; the last line
		// sets it back to true without saving.
		StageLevel level = StageLevel.GetInstance();
		Assert.True(level.Lv0[3]);
		level.Set(0, 3, false);
		StageLevel.Save();
		Assert.False(StageLevel.GetInstance().Lv0[3]);
		level.Set(0, 3, true);
	}
}
