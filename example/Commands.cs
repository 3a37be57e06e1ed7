// The typed commands: a key name presses that key for one frame, "hold"/"release" keep one down, "frames n" steps,
// "state" prints one line. Each command answers with what it did.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Commands
{
	public static void Start(string _scene)
	{
		Manager manager = Manager.Instance;
		SceneManager.LoadScene(_scene);
		// LoadScene finishes on a later frame rather than within the call, so two frames are run
		// before the first command reads the scene.
		Engine.Run(2);
	}

	public static string Run(string _line)
	{
		// An empty line or a line starting with # is a comment; it answers null and runs no frame.
		if (_line.Length == 0 || _line.StartsWith("#"))
			return null;

		// Runs of spaces count as one separator, so "frames   60" reads the same as "frames 60".
		string[] word = _line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		KeyCode key;
		int count;
		// Command names are matched in any case, and before key names, so a command word is never
		// taken as a key.
		switch (word[0].ToLowerInvariant())
		{
		case "state":
			return State();
		case "frames":
			if (word.Length < 2 || !int.TryParse(word[1], out count)) return "frames takes a count, e.g. frames 60: " + _line;
			Engine.Run(count);
			return State();
		case "hold":
			if (!TryKey(word, out key)) return "unknown key: " + _line;
			// The key stays down until a "release" for it. The frame after setting it lets the
			// game read the new state.
			Engine.SetKey(key, true);
			Engine.Frame();
			return "holding " + key;
		case "click":
			// Only the words that are present are checked. A missing coordinate reads as 0, so
			// "click 640" clicks at 640,0.
			if (!Numbers(word)) return "click takes numbers, e.g. click 640 360: " + _line;
			return Mouse.Click(Number(word, 1), Number(word, 2));
		case "drag":
			if (!Numbers(word)) return "drag takes numbers, e.g. drag 100 300 500 300: " + _line;
			return Mouse.Drag(Number(word, 1), Number(word, 2), Number(word, 3), Number(word, 4));
		case "pad":
			return Pad.Set(word);
		case "vibration":
			return Pad.Vibration();
		case "receipt": return ReceiptServer.Command(word.Length > 1 ? word[1] : "");
		case "release":
			if (!TryKey(word, out key)) return "unknown key: " + _line;
			Engine.SetKey(key, false);
			Engine.Frame();
			return "released " + key;
		}

		// Any other first word is tried as a KeyCode name in any case, for example "space" for
		// KeyCode.Space. A plain number also parses, as the enum's value.
		if (Enum.TryParse(word[0], true, out key))
		{
			Engine.Press(key);
			Engine.Frame();
			return "pressed " + key;
		}
		return "unknown command: " + _line;
	}

	static float Number(string[] _word, int _n)
	{
		// Numbers has already accepted the word with the invariant culture, so this Parse does not
		// throw after it.
		return _word.Length > _n ? float.Parse(_word[_n], CultureInfo.InvariantCulture) : 0f;
	}

	static bool Numbers(string[] _word)
	{
		float number;
		for (int i = 1; i < _word.Length; i++)
			if (!float.TryParse(_word[i], NumberStyles.Float, CultureInfo.InvariantCulture, out number)) return false;
		return true;
	}

	static bool TryKey(string[] _word, out KeyCode _key)
	{
		// When the key word is missing, the result is KeyCode.None and false.
		_key = KeyCode.None;
		return _word.Length > 1 && Enum.TryParse(_word[1], true, out _key);
	}

	// mode, player position, floor, block, HP, bullets, action, stars, zombies alive, money; in the stage also the nearest
	// zombie, the door, the NPCs, the countdown, the HUD's helpers and the lamps.
	public static string State()
	{
		Manager manager = Manager.Instance;
		string line = "mode=" + manager.GetMode();
		UnitPlayer player = manager.sc_Player;
		// The player's fields appear only when there is a player. The stage fields below also need
		// MapCombineCheck.
		if (player != null)
		{
			Vector3 pos = player.transform.position;
			line += " pos=" + Format(pos.x) + "," + Format(pos.y) + " floor=" + manager.GetPlayerFloorNum() + " block=" + manager.GetPlayerBlockNum()
				+ " hp=" + player.CurrentHp + "/" + player.Hp + " bullets=" + player.CurrentBulletCount[0] + "/" + player.CurrentBulletCount[1]
				+ " action=" + player.MainState;
		}
		line += " stars=" + Stars(manager) + " zombies=" + manager.GetZombieCount()
			+ " money=" + manager.GetBaseInfo(EnumList.BASEINFOTYPE.Money_0);
		if (player != null && manager.sc_MapCombineCheck != null)
			line += " zombie=" + NearZombie(manager, player) + Door() + Npcs(manager) + Timer() + Hud(manager) + Lamps(manager);
		return line;
	}

	// The HUD's helpers shown: coins flying to the money count, their hit fx, the NPC's speech bubble, the new gun mark,
	// the gun load gauge (its fill), the key icon over its door (its screen point).
	static string Hud(Manager _manager)
	{
		string line = string.Empty;
		// Each helper adds ",name". The leading comma is cut off at the end, so ",coins,hit"
		// prints "coins,hit", and nothing at all prints "-".
		if (_manager.sc_MoveMoneyCtl.sc_ui_MoveMoneyList[0].gameObject.activeInHierarchy) line += ",coins";
		// GameObject.Find sees only active objects. "(Clone)" is the suffix Instantiate gives to
		// copies.
		if (GameObject.Find("fx_MoneyHit(Clone)") != null) line += ",hit";
		if (_manager.sc_SpeechBubbleList[0].tm_Img.gameObject.activeInHierarchy) line += ",bubble";
		if (GameObject.Find("img_Tuto_NewGun") != null) line += ",newgun";
		Icon_GunLoad load = UnityEngine.Object.FindObjectOfType<Icon_GunLoad>();
		if (load != null) line += ",load " + Format(load.img_Amount.fillAmount);
		Icon_ItemKey key = UnityEngine.Object.FindObjectOfType<Icon_ItemKey>();
		if (key != null)
		{
			// The key icon's position goes through the UI camera and is printed in whole pixels.
			Vector3 pos = _manager.go_Camera[1].WorldToScreenPoint(key.transform.position);
			line += ",key@" + pos.x.ToString("0") + "," + pos.y.ToString("0");
		}
		return " hud=" + (line.Length == 0 ? "-" : line.Substring(1));
	}

	// The lamps (x,y), "off" while their group is; "-" none.
	static string Lamps(Manager _manager)
	{
		string line = string.Empty;
		// The true argument includes inactive lamps, so lamps in a switched-off group are still
		// listed, marked " off".
		foreach (IngameLightPos lamp in _manager.sc_MapCombineCheck.GetComponentsInChildren<IngameLightPos>(true))
			line += ";" + Format(lamp.transform.position.x) + "," + Format(lamp.transform.position.y) + (lamp.gameObject.activeInHierarchy ? "" : " off");
		return " lamps=" + (line.Length == 0 ? "-" : line.Substring(1));
	}

	// HP and action of the nearest zombie on the player's floor.
	static string NearZombie(Manager _manager, UnitPlayer _player)
	{
		UnitZombie near = null;
		float x = _player.transform.position.x;
		// Only active zombies on the player's floor count. The nearest is found by the absolute
		// value of GetDist from the player's x.
		for (int i = 0; i < _manager.GetZombieCount(); i++)
		{
			UnitZombie zombie = _manager.ZombieList[i];
			if (zombie.gameObject.activeSelf && zombie.FloorNum == _player.FloorNum
				&& (near == null || Mathf.Abs(zombie.GetDist(x)) < Mathf.Abs(near.GetDist(x))))
				near = zombie;
		}
		return near == null ? "-" : near.CurrentHp + "/" + near.Hp + "," + near.MainState + "@" + Format(near.transform.position.x);
	}

	static string Door()
	{
		// FindObjectOfType returns only one active LifeObj. With several in the scene, only that
		// one is reported.
		LifeObj door = UnityEngine.Object.FindObjectOfType<LifeObj>();
		return door == null ? string.Empty : " door=" + (door.isOpen() ? "open" : door.CurrentHp + "/" + door.Hp);
	}

	// Each NPC in play (enemy or human): HP/most, action @ x.
	static string Npcs(Manager _manager)
	{
		string line = string.Empty;
		// Types 0 and 1 of NPCTYPE. The first entry opens " npc=" and later ones follow a ';'.
		// With no NPCs nothing is added.
		for (int type = 0; type < 2; type++)
		{
			for (int i = 0; i < _manager.GetNpcCount((EnumList.NPCTYPE)type); i++)
			{
				UnitNpc npc = _manager.GetNpc((EnumList.NPCTYPE)type, i);
				line += (line.Length == 0 ? " npc=" : ";") + (EnumList.NPCTYPE)type + ":" + npc.CurrentHp + "/" + npc.Hp
					+ "," + npc.MainState + "@" + Format(npc.transform.position.x);
			}
		}
		return line;
	}

	// The HUD's countdown while shown.
	static string Timer()
	{
		// Found only while its object is active, so the field appears only during the countdown.
		ui_IngameTimer timer = UnityEngine.Object.FindObjectOfType<ui_IngameTimer>();
		return timer == null ? string.Empty : " timer=" + timer.Label_Time.text;
	}

	static string Stars(Manager _manager)
	{
		string stars = string.Empty;
		// One mark for each of the three stage stars, for example "*-*" when the first and third
		// are got.
		for (int i = 0; i < 3; i++)
			stars += _manager.GetStageTmpStar(i) ? "*" : "-";
		return stars;
	}

	// A number as the typed commands print it: two decimals.
	internal static string Format(float _value)
	{
		// The invariant culture always prints a decimal point, whatever the machine's culture, so
		// 1.5 prints "1.50".
		return _value.ToString("0.00", CultureInfo.InvariantCulture);
	}
}
