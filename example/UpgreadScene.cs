// The "Upgread" scene: the upgrade screen (up_Manager and its parts) wired as the scene file would, the dummy stage
// (up_Dummy) beside it, and the prefabs up_Dummy takes from PoolManager. Nothing is drawn here, so the screen is
// printed as one line whenever it changes.
using UnityEngine;

/// <summary>
/// Builds the upgrade scene's object tree in code, fills up_Manager's fields with the parts it
/// needs, and supplies the two pooled prefabs the dummy stage uses. Build hangs most parts under
/// one root. The dummy stage and the 1_HpBarList object get roots of their own, and up_Manager and
/// up_Dummy end up holding the same pose-point array. Fixed name tables index the type buttons and
/// the reset rows. The nested View reads the same fields back, using the first active Ctl child to
/// find the chosen type, and prints the screen as text. Every object list made by Gos starts
/// hidden.
/// </summary>
public static class UpgreadScene
{
	// up_Manager's type buttons: 0 back to the map, 1..5 the inventory type + 1, 6 the star reset.
	static readonly string[] TypeName = new string[] { "Back", "Gun", "Gun2", "Armor", "Hammer", "Item", "StarReset" };
	// up_Reset's inventory rows.
	static readonly string[] ResetName = new string[] { "Gun", "Armor", "Hammer", "Item" };

	public static void Build()
	{
		// The root carries up_Manager and, later, View; the parts below are children of its
		// transform tm.
		GameObject root = new GameObject("Upgread");
		Transform tm = root.transform;
		up_Manager up = root.AddComponent<up_Manager>();
		TypeButtons(up, tm);
		up.tm_Star = Parts.Make("Star", tm).transform;
		up.Label_StarCount = Parts.Label("Label_StarCount", up.tm_Star);
		up.Label_MoneyCount = Parts.Label("Label_MoneyCount", tm);
		UpgreadBars(up, tm);
		up.sc_up_Inventroy = Inventory(up, tm);
		up.sc_IconList = Icons(tm);
		up.sc_up_DamagePlotter = Plotter(tm);
		up.sc_MoveStar = MoveStars(tm);
		// A count of 1 yields a one-element array, so [0] takes the single hidden ScreenHide
		// object.
		up.go_ScreenHide = Gos("ScreenHide", tm, 1)[0];
		up.Tuto_Upgread = Gos("Tuto_Upgread", tm, 3);
		up.sc_up_Reset = StarReset(tm);
		// Dummy needs up for its back reference, and it must run before the next line, which reads
		// the pose points it creates.
		up.sc_Up_Dummy = Dummy(up);
		// Both components now hold the same array, so a pose point changed through one is seen by
		// the other.
		up.tm_ChrPosList = up.sc_Up_Dummy.tm_PosList;
		// An empty array rather than null, so a loop over the character bars runs zero times.
		up.sc_UpgreadBar_Chr = new up_UpgreadBar[0];
		View view = root.AddComponent<View>();
		view.up = up;
		view.bar = ItemBar(tm);
		// A separate root outside Upgread, with an empty spawn list.
		new GameObject("1_HpBarList").AddComponent<HpList>().go_SpawnHpbar = new GameObject[0];
	}

	// Dummy_Chr01 and Dummy_Zombie, as up_Dummy takes them from PoolManager.
	public static void RegisterPrefabs()
	{
		Resources.RegisterPrefab("Prefab/Dummy_Chr01", DummyPlayerPrefab);
		Resources.RegisterPrefab("Prefab/Dummy_Zombie", DummyZombiePrefab);
	}

	static GameObject DummyPlayerPrefab()
	{
		GameObject go = new GameObject("Dummy_Chr01");
		Transform tm = go.transform;
		DummyPlayer player = go.AddComponent<DummyPlayer>();
		player.Size = new Vector2(0.4f, 1.2f);
		player.sc_UnitAnimation = go.AddComponent<UnitAnimation>();
		Parts.Make("Bip001 Neck", Parts.Make("Bip001", tm, new Vector3(0f, 0.6f, 0f)).transform, new Vector3(0f, 0.5f, 0f));
		player.tm_AimPoint = Parts.Make("Bip001 L Finger0", tm, new Vector3(0.2f, 0.9f, 0f)).transform;
		ItemAttach attach = go.AddComponent<ItemAttach>();
		// One hidden object per weapon-0 inventory item and one per hammer item, named Gun@0,
		// Gun@1 and so on.
		attach.go_GunList = Gos("Gun", tm, Info.GetInvenItemCount((int)EnumList.INVENTYPE.Weapon_0));
		attach.go_HammerList = Gos("Hammer", tm, Info.GetInvenItemCount((int)EnumList.INVENTYPE.Hammer));
		return go;
	}

	static GameObject DummyZombiePrefab()
	{
		GameObject go = new GameObject("Dummy_Zombie");
		go.tag = "Enemy";
		go.layer = LayerMask.NameToLayer("Zombie");
		DummyZombie zombie = go.AddComponent<DummyZombie>();
		zombie.Type = EnumList.UNITTYPE.Zombie;
		zombie.Size = new Vector2(0.4f, 1.2f);
		zombie.sc_UnitAnimation = go.AddComponent<UnitAnimation>();
		BoxCollider box = go.AddComponent<BoxCollider>();
		// The box spans y 0 to 1.4 (centre 0.7, height 1.4), so it stands on the ground's top face
		// at y 0.
		box.center = new Vector3(0f, 0.7f, 0f);
		box.size = new Vector3(0.4f, 1.4f, 1f);
		Parts.Make("tm_StumPos", go.transform, new Vector3(0f, 1.2f, 0f));
		return go;
	}

	// Each type button: its icon, the grade colour, the two stat labels; child 0 is the background up_Manager colours.
	static void TypeButtons(up_Manager _up, Transform _tm)
	{
		// count is 7, one button per TypeName entry; the arrays sized by EquipCount are indexed by
		// n = i - 1 instead.
		int count = TypeName.Length;
		_up.tm_btn_Scale = new Transform[count];
		_up.go_Ctl_Inven = new GameObject[count];
		_up.img_btn_Color = new ListImg[count];
		_up.tm_UpgreadTypeBtnList = new Transform[Info.EquipCount];
		_up.img_ItemColor = new UISprite[Info.EquipCount];
		_up.Label_EquipItemStat0_List = new UILabel[Info.EquipCount];
		_up.Label_EquipItemStat1_List = new UILabel[Info.EquipCount];
		_up.go_Ctl_Item = new GameObject[0];
		for (int i = 0; i < count; i++)
		{
			// For example, button 1 (Gun) gives n = 0 and the name btn_Gun@0, while button 0
			// (Back) gives n = -1 and the plain name btn_Back.
			int n = i - 1;
			bool item = n >= 0 && n < Info.EquipCount;
			UISprite btn = Parts.Add<UISprite>("btn_" + TypeName[i] + (item ? "@" + n : ""), _tm);
			Transform tm = btn.transform;
			Parts.Add<UISprite>("img_Bg", tm);
			// The active Ctl child marks the chosen button; View.Selected returns the index of the
			// first one it finds active.
			_up.go_Ctl_Inven[i] = Parts.Make("Ctl", tm);
			_up.tm_btn_Scale[i] = tm;
			_up.img_btn_Color[i] = new ListImg();
			_up.img_btn_Color[i].Img = new UISprite[] { btn };
			// Back, and any button whose n falls outside EquipCount, stops here without a colour
			// sprite or stat labels.
			if (!item)
				continue;
			_up.tm_UpgreadTypeBtnList[n] = tm;
			_up.img_ItemColor[n] = Parts.Add<UISprite>("img_Color", tm);
			_up.Label_EquipItemStat0_List[n] = Parts.Label("Label_Stat@0", tm);
			_up.Label_EquipItemStat1_List[n] = Parts.Label("Label_Stat@1", tm);
		}
	}

	// One group of two bars a type; the second gun slot shows the gun group (0), so group 1 stays empty.
	static void UpgreadBars(up_Manager _up, Transform _tm)
	{
		_up.go_UpgreadBarList = new GameObject[Info.InvenTypeCount];
		up_UpgreadBar[][] bars = new up_UpgreadBar[Info.InvenTypeCount][];
		for (int i = 0; i < bars.Length; i++)
		{
			// Each group i gets two bars with UpgreadTypeNum 0 and 1; View prints bar 0 as Q and
			// bar 1 as W.
			_up.go_UpgreadBarList[i] = Parts.Make("UpgreadBar@" + i, _tm);
			bars[i] = new up_UpgreadBar[] { Bar(_up, _up.go_UpgreadBarList[i].transform, 0), Bar(_up, _up.go_UpgreadBarList[i].transform, 1) };
		}
		// The group indexes follow INVENTYPE: 0 Weapon_0, 2 Armor, 3 Hammer, 4 Item.
		_up.sc_UpgreadBar_Gun = bars[0];
		_up.sc_UpgreadBar_Armor = bars[2];
		_up.sc_UpgreadBar_Hammer = bars[3];
		_up.sc_UpgreadBar_Item = bars[4];
	}

	static up_UpgreadBar Bar(up_Manager _up, Transform _parent, int _n)
	{
		up_UpgreadBar bar = Parts.Add<up_UpgreadBar>("UpgreadBar@" + _n, _parent);
		Transform tm = bar.transform;
		bar.sc_up_Manager = _up;
		bar.UpgreadTypeNum = _n;
		bar.Label_UpgreadName = Parts.Label("Label_UpgreadName", tm);
		bar.img_UpgreadIcon = Parts.Add<UISprite>("img_UpgreadIcon", tm);
		bar.Label_CurrentLv = Parts.Label("Label_CurrentLv", tm);
		bar.Label_CurrentValue = Parts.Label("Label_CurrentValue", tm);
		bar.Label_NextLv = Parts.Label("Label_NextLv", tm);
		bar.Label_NextValue = Parts.Label("Label_NextValue", tm);
		bar.Label_Price = Parts.Label("Label_Price", tm);
		bar.go_Fx = Parts.Make("fx_Upgread", tm);
		// The up and down button objects are kept in one array, in that order.
		bar.go_btn_Upgread = new GameObject[] { Parts.Make("btn_Up", tm), Parts.Make("btn_Down", tm) };
		return bar;
	}

	static up_Inventory Inventory(up_Manager _up, Transform _tm)
	{
		up_Inventory inven = Parts.Add<up_Inventory>("Inventory", _tm);
		Transform tm = inven.transform;
		inven.sc_up_Manager = _up;
		// The start position is the inventory's own transform.
		inven.tm_StartPos = tm;
		inven.sc_up_ItemLvInfo = Parts.Add<up_ItemLvInfo>("ItemLvInfo", tm);
		inven.sc_up_ItemLvInfo.Label_ItemLv = Parts.Label("Label_ItemLv", inven.sc_up_ItemLvInfo.transform);
		inven.sc_up_ItemLvInfo.Label_LvStat = Parts.Labels("Label_LvStat", inven.sc_up_ItemLvInfo.transform, 2);
		// Seven item slots; each slot's button sprite is also stored in go_btn_ItemList at the
		// same index.
		_up.go_btn_ItemList = new GameObject[7];
		for (int i = 0; i < _up.go_btn_ItemList.Length; i++)
		{
			up_Item item = Parts.Add<up_Item>("Item@" + i, tm);
			Transform itemTm = item.transform;
			item.ItemLv = Parts.Label("Label_Lv", itemTm);
			item.ItemStarUseCount = Parts.Label("Label_StarUseCount", itemTm);
			UISprite img = Parts.Add<UISprite>("btn_Item@" + i, itemTm);
			// The UIButton sits on the btn_Item sprite, so ItemImgList and go_btn_ItemList[i]
			// point at the same object.
			item.ItemImgList = img.gameObject.AddComponent<UIButton>();
			item.go_img_Hide = Parts.Make("img_Hide", itemTm);
			item.ItemBgList = Parts.Add<UISprite>("img_Bg", itemTm);
			item.img_Color = Parts.Add<UISprite>("img_Color", itemTm);
			item.go_Ctl = Parts.Make("Ctl", itemTm);
			inven.ItemList.Add(item);
			_up.go_btn_ItemList[i] = img.gameObject;
		}
		return inven;
	}

	static IconList Icons(Transform _tm)
	{
		IconList icons = Parts.Add<IconList>("IconList", _tm);
		icons.Label_Damage = FollowLabels("Damage", icons.transform, 5);
		// sc_ft_Damage[i] is the FollowText on Label_Damage[i], so the two arrays line up index
		// for index.
		icons.sc_ft_Damage = new FollowText[icons.Label_Damage.Length];
		for (int i = 0; i < icons.sc_ft_Damage.Length; i++)
			icons.sc_ft_Damage[i] = icons.Label_Damage[i].GetComponent<FollowText>();
		return icons;
	}

	static up_DamagePlotter Plotter(Transform _tm)
	{
		up_DamagePlotter plotter = Parts.Add<up_DamagePlotter>("DamagePlotter", _tm);
		plotter.Label_InfoList = FollowLabels("Info", plotter.transform, 3);
		plotter.sc_followText_Info = new FollowText[plotter.Label_InfoList.Length];
		plotter.Img_InfoList = new UISprite[plotter.Label_InfoList.Length];
		for (int i = 0; i < plotter.Label_InfoList.Length; i++)
		{
			plotter.sc_followText_Info[i] = plotter.Label_InfoList[i].GetComponent<FollowText>();
			// Each info label gets an img_Info sprite as its child, stored at the same index in
			// Img_InfoList.
			plotter.Img_InfoList[i] = Parts.Add<UISprite>("img_Info", plotter.Label_InfoList[i].transform);
		}
		// A single time label, taken from a one-element list.
		plotter.Label_Time = FollowLabels("Time", plotter.transform, 1)[0];
		plotter.sc_followText_Time = plotter.Label_Time.GetComponent<FollowText>();
		return plotter;
	}

	static MoveStar[] MoveStars(Transform _tm)
	{
		MoveStar[] stars = new MoveStar[3];
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i] = Parts.Add<MoveStar>("MoveStar@" + i, _tm);
			stars[i].go_Fx = Parts.Make("fx_Star", stars[i].transform);
		}
		return stars;
	}

	static up_Reset StarReset(Transform _tm)
	{
		up_Reset reset = Parts.Add<up_Reset>("StarReset", _tm);
		Transform tm = reset.transform;
		reset.Label_MoneyCount = Parts.Label("Label_MoneyCount", tm);
		reset.Label_Price = Parts.Label("Label_Price", tm);
		reset.Label_AdTime = Parts.Label("Label_AdTime", tm);
		// count is 4; the rows are named Inven_Gun@0 through Inven_Item@3, and every per-row array
		// uses the same index.
		int count = ResetName.Length;
		reset.go_InvenList = new GameObject[count];
		reset.img_CheckList = new UISprite[count];
		reset.img_ItemBgList = new UISprite[count];
		reset.Label_UseStarList = new UILabel[count];
		reset.go_img_InvenSelectList = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			Transform inven = Parts.Make("Inven_" + ResetName[i] + "@" + i, tm).transform;
			reset.go_InvenList[i] = inven.gameObject;
			reset.img_CheckList[i] = Parts.Add<UISprite>("img_Check", inven);
			reset.img_ItemBgList[i] = Parts.Add<UISprite>("img_Bg", inven);
			reset.Label_UseStarList[i] = Parts.Label("Label_UseStar", inven);
			reset.go_img_InvenSelectList[i] = Parts.Make("img_Select", inven);
		}
		// Index 0 is the video button and index 1 the cash button.
		reset.img_Btn_Bg = new UISprite[] { Parts.Add<UISprite>("btn_Video", tm), Parts.Add<UISprite>("btn_Cash", tm) };
		reset.go_img_ResetSelect = Parts.Make("img_ResetSelect", tm);
		// One hidden tutorial object per reset row.
		reset.go_TutoList = Gos("Tuto", tm, count);
		// The window starts inactive, so View prints nothing for it until it is shown.
		reset.gameObject.SetActive(false);
		return reset;
	}

	// The dummy stands at one spot for every pose, on the ground (the launcher's grenade lands on it); the zombies stand
	// in front of the gun and on both sides of the hammer.
	static up_Dummy Dummy(up_Manager _up)
	{
		// Dummy is a root object of its own, not under Upgread.
		up_Dummy dummy = new GameObject("Dummy").AddComponent<up_Dummy>();
		Transform tm = dummy.transform;
		dummy.sc_Up_Manager = _up;
		// Five zombie slots, equal in number to the three gun points and two hammer points below.
		dummy.go_DummyZombie = new GameObject[5];
		dummy.sc_DummyZombie = new DummyZombie[5];
		dummy.tm_PosList = new Transform[5];
		for (int i = 0; i < dummy.tm_PosList.Length; i++)
			dummy.tm_PosList[i] = Parts.Make("tm_Pos@" + i, tm).transform;
		// Gun points sit at x 1.5, 2.2 and 2.9 and hammer points at -0.6 and 0.6, all at y 0 under
		// their group.
		dummy.tm_ZombiePosList = new Transform[] { Points("tm_ZombiePos_Gun", tm, 1.5f, 2.2f, 2.9f), Points("tm_ZombiePos_Hammer", tm, -0.6f, 0.6f) };
		GameObject ground = Parts.Make("Ground", tm, new Vector3(0f, -0.5f, 0f));
		ground.layer = LayerMask.NameToLayer("Bg");
		// Centred at y -0.5 with height 1, the collider's top face lies at y 0, where the points
		// stand; it is 20 wide.
		ground.AddComponent<BoxCollider>().size = new Vector3(20f, 1f, 2f);
		return dummy;
	}

	static Transform Points(string _name, Transform _parent, params float[] _x)
	{
		Transform tm = Parts.Make(_name, _parent).transform;
		// Each x becomes a child Pos@i at (x, 0, 0), so the children keep the order of the
		// arguments.
		for (int i = 0; i < _x.Length; i++)
			Parts.Make("Pos@" + i, tm, new Vector3(_x[i], 0f, 0f));
		return tm;
	}

	// Nothing in the scripts opens the item level bar (the gacha screen does): it waits hidden for its Init.
	static gacha_ShowItemBar ItemBar(Transform _tm)
	{
		gacha_ShowItemBar bar = Parts.Add<gacha_ShowItemBar>("ItemBar", _tm);
		Transform tm = bar.transform;
		bar.Lable_ItemLv = Parts.Label("Lable_ItemLv", tm);
		bar.img_UpgreadType = new UISprite[] { Parts.Add<UISprite>("img_UpgreadType@0", tm), Parts.Add<UISprite>("img_UpgreadType@1", tm) };
		bar.Label_Stat = Parts.Labels("Label_Stat", tm, 2);
		bar.Label_StatLv = Parts.Labels("Label_StatLv", tm, 2);
		bar.img_ItemType = Parts.Add<UISprite>("img_ItemType", tm);
		bar.img_Item = Parts.Add<UISprite>("img_Item", tm);
		bar.img_Exp = Parts.Add<UISprite>("img_Exp", tm);
		// The exp effect point sits 200 along x from the bar.
		bar.tm_fx_ExpPos = Parts.Make("tm_fx_ExpPos", tm, new Vector3(200f, 0f, 0f)).transform;
		bar.go_fx_Exp = Parts.Make("fx_Exp", tm);
		bar.go_LvUp_ShowList = new GameObject[0];
		bar.img_ItemColor = Parts.Add<UISprite>("img_ItemColor", tm);
		bar.Label_Money = Parts.Label("Label_Money", tm);
		bar.sc_gacha_CashExp = Parts.Add<gacha_CashExp>("CashExp", tm);
		bar.sc_gacha_CashExp.Label_Price = Parts.Label("Label_Price", bar.sc_gacha_CashExp.transform);
		bar.sc_gacha_CashExp.Label_CashCount = Parts.Label("Label_CashCount", bar.sc_gacha_CashExp.transform);
		bar.sc_gacha_CashExp.Hide();
		bar.Hide();
		return bar;
	}

	// A label that follows a point of the game world (damage numbers, the dummy's info).
	static UILabel[] FollowLabels(string _name, Transform _parent, int _count)
	{
		UILabel[] labels = Parts.Labels(_name, _parent, _count);
		// Each label gets its own FollowText, which Icons and Plotter later fetch with
		// GetComponent.
		for (int i = 0; i < _count; i++)
			labels[i].gameObject.AddComponent<FollowText>();
		return labels;
	}

	// Hidden until the scripts show them.
	static GameObject[] Gos(string _name, Transform _parent, int _count)
	{
		GameObject[] list = new GameObject[_count];
		for (int i = 0; i < _count; i++)
		{
			// Names run _name@0, _name@1 and so on; for example, Tuto_Upgread@2 is the third
			// tutorial.
			list[i] = Parts.Make(_name + "@" + i, _parent);
			list[i].SetActive(false);
		}
		return list;
	}

	// The screen as text: the chosen type and item, the stars, the bars (Q/W), the dummy's numbers, the open windows.
	class View : TextView
	{
		public up_Manager up;
		public gacha_ShowItemBar bar;

		protected override string Line()
		{
			// type indexes TypeName; equip is the array returned by GetItemEquipInfo(0).
			int type = Selected();
			int[] equip = Manager.Instance.GetItemEquipInfo(0);
			string line = "upgread: " + TypeName[type] + " equip=" + Info.GetArrayToString(equip)
				+ " stars=" + up.Label_StarCount.text + " money=" + up.Label_MoneyCount.text;
			// Type t reads equip[t - 1], so the Hammer button (4) shows equip[3], matching
			// EQUIPWEAPON.Hammer.
			if (up.sc_up_Inventroy.gameObject.activeSelf)
				line += " | item " + equip[type - 1] + " " + up.sc_up_Inventroy.sc_up_ItemLvInfo.Label_ItemLv.text + Bars(type);
			line += Shown(" | damage", up.sc_IconList.Label_Damage) + Shown(" | info", up.sc_up_DamagePlotter.Label_InfoList);
			for (int i = 0; i < up.Tuto_Upgread.Length; i++)
			{
				if (up.Tuto_Upgread[i].activeSelf)
					line += " | tutorial " + i + " (Q upgrades)";
			}
			// The star reset and item bar parts are empty strings while hidden, so the line grows
			// only with open windows.
			return line + StarReset() + ItemBar();
		}

		int Selected()
		{
			for (int i = 0; i < up.go_Ctl_Inven.Length; i++)
			{
				if (up.go_Ctl_Inven[i].activeSelf)
					return i;
			}
			// When no Ctl is active, the result falls back to 0, Back.
			return 0;
		}

		string Bars(int _type)
		{
			// Types 1 and 2 both show the gun group, 3 the armor group, 4 the hammer group, and
			// any other type the item group.
			up_UpgreadBar[] bars = _type <= 2 ? up.sc_UpgreadBar_Gun : (_type == 3 ? up.sc_UpgreadBar_Armor : (_type == 4 ? up.sc_UpgreadBar_Hammer : up.sc_UpgreadBar_Item));
			string text = string.Empty;
			for (int i = 0; i < bars.Length; i++)
			{
				up_UpgreadBar b = bars[i];
				// Hidden bars are skipped; bar 0 is tagged Q and bar 1 W.
				if (b.gameObject.activeSelf)
					text += " | " + (i == 0 ? "Q " : "W ") + b.Label_UpgreadName.text + " " + b.Label_CurrentLv.text + b.Label_CurrentValue.text
						+ " -> " + b.Label_NextLv.text + b.Label_NextValue.text + " for " + b.Label_Price.text;
			}
			return text;
		}

		static string Shown(string _name, UILabel[] _labels)
		{
			string text = string.Empty;
			for (int i = 0; i < _labels.Length; i++)
			{
				if (_labels[i].gameObject.activeSelf)
					text += " " + _labels[i].text;
			}
			// The heading is added only when some label is active; when none is, an empty string
			// comes back.
			return text.Length > 0 ? _name + text : text;
		}

		string StarReset()
		{
			up_Reset reset = up.sc_up_Reset;
			if (!reset.gameObject.activeSelf)
				return string.Empty;
			string text = " | star reset:";
			for (int i = 0; i < ResetName.Length; i++)
			{
				// A > marks the selected row, and a check sprite coloured exactly white counts as
				// ticked.
				text += " " + (reset.go_img_InvenSelectList[i].activeSelf ? ">" : "") + ResetName[i] + "(" + reset.Label_UseStarList[i].text + ")"
					+ (reset.img_CheckList[i].color == Color.white ? "[x]" : "[ ]");
			}
			// A > before Reset shows while the reset button is selected.
			return text + (reset.go_img_ResetSelect.activeSelf ? " >" : " ") + "Reset for " + reset.Label_Price.text + " money";
		}

		string ItemBar()
		{
			if (!bar.gameObject.activeSelf)
				return string.Empty;
			// The exp fill prints with one decimal and a dot separator in any culture, e.g. 0.42
			// as 0.4; the cash offer appears only while CashExp is Active.
			return " | item bar " + bar.Lable_ItemLv.text + " exp " + bar.img_Exp.fillAmount.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture)
				+ (bar.sc_gacha_CashExp.Active() ? " (W: +1 exp for " + bar.sc_gacha_CashExp.Label_Price.text + " cash)" : "");
		}
	}
}
