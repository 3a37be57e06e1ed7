// The map's menus under its UI root: the top bar's btn_Option opens the menu (Menu_Option: start, load, option, exit)
// and its option screen (screen mode, resolution, controller, sound, music, language, save data), read by the keys;
// the map's hints (Menu, ui_Tuto) on the stage to play and on the upgrade button; the review prompt (Menu_Review) that
// Menu opens at the map's start; the frame counter (Etc_Fps). Labels read their text from the Text_Language sheet
// (ui_NguiText_Localization, TextNum = sheet row + 2); key hints show the pad's or the keyboard's key (ui_CtlTypeChange).
using System.Globalization;
using UnityEngine;

public static class OptionMenu
{
	// Text_Language rows (TextNum) of the menu rows and of the option rows.
	static readonly int[] MenuText = new int[] { 2, 9, 3, 4 };
	static readonly int[] OptionText = new int[] { 14, 15, 16, 11, 12, 17, 18 };
	static readonly string[] ScreenNames = new string[] { "Full screen", "Window" };
	static readonly string[] Languages = new string[] { "English", "中文", "日本語", "Русский" };

	public static void Build(Menu_MeshStageNum _map, Transform _ui, GameObject _top)
	{
		Menu menu = Hints(_ui, _top.transform.Find("btn_Upgread"));
		Menu_Option option = Option(menu, _ui, _top);
		menu.sc_Review = Review(_ui, _map.sc_TouchCamera.sc_Camera.transform);
		UIButton btn = Parts.Button("btn_Option", _top.transform, new Vector3(320f, 0f, 0f), new Vector3(160f, 60f, 1f), option.Open);
		Text("Label", btn.transform, Vector3.zero, 3);
		Fps(_ui);
		View view = Parts.UiMake("OptionView", _ui, Vector3.zero).AddComponent<View>();
		view.option = option;
		view.review = menu.sc_Review;
	}

	// The start hint over the stage to play (until one is cleared), the upgrade alarm and the upgrade hint (below stage 3).
	static Menu Hints(Transform _ui, Transform _upgread)
	{
		Menu menu = Parts.UiMake("Menu", _ui, Vector3.zero).AddComponent<Menu>();
		menu.go_Tuto_Start = Parts.Sprite("img_Tuto_Start", menu.transform, new Vector3(0f, 60f, 0f)).gameObject;
		menu.go_Alram_Upgread = Parts.Sprite("img_Alram_Upgread", _upgread, new Vector3(70f, 20f, 0f)).gameObject;
		ui_Tuto tuto = Parts.Sprite("img_Tuto_Upgread", _upgread, new Vector3(0f, -60f, 0f)).gameObject.AddComponent<ui_Tuto>();
		tuto.Type = ui_Tuto.TYPE.MaxStageHide;
		tuto.Value = 3;
		return menu;
	}

	// ui_Root: the top bar, hidden while the window (over the map, its backdrop takes the clicks) is open.
	static Menu_Option Option(Menu _menu, Transform _ui, GameObject _top)
	{
		GameObject go = Parts.Sprite("Menu_Option", _ui, new Vector3(0f, 0f, -10f)).gameObject;
		go.SetActive(false);
		Parts.Box(go, new Vector3(1280f, 720f, 1f));
		Menu_Option option = go.AddComponent<Menu_Option>();
		option.ui_Root = new GameObject[] { _top, go };
		option.sc_Menu = _menu;
		option.Label_MenuList = new UILabel[MenuText.Length];
		option.go_img_MenuArrow = new GameObject[MenuText.Length];
		for (int i = 0; i < MenuText.Length; i++)
		{
			option.Label_MenuList[i] = Text("Label_Menu_" + i, go.transform, new Vector3(0f, 150f - i * 100f, 0f), MenuText[i]);
			option.go_img_MenuArrow[i] = Parts.Sprite("img_MenuArrow", option.Label_MenuList[i].transform, new Vector3(-200f, 0f, 0f)).gameObject;
		}
		OptionRows(option, Parts.Sprite("OptionList", go.transform, Vector3.zero).transform);
		CtlHint("Keys", go.transform, new Vector3(0f, -330f, 0f), "A_B", "A_E");
		return option;
	}

	// A row an option: its name, the left/right mark when chosen, and what it shows.
	static void OptionRows(Menu_Option _option, Transform _list)
	{
		_option.go_OptionBtn = _list.gameObject;
		Transform[] row = new Transform[OptionText.Length];
		_option.tm_OptionList = row;
		_option.img_OptionList = new UISprite[row.Length];
		_option.go_OptionCtlList = new GameObject[row.Length];
		for (int i = 0; i < row.Length; i++)
		{
			_option.img_OptionList[i] = Parts.Sprite("Option_" + i, _list, new Vector3(0f, 240f - i * 80f, 0f));
			row[i] = _option.img_OptionList[i].transform;
			_option.go_OptionCtlList[i] = Parts.Sprite("img_LeftRight", row[i], new Vector3(150f, 0f, 0f)).gameObject;
			Text("Label_Name", row[i], new Vector3(-250f, 0f, 0f), OptionText[i]);
		}
		_option.Label_Screen = Labels(row[0], ScreenNames);
		_option.Label_Resolution = Parts.Label("Label_Resolution", row[1], new Vector3(150f, 0f, 0f), "");
		_option.img_Resolution = Sprites("img_Resolution", row[1], 7);
		_option.img_ControllerType = new UISprite[] { Parts.Sprite("Pad", row[2], Vector3.zero), Parts.Sprite("Keyboard", row[2], new Vector3(100f, 0f, 0f)) };
		_option.img_Gauge_Sound = Sprites("img_Gauge", row[3], 10);
		_option.img_Gauge_Bgm = Sprites("img_Gauge", row[4], 10);
		_option.Label_Language = Labels(row[5], Languages);
		_option.Label_SaveData = Labels(row[6], new string[] { "Keep", "Delete" });
		TweenRotation shake = _option.Label_SaveData[1].gameObject.AddComponent<TweenRotation>();
		shake.style = UITweener.Style.PingPong;
		shake.duration = 0.2f;
		shake.from = new Vector3(0f, 0f, -5f);
		shake.to = new Vector3(0f, 0f, 5f);
		_option.go_KeyImg_SaveData = CtlHint("KeyImg_SaveData", row[6], new Vector3(300f, 0f, 0f), "A", "A").gameObject;
	}

	// go_EffectCamera: the map's effect camera, off while the prompt is up.
	static Menu_Review Review(Transform _ui, Transform _mapCamera)
	{
		GameObject go = Parts.UiMake("Menu_Review", _ui, new Vector3(0f, 0f, -20f));
		go.SetActive(false);
		Parts.Box(Parts.Sprite("img_Bg", go.transform, new Vector3(0f, 0f, 5f)).gameObject, new Vector3(1280f, 720f, 1f));
		Menu_Review review = go.AddComponent<Menu_Review>();
		review.go_EffectCamera = Parts.UiMake("Camera_Effect", _mapCamera, Vector3.zero);
		review.go_EffectCamera.AddComponent<Camera>();
		Text("Label_Title", go.transform, new Vector3(0f, 100f, 0f), 19);
		Text("Label", Parts.Button("btn_Review", go.transform, new Vector3(-120f, -100f, 0f), new Vector3(200f, 80f, 1f), review.btn_Review).transform, Vector3.zero, 19);
		Text("Label", Parts.Button("btn_Close", go.transform, new Vector3(120f, -100f, 0f), new Vector3(200f, 80f, 1f), review.btn_Close).transform, Vector3.zero, 20);
		return review;
	}

	// A label that reads its text from the Text_Language sheet in the chosen language.
	internal static UILabel Text(string _name, Transform _parent, Vector3 _localPos, int _textNum)
	{
		UILabel label = Parts.Label(_name, _parent, _localPos, "");
		label.gameObject.AddComponent<ui_NguiText_Localization>().TextNum = _textNum;
		return label;
	}

	// A key hint: the pad's key and the keyboard's; the one Manager.CtlTypeNum names is shown (0 pad, 1 keyboard).
	internal static ui_CtlTypeChange CtlHint(string _name, Transform _parent, Vector3 _localPos, string _pad, string _key)
	{
		ui_CtlTypeChange ctl = Parts.UiMake(_name, _parent, _localPos).AddComponent<ui_CtlTypeChange>();
		ctl.go_CtlList = new GameObject[] { Parts.Sprite("img_Pad_" + _pad, ctl.transform, Vector3.zero).gameObject,
			Parts.Sprite("img_Key_" + _key, ctl.transform, Vector3.zero).gameObject };
		return ctl;
	}

	// The frame rate in the corner, only in TESTMODE (Etc_Fps hides itself otherwise).
	internal static void Fps(Transform _ui)
	{
		Etc_Fps fps = Parts.UiMake("Etc_Fps", _ui, new Vector3(-600f, -340f, 0f)).AddComponent<Etc_Fps>();
		fps.Label_Fps = fps.gameObject.AddComponent<UILabel>();
	}

	internal static UISprite[] Sprites(string _name, Transform _parent, int _count)
	{
		UISprite[] list = new UISprite[_count];
		for (int i = 0; i < _count; i++)
			list[i] = Parts.Sprite(_name + "_" + i, _parent, new Vector3(100f + i * 30f, 0f, 0f));
		return list;
	}

	static UILabel[] Labels(Transform _parent, string[] _texts)
	{
		UILabel[] list = new UILabel[_texts.Length];
		for (int i = 0; i < _texts.Length; i++)
			list[i] = Parts.Label("Label_" + i, _parent, new Vector3(100f + i * 120f, 0f, 0f), _texts[i]);
		return list;
	}

	internal static int CountWhite(UIWidget[] _list)
	{
		int count = 0;
		for (int i = 0; i < _list.Length; i++)
		{
			if (IsWhite(_list[i]))
				count++;
		}
		return count;
	}

	// The one shown white (the others grey).
	static int Chosen(UIWidget[] _list)
	{
		for (int i = 0; i < _list.Length; i++)
		{
			if (IsWhite(_list[i]))
				return i;
		}
		return 0;
	}

	static bool IsWhite(UIWidget _widget)
	{
		return _widget.color.r > 0.9f && _widget.color.b > 0.9f;
	}

	internal static string Shown(ui_CtlTypeChange _ctl)
	{
		for (int i = 0; i < _ctl.go_CtlList.Length; i++)
		{
			if (_ctl.go_CtlList[i].activeSelf)
				return _ctl.go_CtlList[i].name;
		}
		return "-";
	}

	// The menus as text, a line whenever they change: the menu rows or the option rows (> the chosen one), the key hint.
	class View : TextView
	{
		public Menu_Option option;
		public Menu_Review review;
		const string Closed = "menu: closed";

		View() : base(Closed)
		{
		}

		protected override string Line()
		{
			if (review.gameObject.activeSelf)
				return "review: open | btn_Review 520,260 | btn_Close 760,260";
			if (!option.gameObject.activeSelf)
				return Closed;
			string line = option.go_OptionBtn.activeSelf ? "options:" + Options() : "menu:" + Menu();
			return line + " | keys " + Shown(option.transform.Find("Keys").GetComponent<ui_CtlTypeChange>());
		}

		string Menu()
		{
			string line = string.Empty;
			for (int i = 0; i < option.Label_MenuList.Length; i++)
				line += (option.Label_MenuList[i].fontSize == 100 ? " >" : " ") + option.Label_MenuList[i].text;
			return line;
		}

		string Options()
		{
			string line = string.Empty;
			for (int i = 0; i < option.tm_OptionList.Length; i++)
			{
				Transform row = option.tm_OptionList[i];
				line += (i > 0 ? " |" : "") + (row.localScale.x > 1f ? " >" : " ") + row.Find("Label_Name").GetComponent<UILabel>().text + " " + Value(i);
			}
			return line;
		}

		string Value(int _row)
		{
			switch (_row)
			{
			case 0: return option.Label_Screen[Chosen(option.Label_Screen)].text;
			case 1: return option.Label_Resolution.text + " (screen " + Screen.width + "x" + Screen.height + ")";
			case 2: return option.img_ControllerType[Chosen(option.img_ControllerType)].name;
			case 3: return CountWhite(option.img_Gauge_Sound).ToString(CultureInfo.InvariantCulture);
			case 4: return CountWhite(option.img_Gauge_Bgm).ToString(CultureInfo.InvariantCulture);
			case 5: return option.Label_Language[Chosen(option.Label_Language)].text;
			default: return option.go_KeyImg_SaveData.activeSelf ? "Delete? (A resets)" : "Keep";
			}
		}
	}
}
