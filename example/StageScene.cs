// The "Stage" scene, laid out as a stage file would: the Manager's scene links, the cameras, the HUD, HpList, PoolManager,
// IconList, a small level of BoxColliders grouped under MapCombineCheck, the PlayerStartPoint and the player.
// Floor n stands at y = 1.5 n (Info.GetFloorNum). The level, x from left to right:
//   Wall_L -1..0 | low ground 0..6 of floor 0 with PushBox at 2..2.8 | Wall_Climb 6..7 (CLIMB, its top is floor 1)
//   | Floor_1 7..15 over a room of floor 0 | Wall_R 15..16 | the end of floor 0 16..23 | Wall_End 23..24.
//   Ground_0 (floor 0) runs from -1 to 24.
// The player starts on floor 1 at x 11 facing right; the ledge at x 6 drops to the low ground. On floor 1, a door
// (LifeObj, 3 HP) in the back wall at x 9; ZombiePoints at x 13.5 (Zombie_000) and 14.5 (Zombie_001, finish mode);
// 20 s after the start (a 5 s countdown on the HUD) LifeObj_Spawn_0 lets out Zombie_000, 003 (jump) and 002 (boom)
// at x 8.2..8.8. Floor_1's piece 7..8 is a hatch (LifeObj HammerDown, 1 HP) into the room below; landing there lets
// out the star zombie at x 13.5; ZS_EventBoom (its area x 10..11) blasts x 12..15 and then takes Wall_R's foot (below
// floor 1) away. Past it a friendly NPC (x 17), a zombie (19.5), the stage's end (ZS_EventEnd, x 21..22) and an enemy
// NPC (22.5). Two cash boxes (x 10, 18), one shown. A key door at x 4 of the low ground (its key icon over it on the HUD),
// lamps at x 12 (floor 1) and 19 (floor 0); the background follows the camera.
using System;
using System.Collections.Generic;
using UnityEngine;
using EnumList;

public static class StageScene
{
	/// <summary>
	/// Floor 1 stands at y 1.5.
	/// </summary>
	public static readonly Vector3 StartPos = new Vector3(11f, 1.5f, 0f);

	// Written into the scene by MapCombineCheck's editor step (OnBlockCheck) for this level: (start x, end x) a block.
	static readonly Vector2[][] FloorBlocks = new Vector2[][] {
		new Vector2[] { new Vector2(0f, 7.07f), new Vector2(7.07f, 16.07f), new Vector2(16.07f, 24.07f), new Vector2(24.07f, 100f) },
		new Vector2[] { new Vector2(0f, 16.07f), new Vector2(16.07f, 24.07f), new Vector2(24.07f, 100f) },
		new Vector2[] { new Vector2(0f, 16.07f), new Vector2(16.07f, 24.07f), new Vector2(24.07f, 100f) },
		new Vector2[] { new Vector2(0f, 100f) } };

	/// <summary>
	/// Five groups at x 0, 8, 16, 24 and 32, one for every 8 units.
	/// </summary>
	const int GroupCount = 5;

	static List<GameObject> Roots = new List<GameObject>();
	static ui_IngameTimer Timer;
	static Icon_ItemKey KeyIcon;

	// Objects are built inactive and wired, then switched on together: Awake sees the fields set, as on a scene load.
	public static void Build()
	{
		// Roots holds only this build's roots, so the loop at the end switches on nothing from an
		// earlier build.
		Roots.Clear();
		Manager manager = Manager.Instance;
		// The save is changed before the player is built, so the player takes the equipment at the
		// start.
		Equip(Environment.GetEnvironmentVariable("EQUIP"));
		// The UI camera slot stays null until the UI root exists. Hud and Buttons read
		// go_Camera[1], so it must be set before they run.
		manager.go_Camera = new Camera[] { GameCamera(), null };
		manager.tm_PosList = new Transform[] { Parts.Make("tm_Pos_0", manager.go_Camera[0].transform, new Vector3(-3f, 2f, 10f)).transform };
		Background(manager.go_Camera[0].transform.parent);
		// An XInput is made only when none exists, so building the stage again does not add a
		// second one.
		if (UnityEngine.Object.FindObjectOfType<XInput>() == null)
			Root<XInput>("9_XInput").gameObject.AddComponent<DontDestroyGameObject>();

		Transform ui = Root("UI Root", new Vector3(0f, -100f, 0f)).transform;
		// One screen height of UI pixels spans 2 units, the height of the orthographicSize 1
		// camera. At 720 px high, 360 px up is the top edge.
		ui.localScale = Vector3.one * (2f / Screen.height);
		manager.go_Camera[1] = Parts.Add<Camera>("Camera_UI", ui);
		manager.go_Camera[1].orthographicSize = 1f;
		// Hud runs before Level, because Room hands the timer made here to the spawn event.
		Hud(ui);
		manager.sc_IconBtnList = Adds<FollowText>("Icon_Btn", ui, 3, false);
		// Icons runs before Level, because the key door takes KeyIcon, which is made here.
		Icons(manager, ui);
		IconList(ui);
		HpList(ui);
		PauseMenu.Build(manager, ui);
		PoolManager pool = Root<PoolManager>("2_PoolManager");
		pool.tm_Unit = Parts.Make("tm_Unit", pool.transform, Vector3.zero).transform;

		Level();
		Player();
		Root<PlayerStartPoint>("PlayerStartPoint").transform.position = StartPos;

		// Everything is switched on together, so each Awake finds the whole scene already wired.
		for (int i = 0; i < Roots.Count; i++)
			Roots[i].SetActive(true);
	}

	// EQUIP="gun/gun 2/armor/hammer/item" (item numbers, -1 none): owned and equipped in the save as the gacha and the
	// upgrade screen would leave them (there is no gacha here); the player takes them at the start.
	public static void Equip(string _equip)
	{
		// When EQUIP is unset or empty, the save is left as it is.
		if (string.IsNullOrEmpty(_equip))
			return;
		string[] part = _equip.Split('/');
		int[] equip = new int[part.Length];
		bool ok = part.Length == Info.EquipCount;
		// Both guns (parts 0 and 1) are checked against item type 0, and the other parts against
		// their own index. For example, "0/5/0/0/-1" needs gun 5 to exist among type 0 items.
		for (int i = 0; ok && i < part.Length; i++)
			ok = int.TryParse(part[i], out equip[i]) && equip[i] >= -1 && equip[i] < Info.GetInvenItemCount(i < 2 ? 0 : i);
		if (!ok)
		{
			Console.WriteLine("EQUIP is five item numbers, gun/gun 2/armor/hammer/item (-1 none), e.g. 0/5/0/0/-1: left as saved");
			return;
		}
		Manager manager = Manager.Instance;
		for (int i = 0; i < equip.Length; i++)
		{
			int type = i < 2 ? 0 : i;
			// An item is added only when the inventory shows it as not owned (first value below
			// 0). -1 adds nothing.
			if (equip[i] >= 0 && manager.GetInventory(0, type, equip[i])[0] < 0)
				manager.SetExpInventoryItem(0, type, equip[i], 0, 0);
		}
		manager.SetItemEquipInfo(0, equip);
		// The string is saved exactly as given, since it passed the checks above.
		FileSaveLoad.Save_EquipInfo(0, _equip);
	}

	// Moves the parent CameraPos (Manager.CameraAttach), shakes the camera itself about its parent (ObjectShake).
	static Camera GameCamera()
	{
		// CameraPos stands 10 units in front of the player's start.
		Transform pos = Root("CameraPos", StartPos + new Vector3(0f, 0f, -10f)).transform;
		Camera cam = Parts.Add<Camera>("Camera_Game", pos);
		cam.orthographicSize = 3f;
		cam.gameObject.tag = "MainCamera";
		return cam;
	}

	// Behind the level, following the camera (Link); IngameBgColor gives its material the stage's colours, a colour above
	// and one below each stage in the info_StageColor asset (Info/StageColor).
	static void Background(Transform _camera)
	{
		GameObject go = Root("Bg_Color", Vector3.zero);
		go.AddComponent<MeshRenderer>();
		IngameBgColor bg = go.AddComponent<IngameBgColor>();
		bg.info_ColorList = Resources.Load<info_StageColor>("Info/StageColor");
		// The colour index wraps by the Color_Up count: with 4 colours, scene number 6 takes
		// colour 2. Color_Down is read with the same index.
		int n = Info.GetLoadSceneNum(Manager.Instance.GetCurrentStageNum()) % bg.info_ColorList.Color_Up.Count;
		bg.Set = true;
		bg.MainColor = bg.info_ColorList.Color_Up[n];
		bg.FogColor = bg.info_ColorList.Color_Down[n];
		Link link = go.AddComponent<Link>();
		link.tm_Target = _camera;
		link.Attach_Pos = true;
		// The background keeps 20 units behind the camera. With the camera at z -10 it stays at z
		// 10, behind the level at z 0.
		link.OffSetPostion = new Vector3(0f, 0f, 20f);
	}

#region << HUD >>
	static void Hud(Transform _parent)
	{
		ui_InGameInfo ui = Parts.Add<ui_InGameInfo>("ui_InGameInfo", _parent);
		Transform tm = ui.transform;

		ui.tm_img_Hp = Parts.Make("img_Hp", tm, new Vector3(-600f, 320f, 0f)).transform;
		ui.img_Hp = Parts.Add<UISprite>("img_HpGauge", ui.tm_img_Hp);
		ui.img_HpBg = Parts.Add<UISprite>("img_HpBg", ui.tm_img_Hp);
		ui.Label_HpAmount = Parts.Add<UILabel>("Label_HpAmount", ui.tm_img_Hp);

		Gun(ui, Parts.Make("img_Gun", tm, new Vector3(-600f, 280f, 0f)).transform);

		Transform star = Parts.Make("Star", tm, new Vector3(0f, 320f, 0f)).transform;
		// The three plain stars show. The double-star marks start hidden.
		ui.go_img_StarList = Gos("img_Star", star, 3, true);
		ui.go_img_StarDubleBgList = Gos("img_StarDubleBg", star, 3, false);
		ui.go_img_StarDubleList = Gos("img_StarDuble", star, 3, false);
		ui.Label_StageNum = Parts.Add<UILabel>("Label_StageNum", star);
		ui.Label_StageLevel = Parts.Add<UILabel>("Label_StageLevel", star);
		ui.Label_MoneyCount = Parts.Add<UILabel>("Label_MoneyCount", tm);
		ui.Label_MoneyCount.transform.localPosition = new Vector3(520f, 320f, 0f);
		ui.Label_CashCount = Parts.Add<UILabel>("Label_CashCount", tm);
		ui.go_img_DamageBg = Parts.Make("img_DamageBg", tm, Vector3.zero);
		ui.go_img_DamageBg.SetActive(false);
		ui_NguiScreenScale scale = ui.go_img_DamageBg.AddComponent<ui_NguiScreenScale>();
		scale.Cam = Manager.Instance.go_Camera[1];
		scale.Scale = new Vector2(1f, 16f / 9f);
		Timer = Parts.Add<ui_IngameTimer>("ui_IngameTimer", tm);
		Timer.Label_Time = Parts.Add<UILabel>("Label_Time", Timer.transform);
		// The timer stays hidden until the spawn event's countdown shows it.
		Timer.gameObject.SetActive(false);

		ui.sc_ft_FadeOut = Parts.Add<FollowText>("FadeOut", tm);
		ui.Label_FadeOut_Lv = Adds<UILabel>("Label_FadeOut_Lv", ui.sc_ft_FadeOut.transform, 2, true);
		ui.Label_FadeOut_Stage = Adds<UILabel>("Label_FadeOut_Stage", ui.sc_ft_FadeOut.transform, 2, true);
		ui.sc_ft_FadeOut.gameObject.SetActive(false);

		Buttons(ui, Parts.Make("Btn", tm, new Vector3(500f, -250f, 0f)).transform);

		ui.go_Img_Npc02 = Parts.Make("img_Npc02", tm, new Vector3(-560f, -220f, 0f));
		ui.go_Img_Npc02_Move = Parts.Make("img_Npc02_Move", tm, Vector3.zero);
		ui.go_Img_Gacha = Parts.Make("img_Gacha", tm, Vector3.zero);
		ui.go_Img_Gacha_Move = Parts.Make("img_Gacha_Move", tm, Vector3.zero);
	}

	// Two gauges, each with its start and end point for the bullet fx.
	static void Gun(ui_InGameInfo _ui, Transform _tm)
	{
		_ui.tm_img_Gun = _tm;
		_ui.go_BulletGauge = Gos("BulletGauge", _tm, 2, true);
		_ui.img_BulletEnergy = new UISprite[2];
		_ui.img_BulletEnergyBg = new UISprite[2];
		_ui.Label_BulletAmount = new UILabel[2];
		// Each gauge gets two of the four points: gauge i uses 2i for the start and 2i+1 for the
		// end.
		_ui.tm_BulletFxPos = new Transform[4];
		for (int i = 0; i < 2; i++)
		{
			Transform gauge = _ui.go_BulletGauge[i].transform;
			_ui.img_BulletEnergy[i] = Parts.Add<UISprite>("img_BulletEnergy", gauge);
			_ui.img_BulletEnergyBg[i] = Parts.Add<UISprite>("img_BulletEnergyBg", gauge);
			_ui.Label_BulletAmount[i] = Parts.Add<UILabel>("Label_BulletAmount", gauge);
			_ui.tm_BulletFxPos[i * 2] = Parts.Make("tm_BulletFxPos_Start", gauge, Vector3.zero).transform;
			_ui.tm_BulletFxPos[i * 2 + 1] = Parts.Make("tm_BulletFxPos_End", gauge, Vector3.zero).transform;
		}
		_ui.tm_fx_BulletList = Tms(Gos("fx_Bullet", _tm, 4, false));
		_ui.img_MagazineList = Adds<UISprite>("img_Magazine", _tm, 5, true);
	}

	static void Buttons(ui_InGameInfo _ui, Transform _tm)
	{
		_ui.img_Btn_GunImg = Adds<UISprite>("img_Btn_GunImg", _tm, 2, true);
		_ui.go_img_GunChangeKey = Gos("img_GunChangeKey", _tm, 2, true);
		_ui.go_img_Gun = Gos("img_Gun", _tm, 2, true);
		_ui.go_BtnAttack_1 = Gos("btn_Attack_1", _tm, 1, true);
		_ui.go_BtnAttack_2 = Gos("btn_Attack_2", _tm, 1, true);
		_ui.go_BtnGunChange = Parts.Make("btn_GunChange", _tm, Vector3.zero);
		_ui.go_BtnItem = Parts.Make("btn_Item", _tm, Vector3.zero);
		_ui.img_ItemAmount = Parts.Add<UISprite>("img_ItemAmount", _ui.go_BtnItem.transform);
		_ui.img_HammerAmount = Parts.Add<UISprite>("img_HammerAmount", _tm);
		_ui.go_img_Jump = Parts.Make("img_Jump", _tm, Vector3.zero);
		_ui.go_btn_Key = Parts.Make("btn_Key", _tm, Vector3.zero);
		_ui.go_btn_Pause = Parts.Make("btn_Pause", _tm, Vector3.zero);
		ui_NguiPos pos = _ui.go_btn_Pause.AddComponent<ui_NguiPos>();
		pos.Cam = Manager.Instance.go_Camera[1];
		pos.Pos = new Vector2(0.95f, 0.92f);
	}

	// The bullet count over the player's head, and the damage numbers.
	static void IconList(Transform _parent)
	{
		IconList icons = Parts.Add<IconList>("IconList", _parent);
		ui_IngameBulletCount count = Parts.Add<ui_IngameBulletCount>("ui_BulletCount", icons.transform);
		Transform tm = count.transform;
		count.sc_FollowText = count.gameObject.AddComponent<FollowText>();
		count.sc_TweenScale = count.gameObject.AddComponent<TweenScale>();
		count.tm_ShakeTarget = Parts.Make("Shake", tm, Vector3.zero).transform;
		count.Label_CurrentCount = Parts.Add<UILabel>("Label_CurrentCount", count.tm_ShakeTarget);
		count.Label_TotalCount = Parts.Add<UILabel>("Label_TotalCount", count.tm_ShakeTarget);
		count.img_CurrentCount = Parts.Add<UISprite>("img_CurrentCount", count.tm_ShakeTarget);
		count.img_GunLoadAmount = Parts.Add<UISprite>("img_GunLoadAmount", count.tm_ShakeTarget);
		count.go_HammerGunLoad = Parts.Make("HammerGunLoad", count.tm_ShakeTarget, Vector3.zero);
		count.img_HammerGunLoadAmount = Parts.Add<UISprite>("img_HammerGunLoadAmount", count.go_HammerGunLoad.transform);
		icons.sc_ui_BulletCount = count;
		Manager.Instance.sc_IconGunLoad = GunLoad(count.transform);

		icons.sc_ft_Damage = Adds<FollowText>("Icon_Damage", icons.transform, 5, false);
		icons.Label_Damage = new UILabel[icons.sc_ft_Damage.Length];
		for (int i = 0; i < icons.sc_ft_Damage.Length; i++)
			icons.Label_Damage[i] = Parts.Add<UILabel>("Label_Damage", icons.sc_ft_Damage[i].transform);
	}

	// Beside the bullet count over the player: a gauge that fills while a slow gun loads (Manager.ShowIconGunLoad), on
	// the side he faces, then hides.
	static Icon_GunLoad GunLoad(Transform _parent)
	{
		Icon_GunLoad load = Adds<Icon_GunLoad>("Icon_GunLoad", _parent, 1, false)[0];
		load.img_Amount = Parts.Add<UISprite>("img_Amount", load.transform);
		return load;
	}

	// The coins and bullets that fly to the HUD, the finish icons over a zombie, the mine counts, the HUD NPC's speech
	// bubble, the key icon over a key door.
	static void Icons(Manager _manager, Transform _parent)
	{
		_manager.sc_MoveMoneyCtl = MoveIcons("MoveMoney", _parent, MoveMoney.TYPE.Money, 3);
		// HitFx runs after MoveIcons, because it reads the icon list made there.
		HitFx(_manager.sc_MoveMoneyCtl);
		_manager.sc_MoveBulletList = new MoveMoneyCtl[] { MoveIcons("MoveBullet_0", _parent, MoveMoney.TYPE.Bullet, 1),
			MoveIcons("MoveBullet_1", _parent, MoveMoney.TYPE.Bullet, 1) };
		_manager.sc_IconFinish = Adds<FollowText>("Icon_Finish", _parent, 1, false)[0];
		_manager.sc_IconFinishHint = Adds<FollowText>("Icon_FinishHint", _parent, 1, false)[0];
		_manager.sc_IconMineCountList = Adds<FollowText>("Icon_MineCount", _parent, 3, false);
		for (int i = 0; i < _manager.sc_IconMineCountList.Length; i++)
			Parts.Add<UILabel>("Label_MineCount", _manager.sc_IconMineCountList[i].transform);
		_manager.sc_SpeechBubbleList = new SpeechBubble[] { Bubble(_parent) };
		KeyIcon = ItemKey(_parent);
	}

	// Where a coin reaches the HUD, a flash (a copy of this) that destroys itself after 0.5 s of real time (Hide).
	static void HitFx(MoveMoneyCtl _ctl)
	{
		GameObject fx = Parts.Make("fx_MoneyHit", _ctl.transform, Vector3.zero);
		// The one inactive flash is shared by all three coins as the object copied on each hit.
		fx.SetActive(false);
		Hide hide = Prefabs.HideAfter(fx, 0.5f);
		hide.bDestroy = true;
		hide.bRealTime = true;
		for (int i = 0; i < _ctl.sc_ui_MoveMoneyList.Length; i++)
			_ctl.sc_ui_MoveMoneyList[i].go_Fx = fx;
	}

	// A picture a TALK under a tail up or down (tm_Dir), placed on the HUD by Show_Ui. Built on with nothing in it shown,
	// so its FollowText has started before the first Show_Ui; it hides itself after 3 s.
	static SpeechBubble Bubble(Transform _parent)
	{
		SpeechBubble bubble = Parts.Add<SpeechBubble>("SpeechBubble", _parent);
		bubble.sc_FollowText = bubble.gameObject.AddComponent<FollowText>();
		bubble.tm_Dir = Tms(Gos("tm_Dir", bubble.transform, 2, false));
		bubble.tm_Img = Parts.Make("tm_Img", bubble.tm_Dir[0], Vector3.zero).transform;
		// There is one picture for each TALK value, in the enum's order.
		bubble.go_Img = Gos("img_Talk", bubble.tm_Img, Enum.GetValues(typeof(TALK)).Length, false);
		return bubble;
	}

	// A picture a key (go_ImgList), turning (go_ImgRot), held by its FollowText over the door that takes the key.
	static Icon_ItemKey ItemKey(Transform _parent)
	{
		Icon_ItemKey icon = Adds<Icon_ItemKey>("Icon_ItemKey", _parent, 1, false)[0];
		icon.sc_FollowText = icon.gameObject.AddComponent<FollowText>();
		icon.go_ImgRot = Parts.Make("img_Rot", icon.transform, Vector3.zero);
		// There is one picture for each TRIGGERITEMKEY value, in the enum's order.
		icon.go_ImgList = Gos("img_Key", icon.transform, Enum.GetValues(typeof(TRIGGERITEMKEY)).Length, false);
		return icon;
	}

	// Each icon flies from where the ctl is shown to the HUD target, then calls the event.
	static MoveMoneyCtl MoveIcons(string _name, Transform _parent, MoveMoney.TYPE _type, int _count)
	{
		MoveMoneyCtl ctl = Parts.Add<MoveMoneyCtl>(_name, _parent);
		ctl.sc_ui_MoveMoneyList = Adds<MoveMoney>("Icon", ctl.transform, _count, false);
		for (int i = 0; i < _count; i++)
		{
			ctl.sc_ui_MoveMoneyList[i].Type = _type;
			ctl.sc_ui_MoveMoneyList[i].MoveSpeedRange = new Vector2(0.5f, 0.7f);
		}
		return ctl;
	}

	static void HpList(Transform _parent)
	{
		HpList list = Parts.Add<HpList>("1_HpBarList", _parent);
		// The player's bar comes first and the NPC's bar second.
		list.go_SpawnHpbar = new GameObject[] { Resources.Load("Prefab/UI/ui_HpBar") as GameObject, Resources.Load("Prefab/UI/ui_NpcHpBar") as GameObject };
	}
#endregion

#region << 맵 >>
	static void Level()
	{
		MapCombineCheck map = Root<MapCombineCheck>("MapCombineCheck");
		for (int i = 0; i < GroupCount; i++)
		{
			// Each group number gets four groups. Only the BG_Coll groups receive the level's
			// pieces, through GroupOf.
			map.Combine_Obj_List.Add(Group("Combine_Obj@", i, map.transform, true));
			map.Combine_Wall_List.Add(Group("Combine_Wall@", i, map.transform, true));
			map.Bg_Coll_List.Add(Group("BG_Coll@", i, map.transform, false));
			map.Combine_Back_List.Add(Lit(Group("Combine_Back@", i, map.transform, true)));
		}
		map.FloorBlockList_0.AddRange(FloorBlocks[0]);
		map.FloorBlockList_1.AddRange(FloorBlocks[1]);
		map.FloorBlockList_2.AddRange(FloorBlocks[2]);
		map.FloorBlockList_3.AddRange(FloorBlocks[3]);

		// Ground_0 spans y -1 to 0, so its top is floor 0.
		Box(map, "Ground_0", "BG_COLL", -1f, -1f, 24f, 0f);
		Box(map, "Wall_L", "BG_COLL", -1f, 0f, 0f, 4.5f);
		// Wall_Climb reaches y 1.5, so its top is level with floor 1.
		Box(map, "Wall_Climb", "CLIMB", 6f, 0f, 7f, 1.5f);
		// Floor_1 starts at x 8. The piece from 7 to 8 is the hatch, which Room builds.
		Box(map, "Floor_1", "BG_COLL", 8f, 1.3f, 15f, 1.5f);
		// Wall_R starts at y 1.3. Its foot below is built in Room as the wall the blast removes.
		Box(map, "Wall_R", "BG_COLL", 15f, 1.3f, 16f, 4.5f);
		Box(map, "Wall_End", "BG_COLL", 23f, 0f, 24f, 4.5f);
		// A 0.8 box centred at x 2.4 covers x 2 to 2.8.
		PushBox(map, new Vector3(2.4f, 0f, 0f), 0.8f);
		LifeObj(map, "LifeObj_Door", LIFEOBJTYPE.Door, new Vector3(9f, 1.5f, 0f), 3, null);
		LifeObj(map, "LifeObj_KeyDoor", LIFEOBJTYPE.Key, new Vector3(4f, 0f, 0f), 1, null).sc_Icon_ItemKey = KeyIcon;
		Lamp(map, IngameLightPos.TYPE.Light_0, 0, new Vector3(12f, 2.3f, 0f));
		Lamp(map, IngameLightPos.TYPE.Light_3, 3, new Vector3(19f, 0.5f, 0f));
		ZombiePoint(map, 0, new Vector3(13.5f, 1.5f, 0f));
		ZombiePoint(map, 1, new Vector3(14.5f, 1.5f, 0f));
		Room(map);
		End(map);
	}

	// Zombies let out 20 s after the start by the hatch into the room, where the blast and the star zombie are.
	static void Room(MapCombineCheck _map)
	{
		// The hatch's floor piece is also its closed part, so opening it removes the collider and
		// opens the way down.
		GameObject hatch = Box(_map, "Floor_1_Hatch", "BG_COLL", 7f, 1.3f, 8f, 1.5f).gameObject;
		LifeObj(_map, "LifeObj_Hatch", LIFEOBJTYPE.HammerDown, new Vector3(7.5f, 1.5f, 0f), 1, hatch);

		ZS_EventSpawn spawn = Spawn(_map, "LifeObj_Spawn_0", EVENTTRIGGER.Start, 8f, 1.5f, 9f, 3f,
			ZombiePoint(_map, 0, new Vector3(8.2f, 1.5f, 0f)), ZombiePoint(_map, 3, new Vector3(8.5f, 1.5f, 0f)),
			ZombiePoint(_map, 2, new Vector3(8.8f, 1.5f, 0f)));
		// 15 + 5 gives the 20 s before these zombies come out, with the last 5 counted down on the
		// HUD.
		spawn.EventDelayTime = 15f;
		spawn.EventStartTime = 5f;
		spawn.sc_Timer = Timer;

		// The star zombie waits at y 0, in the room under Floor_1.
		ZombiePoint star = ZombiePoint(_map, 0, new Vector3(13.5f, 0f, 0f));
		_map.StarList = new Star[] { star.gameObject.AddComponent<Star>() };
		_map.StarNumList = new int[] { 0 };
		// This area covers x 7 to 9.5 under the hatch, where a player who drops through lands.
		Spawn(_map, "LifeObj_Spawn_1", EVENTTRIGGER.Speed, 7f, 0f, 9.5f, 1.3f, star);
		Blast(_map, Box(_map, "Wall_R_Foot", "BG_COLL", 15f, 0f, 16f, 1.3f).gameObject);
	}

	// Past Wall_R's foot: NPCs, a zombie and the stage's end; a cash box here and one in the room.
	static void End(MapCombineCheck _map)
	{
		Npc(_map, "Npc_Human", new Vector3(17f, 0f, 0f), false);
		ZombiePoint(_map, 0, new Vector3(19.5f, 0f, 0f));
		Area<ZS_EventEnd>(_map, "ZS_EventEnd", 21f, 0f, 22f, 1.5f).CompareFloor = true;
		Npc(_map, "Npc_Enemy", new Vector3(22.5f, 0f, 0f), true);
		for (int i = 0; i < 2; i++)
		{
			Trigger_CashBox box = Parts.Add<Trigger_CashBox>("Trigger_CashBox_" + i, GroupOf(_map, 10f + 8f * i));
			box.transform.position = new Vector3(10f + 8f * i, 0f, 0f);
			_map.CashBoxList.Add(box);
		}
	}

	// The groups MapCombineCheck switches on and off around the player's block (its editor step names them so).
	static GameObject Group(string _name, int _num, Transform _parent, bool _combine)
	{
		GameObject go = Parts.Make(_name + _num, _parent, new Vector3(8f * _num, 0f, 0f));
		go.tag = "GROUP";
		if (_combine)
			go.AddComponent<MapCombine>();
		return go;
	}

	// A collider on the Bg layer from (x0, y0) to (x1, y1), in the BG_Coll group its x falls in.
	static BoxCollider Box(MapCombineCheck _map, string _name, string _tag, float _x0, float _y0, float _x1, float _y1)
	{
		// Corners give the centre and size. Wall_Climb (6, 0, 7, 1.5) gets centre (6.5, 0.75) and
		// size 1 by 1.5, 2 deep. The code assumes x0 < x1 and y0 < y1.
		Vector3 center = new Vector3((_x0 + _x1) * 0.5f, (_y0 + _y1) * 0.5f, 0f);
		GameObject go = Parts.Make(_name, GroupOf(_map, center.x), Vector3.zero);
		go.transform.position = center;
		go.tag = _tag;
		go.layer = LayerMask.NameToLayer("Bg");
		BoxCollider coll = go.AddComponent<BoxCollider>();
		coll.size = new Vector3(_x1 - _x0, _y1 - _y0, 2f);
		return coll;
	}

	static Transform GroupOf(MapCombineCheck _map, float _x)
	{
		// Eight units to a group, offset by 2: x 10 goes to group 3 and x 18 to group 4. -0.5
		// truncates to 0, giving group 2. x must stay below 24, since 24 would index a sixth
		// group.
		return _map.Bg_Coll_List[(int)(_x / 8f) + 2].transform;
	}

	// PushObj stands on its foot; its collider is the child the player's ray hits.
	static void PushBox(MapCombineCheck _map, Vector3 _pos, float _size)
	{
		PushObj push = Parts.Add<PushObj>("PushBox", GroupOf(_map, _pos.x));
		push.transform.position = _pos;
		BoxCollider coll = Parts.Add<BoxCollider>("PushBox_Coll", push.transform);
		coll.gameObject.tag = "BG_COLL_PUSH";
		coll.gameObject.layer = LayerMask.NameToLayer("Bg");
		// The centre is raised by half the size, so the box stands on its foot from 0 to 0.8.
		coll.center = new Vector3(0f, _size * 0.5f, 0f);
		coll.size = new Vector3(_size, _size, 2f);
		push.CollBox = coll;
		// The icon point sits 0.4 above the box's top.
		push.tm_Ui_IconPos = Parts.Make("tm_Ui_IconPos", push.transform, new Vector3(0f, _size + 0.4f, 0f)).transform;
	}

	// Spawns Zombie_00<num> through PoolManager when it is switched on in play (its group shown, or its event gone off).
	static ZombiePoint ZombiePoint(MapCombineCheck _map, int _num, Vector3 _pos)
	{
		ZombiePoint point = Parts.Add<ZombiePoint>("ZombiePoint_" + _num, GroupOf(_map, _pos.x));
		point.transform.position = _pos;
		point.gameObject.tag = "BG_COLL";
		point.ZombieNum = _num;
		point.tm_SpawnPoint = Parts.Make("tm_SpawnPoint", point.transform, Vector3.zero).transform;
		return point;
	}

	// A LifeObj the hammer's ray into the screen (+z) finds by its Trigger box (a door in the back wall, a hatch in the
	// floor ...); open, its closed part goes (its look, or the collider it is) and its open look shows.
	static LifeObj LifeObj(MapCombineCheck _map, string _name, LIFEOBJTYPE _type, Vector3 _pos, int _hp, GameObject _close)
	{
		LifeObj obj = Parts.Add<LifeObj>(_name, GroupOf(_map, _pos.x));
		obj.transform.position = _pos;
		obj.Type = _type;
		obj.Hp = _hp;
		BoxCollider coll = Parts.Add<BoxCollider>(_name + "_Coll", obj.transform);
		coll.gameObject.layer = LayerMask.NameToLayer("Trigger");
		// The trigger reaches 1.5 up from the foot and from z 0.5 to 1.5, into the screen, where
		// the hammer's ray goes.
		coll.center = new Vector3(0f, 0.75f, 1f);
		coll.size = new Vector3(1f, 1.5f, 1f);
		// When no closed part is passed, an empty child takes that place.
		obj.go_CloseList = new GameObject[] { _close != null ? _close : Parts.Make(_name + "_Close", obj.transform, Vector3.zero) };
		obj.go_OpenList = new GameObject[] { Parts.Make(_name + "_Open", obj.transform, Vector3.zero) };
		return obj;
	}

	// The back walls' material, lit around the player: LightValue gives it his position.
	static GameObject Lit(GameObject _go)
	{
		_go.AddComponent<MeshRenderer>();
		_go.AddComponent<LightValue>().Light = true;
		return _go;
	}

	// A lamp set near its floor: IngameLightPos puts it at its type's height over the floor, and IngameLightFx shows its
	// light (fx_Light_<n> from PoolManager) at its foot while the lamp's group is on.
	static void Lamp(MapCombineCheck _map, IngameLightPos.TYPE _type, int _light, Vector3 _pos)
	{
		IngameLightPos lamp = Parts.Add<IngameLightPos>("Lamp_" + _type, GroupOf(_map, _pos.x));
		lamp.transform.position = _pos;
		lamp.Type = _type;
		IngameLightFx fx = lamp.gameObject.AddComponent<IngameLightFx>();
		fx.LightNum = _light;
		// The light is attached 0.3 below the lamp.
		fx.tm_AttachPoint = Parts.Make("tm_AttachPoint", lamp.transform, new Vector3(0f, -0.3f, 0f)).transform;
	}

	// An event's area from (x0, y0) to (x1, y1), only read by the event (Ignore Raycast); its floor is the area's.
	static T Area<T>(MapCombineCheck _map, string _name, float _x0, float _y0, float _x1, float _y1) where T : Component
	{
		BoxCollider coll = Box(_map, _name, "BG_COLL", _x0, _y0, _x1, _y1);
		// Default raycasts skip Ignore Raycast, so units' and the hammer's rays pass through event
		// areas.
		coll.gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
		T area = coll.gameObject.AddComponent<T>();
		// Only ZS_Event types take the collider as their check box.
		if (area is ZS_Event)
			(area as ZS_Event).CollCheckBox = coll;
		return area;
	}

	// Its ZombiePoints stay off until it goes off: at a time after the start, or with the player in its area.
	static ZS_EventSpawn Spawn(MapCombineCheck _map, string _name, EVENTTRIGGER _trigger, float _x0, float _y0, float _x1,
		float _y1, params ZombiePoint[] _points)
	{
		ZS_EventSpawn spawn = Area<ZS_EventSpawn>(_map, _name, _x0, _y0, _x1, _y1);
		spawn.Trigger = _trigger;
		spawn.CompareFloor = true;
		spawn.go_ZombiePointList = new GameObject[_points.Length];
		for (int i = 0; i < _points.Length; i++)
		{
			spawn.go_ZombiePointList[i] = _points[i].gameObject;
			// The points are switched off here, so none spawns with its group. The event switches
			// them on.
			_points[i].gameObject.SetActive(false);
		}
		return spawn;
	}

	// ZS_EventBoom, its "ready" clip playing: 1 s after the player comes into its area (x 10..11 of the room) it goes
	// off ("boom") over x 12..15: its hit fx hurts the player in its box, its DeathCollBox kills the zombies in its box
	// for 0.5 s, the camera shakes, and a second later the wall it holds is gone.
	static void Blast(MapCombineCheck _map, GameObject _wall)
	{
		ZS_EventBoom boom = Area<ZS_EventBoom>(_map, "ZS_EventBoom", 10f, 0f, 11f, 1.3f);
		boom.CollCheckBox = boom.GetComponent<BoxCollider>();
		boom.AnimationPlay = true;
		boom.sc_Ani = boom.gameObject.AddComponent<Animation>();
		boom.sc_Ani.AddClip(new AnimationClip(), "ready");
		boom.sc_Ani.AddClip(new AnimationClip(), "boom");
		CheckTimer timer = new CheckTimer();
		// The blast comes 1 s after entry, along with the shake. The death box lasts 0.5 s.
		timer.TimeList = new float[] { 1f };
		timer.DeathCollBoxLifeTime = 0.5f;
		timer.CameraShakeTimeList = new float[] { 1f };
		timer.CameraShakePower = new CAMERASHAKE[] { CAMERASHAKE.strong };
		boom.CT_CollderHideTime = timer;
		boom.go_BoxCollderList = new GameObject[] { _wall };
		boom.gameObject.AddComponent<RunEvent>();

		// A 3 by 1.3 box centred at (13.5, 0.65) covers x 12 to 15 and y 0 to 1.3, the room's full
		// height.
		Vector3 pos = new Vector3(13.5f, 0.65f, 0f);
		boom.tm_FxPos = Parts.Make("tm_FxPos", boom.transform, Vector3.zero).transform;
		boom.tm_FxPos.position = pos;
		boom.sc_DeathCollBox = new DeathCollBox[] { HitBox<DeathCollBox>("DeathCollBox", boom.transform, pos) };
		DamageCollBox hit = HitBox<DamageCollBox>("fx_Boom", boom.transform, pos);
		hit.TargetType = UNITTYPE.Player;
		hit.Power = new int[] { 10, 20 };
		Prefabs.HideAfter(hit.gameObject, 1f);
		// The hit fx stays inactive until the boom shows it, then hides after 1 s.
		hit.gameObject.SetActive(false);
		boom.go_HitFx = hit.gameObject;
		boom.ShowHitFx = true;
	}

	// A box read by its script (DeathCollBox, DamageCollBox: 3 wide, the room's height) at _pos.
	static T HitBox<T>(string _name, Transform _parent, Vector3 _pos) where T : Component
	{
		GameObject go = Parts.Make(_name, _parent, Vector3.zero);
		go.transform.position = _pos;
		go.layer = LayerMask.NameToLayer("Ignore Raycast");
		go.AddComponent<BoxCollider>().size = new Vector3(3f, 1.3f, 1f);
		return go.AddComponent<T>();
	}
#endregion

#region << 플레이어 >>
	static void Player()
	{
		// The player is a root, not a group's child, so switching groups never turns it off.
		Body<UnitPlayer>("Player", null, StartPos, DIR.Right, "Human", "Player").Type = UNITTYPE.Player;
	}

	// UnitNpc with UnitNpcInfo's stats and ItemAttach: a friendly one (Human) follows the player and shoots zombies;
	// an enemy one (Enemy) goes for the player or a friendly NPC on its floor once the player is within 5, and shoots.
	static void Npc(MapCombineCheck _map, string _name, Vector3 _pos, bool _enemy)
	{
		UnitNpc npc = Body<UnitNpc>(_name, GroupOf(_map, _pos.x), _pos, _enemy ? DIR.Left : DIR.Right,
			_enemy ? "Enemy" : "Human", "Npc");
		npc.Type = UNITTYPE.Npc;
		npc.bEnemy = _enemy;
		// An enemy stands in place, and a friendly NPC follows.
		npc.MoveType = _enemy ? DIR.None : DIR.Follow;
		npc.gameObject.AddComponent<ItemAttach>();
		UnitNpcInfo info = npc.gameObject.AddComponent<UnitNpcInfo>();
		info.Attack = true;
		info.EquipItem = new int[] { 2 };
	}

	// A person, its box from the feet up, model front +z: the foot rays before and behind it, the hips (Bip001) half
	// way up, the hand the gun fires from (tm_AimPoint). The player is tagged Human, as an enemy NPC's aim wants.
	static T Body<T>(string _name, Transform _parent, Vector3 _pos, DIR _dir, string _tag, string _layer) where T : UnitPlayer
	{
		// NPCs go under their group. The player, with no parent, becomes a root that stays off
		// until the build ends.
		GameObject go = _parent == null ? Root(_name, Vector3.zero) : Parts.Make(_name, _parent);
		go.transform.position = _pos;
		go.tag = _tag;
		go.layer = LayerMask.NameToLayer(_layer);
		go.transform.rotation = Info.GetRotationDir(_dir);
		BoxCollider coll = go.AddComponent<BoxCollider>();
		// The box's centre at 0.5 with height 1 makes it run from the feet (0) to 1, matching Size
		// below.
		coll.center = new Vector3(0f, 0.5f, 0f);
		coll.size = new Vector3(0.3f, 1f, 0.3f);

		T unit = go.AddComponent<T>();
		unit.Dir = _dir;
		unit.Size = new Vector2(0.3f, 1f);
		unit.MoveSpeed_Run = 2.5f;
		unit.sc_UnitAnimation = go.AddComponent<UnitAnimation>();
		// The jump rises to 1 at 0.3 and comes back to 0 at 0.6.
		unit.JumpCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.3f, 1f), new Keyframe(0.6f, 0f));

		Transform tm = go.transform;
		// The hips sit at 0.5, half the body's height. The neck is 0.35 above them, at 0.85.
		Transform bip = Parts.Make("Bip001", tm, new Vector3(0f, 0.5f, 0f)).transform;
		Parts.Make("Bip001 Neck", bip, new Vector3(0f, 0.35f, 0f));
		unit.tm_Ray = Parts.FootRays(tm);
		// The aim point is 0.3 forward, outside the box's 0.15 half depth.
		unit.tm_AimPoint = Parts.Make("tm_AimPoint", tm, new Vector3(0f, 0.6f, 0.3f)).transform;
		unit.go_fx_Move = Parts.Make("go_fx_Move", tm, Vector3.zero);
		return unit;
	}
#endregion

#region << 만들기 >>
	// A root is kept off until the whole scene is built.
	static GameObject Root(string _name, Vector3 _pos)
	{
		GameObject go = Parts.Make(_name, null, _pos);
		// A root stays inactive until Build switches all roots on together.
		go.SetActive(false);
		Roots.Add(go);
		return go;
	}

	static T Root<T>(string _name) where T : Component
	{
		return Root(_name, Vector3.zero).AddComponent<T>();
	}

	static T[] Adds<T>(string _name, Transform _parent, int _count, bool _active) where T : Component
	{
		GameObject[] gos = Gos(_name, _parent, _count, _active);
		T[] list = new T[_count];
		for (int i = 0; i < _count; i++)
			list[i] = gos[i].AddComponent<T>();
		return list;
	}

	static GameObject[] Gos(string _name, Transform _parent, int _count, bool _active)
	{
		GameObject[] list = new GameObject[_count];
		for (int i = 0; i < _count; i++)
		{
			list[i] = Parts.Make(_name + "_" + i, _parent, Vector3.zero);
			list[i].SetActive(_active);
		}
		return list;
	}

	static Transform[] Tms(GameObject[] _gos)
	{
		Transform[] list = new Transform[_gos.Length];
		for (int i = 0; i < _gos.Length; i++)
			list[i] = _gos[i].transform;
		return list;
	}
#endregion
}
