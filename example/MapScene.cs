// The "Map" scene: the stage map seen from above by a camera the mouse drags (TouchCamera) over the ground tagged
// MENU_MAP, a button for each stage and cutscene on it, and the NGUI layer: the top bar (stars, upgrade) that tweens
// out while dragging, and the stage info (ui_MapInfo, MapSelect). Stage i+1 lies at x = 2i; at the start the camera
// is over the stage to play, which is then at the screen's middle (1280x720, 72 px a unit; UI widgets in pixels
// from the middle).
using UnityEngine;

public static class MapScene
{
	/// <summary>
	/// Used twice: as the layer of the UI root and as the UICamera's event mask (1 &lt;&lt; 5 =
	/// 32), so that camera only sends NGUI events to objects on this layer.
	/// </summary>
	const int UiLayer = 5;

	public static void Build()
	{
		// The root stays inactive while it is built, so Unity holds back Awake and OnEnable on
		// every added component until all fields are wired and SetActive(true) runs at the end.
		GameObject root = new GameObject("Map");
		root.SetActive(false);
		Menu_MeshStageNum map = root.AddComponent<Menu_MeshStageNum>();
		Transform ui = UiRoot(root.transform);
		// The order matters. TopBar goes first because MapCamera needs its Menu_TweenPos, MapInfo
		// reads Label_StarCount, and OptionMenu.Build finds "btn_Upgread" under it. MapCamera must
		// run before OptionMenu.Build, which reads _map.sc_TouchCamera.sc_Camera.
		GameObject top = TopBar(map, ui);
		MapCamera(map, root.transform, top);
		Stages(map, root.transform);
		MapInfo(map, ui);
		OptionMenu.Build(map, ui, top);
		root.SetActive(true);
	}

	static Transform UiRoot(Transform _parent)
	{
		// The UI root sits 100 units up, clear of the map, which lies between the ground at y 0
		// and its camera at y 10.
		GameObject root = Parts.Make("UI Root", _parent, new Vector3(0f, 100f, 0f));
		root.layer = UiLayer;
		// At 2/720 a unit a widget's local position is in pixels. For example, the top bar at y
		// 310 lies 310 * 2/720 ≈ 0.86 units above the root, and the 720 px screen height spans 2
		// units.
		root.transform.localScale = Vector3.one * (2f / 720f);
		Camera camera = Parts.UiMake("Camera", root.transform, new Vector3(0f, 0f, -100f)).AddComponent<Camera>();
		camera.orthographicSize = 1f;
		// Depth 1 makes this camera draw after cameras of lower depth, so the UI is drawn over the
		// map view.
		camera.depth = 1f;
		camera.gameObject.AddComponent<UICamera>().eventReceiverMask = 1 << UiLayer;
		return root.transform;
	}

	static void MapCamera(Menu_MeshStageNum _map, Transform _parent, GameObject _top)
	{
		TouchCamera touch = Parts.Make("MapCamera", _parent, Vector3.zero).AddComponent<TouchCamera>();
		touch.sc_Camera = Parts.Make("Camera", touch.transform, new Vector3(0f, 10f, 0f)).AddComponent<Camera>();
		// A 90° turn about x makes the camera, 10 units above the map, look straight down. This is
		// why Describe reports its x and z.
		touch.sc_Camera.transform.localRotation = Quaternion.Euler(90f, 0f, 0f);
		// The UICamera lets NGUI raycast the stage buttons' boxes in the 3D map through this
		// camera.
		touch.sc_Camera.gameObject.AddComponent<UICamera>();
		touch.sc_Menu_TweenPos = new Menu_TweenPos[] { _top.GetComponent<Menu_TweenPos>() };
		_map.sc_TouchCamera = touch;

		// Centred at x 49 and 400 wide, the ground spans x -151 to 249, well past both ends of the
		// stage row at x = 2i.
		GameObject ground = Parts.Make("Ground", _parent, new Vector3(49f, 0f, 0f));
		ground.tag = "MENU_MAP";
		Parts.Box(ground, new Vector3(400f, 0.1f, 200f));
	}

	static void Stages(Menu_MeshStageNum _map, Transform _parent)
	{
		_map.sc_StageBtn = new ui_StageBtn[Info.StageMaxCount];
		for (int i = 0; i < _map.sc_StageBtn.Length; i++)
			_map.sc_StageBtn[i] = StageBtn("Stage_" + (i + 1), _parent, new Vector3(i * 2f, 0.5f, 0f), (i + 1).ToString());

		_map.sc_CutsceneBtn = new ui_StageBtn[Info.StageBlockCount];
		for (int i = 0; i < _map.sc_CutsceneBtn.Length; i++)
		{
			// Cutscene i sits at x 20i - 1, one unit before stage 10i + 1 at x 20i, and unlocks at
			// 10i. For example, i = 2 gives x 39 and StageUnLockNum 20.
			_map.sc_CutsceneBtn[i] = StageBtn("Cutscene_" + i, _parent, new Vector3(i * 20f - 1f, 0.5f, 2f), "");
			_map.sc_CutsceneBtn[i].StageUnLockNum = i * 10;
		}
	}

	// A stage (or cutscene) button as the prefab lays it out: circle, number, lock/open marks, a clear star a level.
	static ui_StageBtn StageBtn(string _name, Transform _parent, Vector3 _pos, string _num)
	{
		GameObject go = Parts.UiMake(_name, _parent, _pos);
		// The box gives the UICamera's raycast something to hit, so that UIButton's onClick
		// reaches btn_Click.
		Parts.Box(go, new Vector3(1f, 0.2f, 1f));
		ui_StageBtn btn = go.AddComponent<ui_StageBtn>();
		EventDelegate.Add(go.AddComponent<UIButton>().onClick, btn.btn_Click);
		btn.img_Circle = Parts.Sprite("img_Circle", go.transform, Vector3.zero);
		btn.Label_Num = Parts.Label("Label_Num", go.transform, Vector3.zero, _num);
		btn.go_img_Select = Parts.Sprite("img_Select", go.transform, Vector3.zero).gameObject;
		btn.go_img_Select.SetActive(false);
		// A new button starts locked: the lock mark (index 0) is shown and the open mark hidden.
		// Describe counts a stage as locked while index 0 is active.
		btn.go_State = new GameObject[] { Parts.Sprite("img_Lock", go.transform, Vector3.zero).gameObject, Parts.Sprite("img_Open", go.transform, Vector3.zero).gameObject };
		btn.go_State[1].SetActive(false);
		btn.go_StarParent = Parts.UiMake("StarParent", go.transform, new Vector3(0f, 0f, -0.6f));
		btn.go_ClearStar = new GameObject[Info.StageLvCount];
		for (int i = 0; i < Info.StageLvCount; i++)
		{
			// Star i sits at x 0.3i - 0.15, so the first two are at -0.15 and 0.15 and any more
			// carry on to the right.
			Transform slot = Parts.UiMake("Star_" + i, btn.go_StarParent.transform, new Vector3(i * 0.3f - 0.15f, 0f, 0f)).transform;
			btn.go_ClearStar[i] = Parts.Sprite("img_ClearStar", slot, Vector3.zero).gameObject;
		}
		btn.go_img_Cutscene = Parts.Sprite("img_Cutscene", go.transform, Vector3.zero).gameObject;
		btn.Depth_0 = new UISprite[] { btn.img_Circle };
		btn.Depth_1 = new UISprite[] { btn.go_State[0].GetComponent<UISprite>(), btn.go_State[1].GetComponent<UISprite>() };
		return btn;
	}

	// The star count and the upgrade button, moved out of the way while the map is dragged.
	static GameObject TopBar(Menu_MeshStageNum _map, Transform _ui)
	{
		GameObject top = Parts.UiMake("Top", _ui, Vector3.zero);
		Menu_TweenPos tween = top.AddComponent<Menu_TweenPos>();
		// At y 310 the bar is 50 px below the top edge at 360. EndPos 450 puts it past that edge,
		// out of view.
		tween.StartPos = new Vector3(0f, 310f, 0f);
		tween.EndPos = new Vector3(0f, 450f, 0f);
		_map.Label_StarCount = Parts.Label("Label_StarCount", top.transform, new Vector3(-500f, 0f, 0f), "0");
		// OptionMenu finds this button by the name "btn_Upgread", so renaming it breaks that
		// lookup.
		Parts.Button("btn_Upgread", top.transform, new Vector3(500f, 0f, 0f), new Vector3(160f, 60f, 1f), _map.btn_GoUpgread);
		return top;
	}

	// The stage info: a row a level (stars, lock, select), start and close; MapSelect animates it in and out.
	static void MapInfo(Menu_MeshStageNum _map, Transform _ui)
	{
		GameObject go = Parts.UiMake("MapInfo", _ui, Vector3.zero);
		go.SetActive(false);
		Animation ani = go.AddComponent<Animation>();
		// The clips hold only lengths and no curves. Playing them therefore takes time (0.7 s in,
		// 1 s idle, 0.5 s out) without moving anything.
		ani.AddClip(new AnimationClip { length = 0.7f }, "Start");
		ani.AddClip(new AnimationClip { length = 1f }, "Idle");
		ani.AddClip(new AnimationClip { length = 0.5f }, "End");
		_map.sc_MapSelect = go.AddComponent<MapSelect>();
		_map.sc_MapSelect.Ani = ani;
		ui_MapInfo info = go.AddComponent<ui_MapInfo>();
		_map.sc_MapInfo = info;

		LevelRows(_map, info, go.transform);
		Parts.Button("btn_Start", go.transform, new Vector3(150f, -200f, 0f), new Vector3(200f, 80f, 1f), _map.btn_StageStart);
		Parts.Button("btn_Close", go.transform, new Vector3(280f, 200f, 0f), new Vector3(60f, 60f, 1f), _map.btn_Close);

		// This reads the label TopBar made, so TopBar must have run before MapInfo.
		info.tm_StarPos = _map.Label_StarCount.transform;
		// Six move stars start hidden. InfoLine reports how many are active as "flying stars".
		info.sc_MoveStar = new MoveStar[6];
		for (int i = 0; i < info.sc_MoveStar.Length; i++)
		{
			GameObject star = Parts.Sprite("MoveStar_" + i, go.transform, Vector3.zero).gameObject;
			star.SetActive(false);
			info.sc_MoveStar[i] = star.AddComponent<MoveStar>();
			info.sc_MoveStar[i].go_Fx = Parts.UiMake("fx", star.transform, Vector3.zero);
		}
	}

	static void LevelRows(Menu_MeshStageNum _map, ui_MapInfo _info, Transform _parent)
	{
		// The four rows must match the four img_LevelN_Star fields set at the end and read back in
		// InfoLine.
		int count = 4;
		_info.go_ui_Level = new GameObject[count];
		_info.go_img_Lock = new GameObject[count];
		_info.go_img_LockOff = new GameObject[count];
		_info.go_img_Select = new GameObject[count];
		_info.Label_CM = new UILabel[count];
		_info.img_Bg = new UISprite[count];
		UISprite[][] stars = new UISprite[count][];
		for (int lv = 0; lv < count; lv++)
		{
			// The delegate captures this copy and not lv. With lv, every row would see the loop's
			// final value 4.
			int level = lv;
			// The row sits at 0 under its place: a refused click shakes it (ObjectShake) and leaves it at 0.
			Transform place = Parts.UiMake("LevelPos_" + lv, _parent, new Vector3(-80f, 120f - lv * 90f, 0f)).transform;
			UIButton row = Parts.Button("Level_" + lv, place, Vector3.zero, new Vector3(400f, 80f, 1f), delegate { _map.btn_SelectLevel(level); });
			Transform tm = row.transform;
			// Rows start hidden. InfoLine skips a row while it is inactive.
			row.gameObject.SetActive(false);
			_info.go_ui_Level[lv] = row.gameObject;
			_info.img_Bg[lv] = row.GetComponent<UISprite>();
			_info.go_img_Select[lv] = Parts.Sprite("img_Select", tm, Vector3.zero).gameObject;
			_info.go_img_Lock[lv] = Parts.Sprite("img_Lock", tm, new Vector3(-150f, 0f, 0f)).gameObject;
			_info.go_img_LockOff[lv] = Parts.Sprite("img_LockOff", tm, new Vector3(-150f, 0f, 0f)).gameObject;
			_info.Label_CM[lv] = Parts.Label("Label_CM", tm, new Vector3(-60f, 0f, 0f), "Lv " + (lv + 1));
			stars[lv] = new UISprite[3];
			for (int i = 0; i < 3; i++)
			{
				stars[lv][i] = Parts.Sprite("img_Star_" + i, tm, new Vector3(50f + i * 50f, 0f, 0f));
				if (lv == 1)
					Parts.Sprite("img_Star", stars[lv][i].transform, new Vector3(0f, 20f, 0f));
			}
		}
		_info.img_Level0_Star = stars[0];
		_info.img_Level1_Star = stars[1];
		_info.img_Level2_Star = stars[2];
		_info.img_Level3_Star = stars[3];
	}

	// What the map shows, for the typed commands: the camera, the stages open (state, cleared level), the stage info.
	public static string Describe()
	{
		Manager manager = Manager.Instance;
		Menu_MeshStageNum map = Object.FindObjectOfType<Menu_MeshStageNum>();
		if (map == null)
			return "no map: mode=" + manager.GetMode() + " stage=" + (manager.GetCurrentStageNum() + 1) + " lv=" + manager.GetStageLv();

		Vector3 cam = map.sc_TouchCamera.transform.position;
		// The top value reads 310 while the bar is in place and 450 once it has tweened out.
		string line = "map: camera=" + Commands.Format(cam.x) + "," + Commands.Format(cam.z) + " stars=" + map.Label_StarCount.text + " top=" + Commands.Format(map.sc_TouchCamera.sc_Menu_TweenPos[0].transform.localPosition.y);
		int locked = 0;
		for (int i = 0; i < map.sc_StageBtn.Length; i++)
		{
			ui_StageBtn btn = map.sc_StageBtn[i];
			// Stages with the lock mark up are only counted. Each other stage is listed as open or
			// select, with its clear marks.
			if (btn.go_State[0].activeSelf)
				locked++;
			else
				line += " | stage " + (i + 1) + (btn.go_img_Select.activeSelf ? " select" : " open") + " clear=" + ClearMarks(btn);
		}
		line += " | locked " + locked;
		// The info part appears only while the MapInfo object is active in the hierarchy.
		if (map.sc_MapInfo.gameObject.activeInHierarchy)
			line += " | info " + InfoLine(map.sc_MapInfo);
		return line;
	}

	static string ClearMarks(ui_StageBtn _btn)
	{
		string marks = string.Empty;
		for (int i = 0; i < _btn.go_ClearStar.Length; i++)
			marks += _btn.go_ClearStar[i].activeInHierarchy ? "*" : "-";
		return marks;
	}

	static string InfoLine(ui_MapInfo _info)
	{
		string line = string.Empty;
		// These are in level order, so stars[lv] matches row lv.
		UISprite[][] stars = new UISprite[][] { _info.img_Level0_Star, _info.img_Level1_Star, _info.img_Level2_Star, _info.img_Level3_Star };
		for (int lv = 0; lv < _info.go_ui_Level.Length; lv++)
		{
			if (!_info.go_ui_Level[lv].activeSelf)
				continue;
			line += "lv" + lv + (_info.GetLockActive(lv) ? " locked " : " open ") + (_info.go_img_Select[lv].activeSelf ? "selected " : "");
			for (int i = 0; i < 3; i++)
				line += stars[lv][i].color.b < 0.1f ? "*" : "-";
			line += "; ";
		}
		int flying = 0;
		for (int i = 0; i < _info.sc_MoveStar.Length; i++)
		{
			if (_info.sc_MoveStar[i].gameObject.activeSelf)
				flying++;
		}
		// A result looks like "lv0 open selected **-; lv1 locked ---; flying stars 2".
		return line + "flying stars " + flying;
	}
}
