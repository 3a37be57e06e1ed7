// The stage's pause screen under its UI root (InGamePause, opened by Manager.OnPause from Escape or the pad's START):
// a button a row (play, sound and music with their gauges, go to map), each with its select mark; go_UiRoot: the HUD's
// pause button, hidden while the window is shown; the blur on the game camera. Also on the stage's UI: the gun change
// key and the new gun mark on the gun change button (ui_Tuto, ui_CtlTypeChange), the frame counter (Etc_Fps).
using System.Globalization;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public static class PauseMenu
{
	static readonly InGamePause.BTNTYPE[] Rows = new InGamePause.BTNTYPE[] { InGamePause.BTNTYPE.GamePlay,
		InGamePause.BTNTYPE.Sound_Effect, InGamePause.BTNTYPE.Sound_Bgm, InGamePause.BTNTYPE.GoMap_GamePlay };
	// Text_Language rows (TextNum): play, sound, music, map.
	static readonly int[] RowText = new int[] { 10, 11, 12, 13 };

	// The pause object starts inactive, where FindObjectOfType does not look: the Manager is given it here.
	public static void Build(Manager _manager, Transform _ui)
	{
		InGamePause pause = Parts.UiMake("InGamePause", _ui, Vector3.zero).AddComponent<InGamePause>();
		pause.gameObject.SetActive(false);
		pause.sc_Blur = _manager.go_Camera[0].gameObject.AddComponent<BlurOptimized>();
		pause.sc_Blur.enabled = false;
		ui_InGameInfo hud = _ui.Find("ui_InGameInfo").GetComponent<ui_InGameInfo>();
		GameObject window = Parts.Sprite("Window", pause.transform, Vector3.zero).gameObject;
		window.SetActive(false);
		pause.go_UiRoot = new GameObject[] { hud.go_btn_Pause, window };
		Buttons(pause, window.transform);
		_manager.sc_InGamePause = pause;

		ui_CtlTypeChange key = OptionMenu.CtlHint("img_Key_GunChange", hud.go_BtnGunChange.transform, new Vector3(0f, 60f, 0f), "Y", "W");
		key.gameObject.AddComponent<ui_Tuto>().Type = ui_Tuto.TYPE.GunChange;
		Parts.Sprite("img_Tuto_NewGun", hud.go_BtnGunChange.transform, new Vector3(40f, 40f, 0f)).gameObject.AddComponent<ui_Tuto>().Type = ui_Tuto.TYPE.NewGun;
		OptionMenu.Fps(_ui);
		Parts.UiMake("PauseView", _ui, Vector3.zero).AddComponent<View>().pause = pause;
	}

	static void Buttons(InGamePause _pause, Transform _window)
	{
		_pause.go_BtnList = new GameObject[Rows.Length];
		_pause.go_BtnIcon = new GameObject[Rows.Length];
		for (int i = 0; i < Rows.Length; i++)
		{
			UISprite btn = Parts.Sprite("btn_" + Rows[i], _window, new Vector3(0f, 150f - i * 100f, 0f));
			OptionMenu.Text("Label", btn.transform, Vector3.zero, RowText[i]);
			_pause.go_BtnList[i] = btn.gameObject;
			_pause.go_BtnIcon[i] = Parts.Sprite("img_Select", btn.transform, new Vector3(-200f, 0f, 0f)).gameObject;
			_pause.ImgList.Add(new ListImg { Img = new UISprite[] { btn } });
			_pause.BtnTypeList.Add(Rows[i]);
		}
		_pause.img_Gauge_Sound = OptionMenu.Sprites("img_Gauge", _pause.go_BtnList[1].transform, 10);
		_pause.img_Gauge_Bgm = OptionMenu.Sprites("img_Gauge", _pause.go_BtnList[2].transform, 10);
	}

	// The pause screen as text, a line whenever it changes: time scale, blur, the rows (> the chosen one) and gauges.
	class View : TextView
	{
		public InGamePause pause;

		View() : base("pause: closed time=1")
		{
		}

		protected override string Line()
		{
			string time = "time=" + Time.timeScale.ToString(CultureInfo.InvariantCulture);
			if (!pause.go_UiRoot[1].activeInHierarchy)
				return "pause: closed " + time;
			string line = "pause: " + time + " blur=" + (pause.sc_Blur.enabled ? "on" : "off");
			for (int i = 0; i < pause.go_BtnList.Length; i++)
			{
				line += " | " + (pause.go_BtnIcon[i].activeSelf ? ">" : "") + pause.go_BtnList[i].GetComponentInChildren<UILabel>().text;
				if (i == 1 || i == 2)
					line += " " + OptionMenu.CountWhite(i == 1 ? pause.img_Gauge_Sound : pause.img_Gauge_Bgm);
			}
			return line;
		}
	}
}
