/*
 * Keeps game-wide state alive across scene loads in one persistent component: save bootstrap, play
 * mode, stage selection, camera follow, input, unit registries and UI forwarding. Awake claims the
 * static instance, keeps it through loads, and Init creates any missing save files before loading
 * them into the InGameInfo component. Every scene change goes through LoadScene, which empties the
 * unit lists and cancels a pending return to the map. GamePlay_Init prepares a stage and switches
 * Mode to GamePlay, which lets Update read input. Units register right away but their removal
 * waits for LateUpdate, which runs before the camera moves. Many UI calls forward to scene
 * components and do nothing when those are null.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

using EnumList;

public class Manager : MonoBehaviour
{
	/// <summary>
	/// Backing field for Instance; Awake sets it, and a second Manager that finds it already taken
	/// destroys itself.
	/// </summary>
	public static Manager instance_;

	/// <summary>
	/// Looks for an existing Manager in the scene first, and builds a new "0_Manager" object only
	/// if none exists. AddComponent runs Awake at once, so the returned component has already set
	/// instance_ and loaded the save files.
	/// </summary>
	public static Manager Instance
	{
		get
		{
			if (instance_ == null)
			{
				instance_ = FindObjectOfType(typeof(Manager)) as Manager;
				if (instance_ == null)
				{
					GameObject go = new GameObject("0_Manager");
					instance_ = go.AddComponent(typeof(Manager)) as Manager;
				}
			}
			return instance_;
		}
	}

	// 시간 정지 중에도 흐르는 대기.
	public static IEnumerator WaitForSecondsIgnoreTimeScale(float _time)
	{
		// Adds RealTime.deltaTime each frame until the total reaches _time; a _time of zero or
		// less ends without yielding. Because it is static, a MonoBehaviour must start it, as
		// IE_GoMenu and IE_GameObjectActive do.
		float time = 0f;
		while (time < _time)
		{
			time += RealTime.deltaTime;
			yield return null;
		}
	}

	public bool TESTMODE;
	public int CtlTypeNum;
	public int Text_LanguageNum;
	public Text_Language Text_Language;

	// 0 : 게임 카메라, 1 : UI 카메라.
	public Camera[] go_Camera = new Camera[2];
	public GameObject go_EffectCamera;
	public float CameraOffsetY = 1f;
	public float CameraSpeed = 3f;
	public Transform[] tm_PosList;

	public UnitPlayer sc_Player;
	public ui_InGameInfo sc_Ui_InGameInfo;
	public InGameInfo sc_InGameInfo;
	public MapCombineCheck sc_MapCombineCheck;
	public InGamePause sc_InGamePause;

	// 아이콘.
	public IconList sc_IconList;
	public ui_IngameBulletCount sc_ui_BulletCount;
	public MoveMoneyCtl sc_MoveMoneyCtl;
	public MoveMoneyCtl[] sc_MoveBulletList;
	public Icon_GunLoad sc_IconGunLoad;
	public SpeechBubble[] sc_SpeechBubbleList;
	public FollowText[] sc_IconBtnList;
	public FollowText[] sc_IconMineCountList;
	public FollowText sc_IconFinish;
	public FollowText sc_IconFinishHint;
	public GameObject[] go_TutoList;

	public float LightSizeX = 1f;
	public float LightSizeY = 1f;

	/// <summary>
	/// Zombies in play; the Get/Damage methods below take indexes into this list, so an index is
	/// valid only from 0 to GetZombieCount() - 1.
	/// </summary>
	public List<UnitZombie> ZombieList = new List<UnitZombie>();
	List<UnitZombie> DelZombieList = new List<UnitZombie>();
	/// <summary>
	/// Indexed by the NPCTYPE value, so the Enemy and Human values used with it must be 0 or 1.
	/// </summary>
	List<UnitNpc>[] NpcList = new List<UnitNpc>[] { new List<UnitNpc>(), new List<UnitNpc>() };
	List<UnitNpc> DelNpcList = new List<UnitNpc>();

	/// <summary>
	/// StageStart and GamePlay_Init set this; KeyInput runs only while it is GamePlay.
	/// </summary>
	MENU Mode = MENU.Stage;
	int PlayerNum = 0;
	int StageLv = 0;
	int SelectGunNum = 0;
	/// <summary>
	/// -1 means no tutorial panel is open; TutoCtl sets a valid index and TutoEnd clears it.
	/// </summary>
	int TutoNum = -1;
	bool bPlayerStop = false;
	bool bInit = false;
	/// <summary>
	/// The pending delayed return to the map; null means none is scheduled, which GoMenu checks so
	/// that only one runs.
	/// </summary>
	IEnumerator co_GoMenu;
	int MaxCutsceneNum = 0;
	int ZombieKillCount = 0;
	/// <summary>
	/// Seconds since SaveAddVideTime was last called, counted in Update.
	/// </summary>
	float AddVideoTime = 0f;
	/// <summary>
	/// One entry per floor 0 to 3; SetPlayerFoorEndPosX writes it and drops any other floor number.
	/// </summary>
	float[] FloorEndPosX = new float[4];

	Transform tm_CameraPos;
	Transform tm_CameraShake;
	/// <summary>
	/// A plain object, not a component, so run_Camera has to drive it every LateUpdate.
	/// </summary>
	ObjectShake sc_ObjectShake = new ObjectShake();

	void Awake()
	{
		// A duplicate returns before Init, so only the surviving Manager reads and writes save
		// files.
		if (instance_ != null && instance_ != this)
		{
			Destroy(gameObject);
			return;
		}
		instance_ = this;
		// Because the Manager outlives scenes, scene references it holds can point to destroyed
		// objects; Unity's == reports those as null, which FindSceneObjects relies on.
		DontDestroyOnLoad(gameObject);
		Init();
	}

	void Init()
	{
		// Guard so Init's save bootstrap runs at most once per Manager.
		if (bInit)
		{
			return;
		}
		bInit = true;

		CtlTypeNum = csKey.GetInt("PP_CTL_VALUE");
		Text_LanguageNum = csKey.GetInt("PP_LANGUAGE");
		MaxCutsceneNum = csKey.GetInt("PP_MAXCUTSCENE");
		if (Text_Language == null)
		{
			Text_Language = Resources.Load("Text_Language") as Text_Language;
		}
		if (sc_InGameInfo == null)
		{
			sc_InGameInfo = GetComponent<InGameInfo>();
		}
		if (sc_InGameInfo == null)
		{
			sc_InGameInfo = gameObject.AddComponent<InGameInfo>();
		}
		// Save_Init must come first: Load_Save parses files that Save_Init guarantees exist.
		Save_Init();
		Load_Save();
	}

	void Update()
	{
		// Counted every frame in every mode, not only during play.
		AddVideoTime += RealTime.deltaTime;

		if (isGamePlay())
		{
			KeyInput();
		}
	}

	void LateUpdate()
	{
		// Pending unit removals are applied after every Update has finished walking the lists, and
		// before the camera follows.
		run_DelUnit();
		run_Camera();
	}

#region << 세이브 >>
	// 새 게임 : 없는 세이브 파일을 처음 값으로 만든다.
	void Save_Init()
	{
		// Creates only the files that are missing and leaves existing ones untouched. Stage stars
		// and inventory are written for character 0 only, one file per stage level and per
		// inventory type.
		FileSaveLoad.CreateSaveDir();

		for (int lv = 0; lv < Info.StageLvCount; lv++)
		{
			if (!FileSaveLoad.GetFileExists_StageStar(0, lv))
			{
				FileSaveLoad.Save_StageStar(0, lv, -1, GetFirstStageStar());
			}
		}
		for (int type = 0; type < Info.InvenTypeCount; type++)
		{
			if (!FileSaveLoad.GetFileExists_Inventory(0, type))
			{
				FileSaveLoad.Save_Inventory(0, type, -1, GetFirstInventory(type));
			}
		}
		for (int chr = 0; chr < Info.ChrCount; chr++)
		{
			if (!FileSaveLoad.GetFileExists_ItemInfo(chr))
			{
				// Five values read by EQUIPWEAPON index; -1 marks an empty slot (checked as < 0
				// elsewhere), so the second and fifth slots start empty.
				FileSaveLoad.Save_EquipInfo(chr, "0/-1/0/0/-1");
			}
		}
		if (!FileSaveLoad.GetFileExists_ChrBaseInfo())
		{
			FileSaveLoad.Save_ChrBaseInfo(FileSaveLoad.GetSaveString(new int[10]));
		}
		for (int i = 0; i < 2; i++)
		{
			if (!FileSaveLoad.GetFileExists_TutoInfo(i))
			{
				FileSaveLoad.Save_TutoInfo(i, FileSaveLoad.GetSaveString(new int[10]));
			}
		}
		if (!FileSaveLoad.GetFileExists_Achievements())
		{
			// Load_Save reads this back with int.Parse, so the achievements file must hold a
			// single integer.
			FileSaveLoad.Save_Achievements("0");
		}
	}

	string GetFirstStageStar()
	{
		// One block of ten zero entries for each 10-stage group. With StageBlockCount 5 that gives
		// five blocks joined by '@', 50 entries, which matches StageMaxCount.
		string block = FileSaveLoad.GetSaveString(new int[10]);
		string data = block;
		for (int i = 1; i < Info.StageBlockCount; i++)
		{
			data += "@" + block;
		}
		return data;
	}

	// 첫 총, 기본 방어구, 기본 망치만 보유.
	string GetFirstInventory(int _type)
	{
		// Builds one "owned/0/0/0/0" record per item, joined by '@', with owned set to 0 or -1.
		// For example, a type with 3 items that owns item 0 gives
		// "0/0/0/0/0@-1/0/0/0/0@-1/0/0/0/0".
		string data = string.Empty;
		for (int i = 0; i < Info.GetInvenItemCount(_type); i++)
		{
			bool owned = (i == 0 && (_type == (int)INVENTYPE.Weapon_0 || _type == (int)INVENTYPE.Armor || _type == (int)INVENTYPE.Hammer));
			data += (owned ? "0" : "-1") + "/0/0/0/0";
			// No '@' after the last record, so splitting on '@' gives exactly GetInvenItemCount
			// entries.
			if (i < Info.GetInvenItemCount(_type) - 1)
			{
				data += "@";
			}
		}
		return data;
	}

	void Load_Save()
	{
		sc_InGameInfo.Load_StageStar();
		sc_InGameInfo.Load_Inventory();
		sc_InGameInfo.Load_BaseInfo();
		for (int chr = 0; chr < Info.ChrCount; chr++)
		{
			sc_InGameInfo.SetItemEquipInfo(chr, Info.GetStringToArray(FileSaveLoad.Load_EquipInfo(chr)));
		}
		// The highest unlocked stages are stored in csKey, not in the save files, so DelAllFile
		// alone does not reset them.
		sc_InGameInfo.Max_0_Stage = csKey.GetInt("PP_MAXSTAGE_0");
		sc_InGameInfo.Max_1_Stage = csKey.GetInt("PP_MAXSTAGE_1");
		ZombieKillCount = int.Parse(FileSaveLoad.Load_Achievements());
	}

	/// <summary>
	/// Wipes the save files and resets the csKey progress values, then rebuilds the defaults and
	/// reloads before leaving for the map. CtlTypeNum and the language choice are kept.
	/// </summary>
	public void GameReset()
	{
		FileSaveLoad.DelAllFile();
		csKey.SetInt("PP_MAXSTAGE_0", 0);
		csKey.SetInt("PP_MAXSTAGE_1", 0);
		csKey.SetInt("PP_MAXCUTSCENE", 0);
		MaxCutsceneNum = 0;
		Save_Init();
		Load_Save();
		btn_GoMenu();
	}

	public void Load_Inventory()
	{
		sc_InGameInfo.Load_Inventory();
	}

	public void Save_BaseInfo()
	{
		sc_InGameInfo.Save_BaseInfo();
	}

	// 광고 시간 : 리셋 창을 연 뒤 흐른 시간.
	public void SaveAddVideTime()
	{
		// Resets the counter that GetAddVideoTime reports.
		AddVideoTime = 0f;
	}

	public float GetAddVideoTime()
	{
		return AddVideoTime;
	}

	public void Add_Ahm_ZombieKillCount()
	{
		ZombieKillCount++;
		// Written to disk on every kill, so the count persists even if the stage is abandoned.
		FileSaveLoad.Save_Achievements(ZombieKillCount.ToString());
	}
#endregion

#region << 모드, 씬 >>
	public MENU GetMode()
	{
		return Mode;
	}

	public void ModeChange(MENU _mode)
	{
		Mode = _mode;
	}

	public bool isGamePlay()
	{
		return Mode == MENU.GamePlay;
	}

	public bool isPlayerStop()
	{
		return bPlayerStop;
	}

	void LoadScene(string _name)
	{
		// Restores normal time in case the scene was left paused or slowed.
		Time.timeScale = 1;
		// Cancels a scheduled return to the map so it cannot fire in the next scene. Clearing
		// co_GoMenu lets GoMenu schedule a new one later.
		OnStopCoroutine(co_GoMenu);
		co_GoMenu = null;
		// These units belong to the scene being unloaded; the next scene's units register again
		// through AddZombie and AddNpc.
		ZombieList.Clear();
		DelZombieList.Clear();
		NpcList[(int)NPCTYPE.Enemy].Clear();
		NpcList[(int)NPCTYPE.Human].Clear();
		DelNpcList.Clear();
		bPlayerStop = false;
		SceneManager.LoadScene(_name);
	}

	// 맵 (스테이지 선택) 으로.
	public void btn_GoMenu()
	{
		Time.timeScale = 1;
		// Saves base info before leaving, so money gained in the stage is written even when the
		// player dies.
		sc_InGameInfo.Save_BaseInfo();
		ModeChange(MENU.Stage);
		LoadScene("Map");
	}

	public void btn_GoUpgread()
	{
		ModeChange(MENU.Stage);
		LoadScene("Upgread");
	}

	public void StageStart(int _lv, int _stageNum)
	{
		// Only records what to play; Mode stays Stage until the loaded scene calls GamePlay_Init.
		StageLv = _lv;
		if (PlayerNum == 0)
		{
			sc_InGameInfo.Current_0_Stage = _stageNum;
		}
		else
		{
			sc_InGameInfo.Current_1_Stage = _stageNum;
		}
		ModeChange(MENU.Stage);
		LoadScene("Stage");
	}

	public void StageComplete()
	{
		// Leaving GamePlay on the first call makes any repeated call in the same stage return
		// here, so stars and progress are saved once.
		if (!isGamePlay())
		{
			return;
		}
		ModeChange(MENU.StageComplete);

		int stage = GetCurrentStageNum();
		sc_InGameInfo.Save_StageStar(PlayerNum, StageLv, stage);
		// Unlocks the next stage only when this clear goes past the record. For example, clearing
		// stage 4 with a max of 4 sets the max to 5, while replaying stage 2 changes nothing.
		if (stage + 1 > GetMaxStageNum())
		{
			SetMaxStageNum(stage + 1);
		}
		sc_InGameInfo.SetObtainStar(true);
		sc_InGameInfo.Save_BaseInfo();
		sc_Ui_InGameInfo.ui_StageStar_Init(sc_InGameInfo.GetStageStar(PlayerNum, StageLv, stage));

		// Mode is now StageComplete, so IE_GoMenu will not pass false to SetObtainStar.
		GoMenu();
	}

	// 엔피씨도 UnitPlayer.Death 로 여기에 온다 : 죽은 엔피씨는 좀비처럼 사라지고, 플레이어가 죽었으면 한 번만 맵으로 간다.
	public void YouDie()
	{
		// Runs on every call, so a dead NPC is hidden even while the player lives. With no player
		// assigned, the return to the map is scheduled too.
		HideDeadNpc();
		if (sc_Player != null && sc_Player.isLife())
		{
			return;
		}
		GoMenu();
	}

	// 3초 뒤 맵으로 : 이미 가는 중이면 그대로, 스테이지를 떠나면 (LoadScene) 취소.
	void GoMenu()
	{
		// The first call wins; later calls while co_GoMenu is set change nothing.
		if (co_GoMenu == null)
		{
			co_GoMenu = IE_GoMenu(3f);
			StartCoroutine(co_GoMenu);
		}
	}

	void HideDeadNpc()
	{
		for (int type = 0; type < NpcList.Length; type++)
		{
			for (int i = 0; i < NpcList[type].Count; i++)
			{
				if (!NpcList[type][i].isLife())
				{
					NpcList[type][i].gameObject.SetActive(false);
				}
			}
		}
	}

	IEnumerator IE_GoMenu(float _delay)
	{
		yield return StartCoroutine(WaitForSecondsIgnoreTimeScale(_delay));
		// Any exit other than a completed stage, such as the player's death, passes false to
		// SetObtainStar, where StageComplete passes true.
		if (Mode != MENU.StageComplete)
		{
			SetObtainStar(false);
		}
		btn_GoMenu();
	}

	public void OnTimeScale(float _scale)
	{
		Time.timeScale = _scale;
	}

	public void TutoCtl(int _num)
	{
		// Numbers outside go_TutoList are ignored, and the player keeps control.
		if (go_TutoList == null || _num < 0 || _num >= go_TutoList.Length)
		{
			return;
		}
		TutoNum = _num;
		// While this is set, KeyInput only watches for A to close the panel, and isPlayerStop
		// reports true to other callers.
		bPlayerStop = true;
		go_TutoList[_num].SetActive(true);
	}

	void TutoEnd()
	{
		go_TutoList[TutoNum].SetActive(false);
		TutoNum = -1;
		bPlayerStop = false;
	}
#endregion

#region << 게임 시작 >>
	public void GamePlay_Init(Vector3 _pos)
	{
		// Must run first: every later step uses sc_Player and sc_Ui_InGameInfo, which may still
		// point to the previous scene's objects.
		FindSceneObjects();
		Camera_Init();

		int[] equip = GetItemEquipInfo(PlayerNum);
		sc_InGameInfo.SetItemEquipInfo(PlayerNum, equip);
		sc_InGameInfo.CurrentStar_Init(PlayerNum, StageLv, GetCurrentStageNum());
		sc_InGameInfo.ItemKey_Init();

		// The position is set before Init and SetUnitPos so the player starts at the spawn point.
		sc_Player.Tm.position = _pos;
		sc_Player.Init();
		sc_Player.SetUnitPos(_pos);
		Player_Init(equip);
		Ui_Init(equip);

		// 좀비 포인트는 플레이 중에 켜질 때 좀비를 낸다.
		ModeChange(MENU.GamePlay);
		// Mode is GamePlay by now, so zombie points that switch on during OnGamePlayStart see play
		// as running.
		if (sc_MapCombineCheck != null)
		{
			sc_MapCombineCheck.Init();
			sc_MapCombineCheck.OnGamePlayStart();
		}
		// Snaps the camera to the player at once instead of sliding in from the previous position.
		CameraAttach();
	}

	void Player_Init(int[] _equip)
	{
		// A negative Gun_1 entry means no second gun, so its stats are not set. Hammer, armor and
		// item stats are always set.
		bool gun1 = _equip[(int)EQUIPWEAPON.Gun_1] >= 0;

		sc_Player.SetGunStat(0, _equip[(int)EQUIPWEAPON.Gun_0], sc_InGameInfo.GetChr0_GunStat(0));
		if (gun1)
		{
			sc_Player.SetGunStat(1, _equip[(int)EQUIPWEAPON.Gun_1], sc_InGameInfo.GetChr0_GunStat(1));
		}
		sc_Player.SetHammerStat(_equip[(int)EQUIPWEAPON.Hammer], sc_InGameInfo.GetChr0_HammerStat());
		sc_Player.SetArmorStat(_equip[(int)EQUIPWEAPON.Suit], sc_InGameInfo.GetChr0_ArmorStat());
		sc_Player.SetItemStat(_equip[(int)EQUIPWEAPON.Item], sc_InGameInfo.GetChr0_ItemStat());

		ItemAttach sc_ItemAttach = sc_Player.GetComponent<ItemAttach>();
		if (sc_ItemAttach != null)
		{
			sc_ItemAttach.Init(PlayerNum, _equip[(int)EQUIPWEAPON.Gun_0], _equip[(int)EQUIPWEAPON.Gun_1], _equip[(int)EQUIPWEAPON.Hammer]);
		}

		// Each stage starts with the first gun selected, matching the SelectGunNum that Ui_Init
		// shows.
		SelectGunNum = 0;
		SetWeaponEquip(EQUIPWEAPON.Gun_0);
	}

	void Ui_Init(int[] _equip)
	{
		// gun1 controls the second bullet gauge and the change button; item controls the item
		// button.
		bool gun1 = _equip[(int)EQUIPWEAPON.Gun_1] >= 0;
		bool item = _equip[(int)EQUIPWEAPON.Item] >= 0;

		sc_Ui_InGameInfo.SetStage(StageLv, Info.GetLoadSceneNum(GetCurrentStageNum()));
		sc_Ui_InGameInfo.ShowStageStar(StageLv, GetStageStar(PlayerNum, StageLv, GetCurrentStageNum()));
		sc_Ui_InGameInfo.ui_MoneyUpdate(GetBaseInfo(BASEINFOTYPE.Money_0));
		sc_Ui_InGameInfo.ui_CashUpdate(GetBaseInfo(BASEINFOTYPE.CashCount));
		sc_Ui_InGameInfo.OnItemTimer_Init(sc_InGameInfo.GetChr0_ItemStat()[(int)ITEMSTAT.Time]);
		sc_Ui_InGameInfo.OnHammerTimer_Init(Stat.GetHammerDelay(_equip[(int)EQUIPWEAPON.Hammer]));
		sc_Ui_InGameInfo.ui_btn_AttackImg_Update(new int[] { _equip[(int)EQUIPWEAPON.Gun_0], _equip[(int)EQUIPWEAPON.Gun_1] });
		sc_Ui_InGameInfo.btn_Gun_Init();
		sc_Ui_InGameInfo.ui_SelectGun_Update(SelectGunNum);
		sc_Ui_InGameInfo.BulletGague_Active(1, gun1);
		sc_Ui_InGameInfo.BtnChangeActive = gun1;
		sc_Ui_InGameInfo.BtnItemActive = item;
		sc_Ui_InGameInfo.HideBtnKey();
		sc_Ui_InGameInfo.ui_Img_NpcUpdate();

		if (sc_IconList != null)
		{
			sc_IconList.Init();
			sc_IconList.IconHideAll();
		}
	}

	// 씬이 바뀌면 씬 오브젝트를 다시 찾는다.
	void FindSceneObjects()
	{
		// Refills only fields that are null or point to destroyed objects. Fields not listed here
		// keep whatever was assigned.
		if (sc_Player == null)
		{
			sc_Player = FindPlayer();
		}
		if (sc_Ui_InGameInfo == null)
		{
			sc_Ui_InGameInfo = FindObjectOfType<ui_InGameInfo>();
		}
		if (sc_MapCombineCheck == null)
		{
			sc_MapCombineCheck = FindObjectOfType<MapCombineCheck>();
		}
		if (sc_IconList == null)
		{
			sc_IconList = FindObjectOfType<IconList>();
		}
		if (sc_ui_BulletCount == null)
		{
			sc_ui_BulletCount = FindObjectOfType<ui_IngameBulletCount>();
		}
		if (sc_InGamePause == null)
		{
			sc_InGamePause = FindObjectOfType<InGamePause>();
		}
	}

	UnitPlayer FindPlayer()
	{
		// Returns the first object whose Type is Player and that is not a UnitNpc; returns null if
		// there is none.
		UnitPlayer[] list = FindObjectsOfType<UnitPlayer>();
		for (int i = 0; i < list.Length; i++)
		{
			if (!(list[i] is UnitNpc) && list[i].Type == UNITTYPE.Player)
			{
				return list[i];
			}
		}
		return null;
	}
#endregion

#region << 키 입력 >>
	// 패드 A/B/X/Y/LB/RB = 키보드 A/E/Q/W/Up/Down, 스틱(방향패드) = 화살표.
	void KeyInput()
	{
		// Order matters: a stopped player can only close a tutorial, a dead player sends nothing,
		// and pausing returns before any movement or action.
		if (sc_Player == null)
		{
			return;
		}
		if (bPlayerStop)
		{
			if (TutoNum >= 0 && GetKeyDown(XInput.KEY.A, KeyCode.A))
			{
				TutoEnd();
			}
			return;
		}
		if (!sc_Player.isLife())
		{
			return;
		}
		if (GetKeyDown(XInput.KEY.START, KeyCode.Escape))
		{
			OnPause();
			return;
		}

		DIR dir = GetMoveDir();
		if (dir != DIR.None)
		{
			sc_Player.Move(dir);
		}
		else if (sc_Player.MainState == UNITACTION.run || sc_Player.MainState == UNITACTION.walk || sc_Player.MainState == UNITACTION.push)
		{
			sc_Player.MoveStop();
		}

		if (GetKeyDown(XInput.KEY.A, KeyCode.A))
		{
			// Jumps toward the held direction, or the facing direction when none is held.
			sc_Player.OnJump(dir == DIR.None ? sc_Player.Dir : dir);
			sc_Ui_InGameInfo.OnJump();
		}
		// Uses held state rather than a new press, so attack is requested every frame while X or Q
		// is held.
		if (XInput.Instance.GetXInput(XInput.KEY.X) || Input.GetKey(KeyCode.Q))
		{
			sc_Player.Attack(SelectGunNum, sc_Player.Dir);
		}
		if (GetKeyDown(XInput.KEY.Y, KeyCode.W))
		{
			OnGunChange();
		}
		if (GetKeyDown(XInput.KEY.B, KeyCode.E))
		{
			sc_Player.OnHammer();
		}
		// Ignored when the Item slot is empty (a negative entry).
		if (GetKeyDown(XInput.KEY.RB, KeyCode.DownArrow) && GetItemEquipInfo(EQUIPWEAPON.Item) >= 0)
		{
			sc_Player.OnItem();
		}
		if (GetKeyDown(XInput.KEY.LB, KeyCode.UpArrow))
		{
			sc_Player.TriggerItemAction();
		}
	}

	bool GetKeyDown(XInput.KEY _pad, KeyCode _key)
	{
		// True when either the pad button or the keyboard key was pressed this frame.
		return XInput.Instance.GetXInputDown(_pad) || Input.GetKeyDown(_key);
	}

	DIR GetMoveDir()
	{
		// Left is checked first, so holding both directions moves left.
		if (XInput.Instance.GetXInput(XInput.KEY.StackL_Left) || XInput.Instance.GetXInput(XInput.KEY.D_Pad_Left) || Input.GetKey(KeyCode.LeftArrow))
		{
			return DIR.Left;
		}
		if (XInput.Instance.GetXInput(XInput.KEY.StackL_Right) || XInput.Instance.GetXInput(XInput.KEY.D_Pad_Right) || Input.GetKey(KeyCode.RightArrow))
		{
			return DIR.Right;
		}
		return DIR.None;
	}

	void OnGunChange()
	{
		// Without a second gun the button does nothing. Otherwise SelectGunNum toggles between 0
		// and 1.
		if (GetItemEquipInfo(EQUIPWEAPON.Gun_1) < 0)
		{
			return;
		}
		SelectGunNum = (SelectGunNum == 0) ? 1 : 0;
		// 버튼을 껐다 켜서 새 총 표시 (ui_Tuto) 가 저장된 튜토를 다시 읽는다.
		FileSaveLoad.SetTuto(TUTOLIST.GunChange, true);
		sc_Ui_InGameInfo.btn_GunChange(sc_Ui_InGameInfo.go_BtnGunChange);
		sc_Ui_InGameInfo.ui_SelectGun_Update(SelectGunNum);
		SetWeaponEquip(SelectGunNum == 0 ? EQUIPWEAPON.Gun_0 : EQUIPWEAPON.Gun_1);
	}

	void OnPause()
	{
		if (sc_InGamePause == null)
		{
			return;
		}
		// Turns the effect camera off before the pause screen opens.
		SetEffectCameraActive(false);
		sc_InGamePause.gameObject.SetActive(true);
		sc_InGamePause.btn_Open_Game();
	}
#endregion

#region << 카메라 >>
	// 흔들림은 카메라 자신, 이동은 부모 (없으면 만든다).
	void Camera_Init()
	{
		// Without a parent, the camera is wrapped in a new "CameraPos" at its own world position.
		// If it already has a parent, that parent becomes the follow target whatever it is.
		if (go_Camera == null || go_Camera.Length == 0 || go_Camera[0] == null)
		{
			return;
		}
		Transform tm = go_Camera[0].transform;
		if (tm.parent == null)
		{
			GameObject go = new GameObject("CameraPos");
			go.transform.position = tm.position;
			tm.parent = go.transform;
			tm.localPosition = Vector3.zero;
		}
		tm_CameraPos = tm.parent;
		// Shake offsets go to the camera itself and follow moves go to the parent, so the two
		// never overwrite each other.
		tm_CameraShake = tm;
	}

	Vector3 GetCameraTargetPos()
	{
		Vector3 pos = sc_Player.Tm.position;
		// Keeps the camera's own z. For example, with the player at (10, 3) and CameraOffsetY 1,
		// the target is (10, 4, z).
		return new Vector3(pos.x, pos.y + CameraOffsetY, tm_CameraPos.position.z);
	}

	public void CameraAttach()
	{
		if (tm_CameraPos == null || sc_Player == null)
		{
			return;
		}
		tm_CameraPos.position = GetCameraTargetPos();
	}

	public void IngameCameraPosUpdate()
	{
		if (tm_CameraPos == null || sc_Player == null)
		{
			return;
		}
		// Closes a fraction of the gap each call. At 60 fps with CameraSpeed 3 the factor is about
		// 0.05, so about 5% of the remaining distance; Lerp clamps factors above 1.
		tm_CameraPos.position = Vector3.Lerp(tm_CameraPos.position, GetCameraTargetPos(), Time.deltaTime * CameraSpeed);
	}

	void run_Camera()
	{
		if (tm_CameraShake == null)
		{
			return;
		}
		// Snaps to the player only while running, during play or just after a clear. Otherwise the
		// camera stays where it is unless IngameCameraPosUpdate moves it.
		if ((isGamePlay() || Mode == MENU.StageComplete) && sc_Player != null && sc_Player.MainState == UNITACTION.run)
		{
			CameraAttach();
		}
		// The shake runs every LateUpdate in every mode, so a shake started just before a scene
		// change still plays out.
		sc_ObjectShake.run_CameraShake();
	}

	public float GetCamaraPosX()
	{
		if (tm_CameraPos == null)
		{
			// With no camera set up, the player's x is used instead.
			return GetPlayerPosX();
		}
		return tm_CameraPos.position.x;
	}

	public void OnCameraShake(CAMERASHAKE _power, bool _reStart)
	{
		if (tm_CameraShake == null)
		{
			return;
		}
		sc_ObjectShake.OnCameraShake(_power, _reStart, tm_CameraShake);
	}

	public void OnCameraShake(float _value, float _time, bool _reStart)
	{
		if (tm_CameraShake == null)
		{
			return;
		}
		sc_ObjectShake.OnCameraShake(_value, _time, _reStart, tm_CameraShake);
	}

	public void SetEffectCameraActive(bool _state)
	{
		if (go_EffectCamera != null)
		{
			go_EffectCamera.SetActive(_state);
		}
	}

	public float GetLightSizeX()
	{
		return LightSizeX;
	}

	public float GetLightSizeY()
	{
		return LightSizeY;
	}
#endregion

#region << 플레이어 >>
	public int GetPlayerNum()
	{
		return PlayerNum;
	}

	// 업그레이드 화면에서는 더미가 플레이어.
	public float GetPlayerPosX()
	{
		// Looks the player up when none is assigned; FindPlayer may return null, and then reading
		// Tm fails.
		if (sc_Player == null)
		{
			sc_Player = FindPlayer();
		}
		return sc_Player.Tm.position.x;
	}

	public Vector3 GetPlayerPos()
	{
		return sc_Player.Tm.position;
	}

	public Vector4 GetPlayerCollBoxSize()
	{
		return sc_Player.GetCollBoxSize();
	}

	public int GetPlayerFloorNum()
	{
		return sc_Player.FloorNum;
	}

	public int GetPlayerBlockNum()
	{
		return sc_Player.BlockNum;
	}

	public int GetPlayerHpMax()
	{
		// Returns the unit's Hp field; Hp_Update compares against CurrentHp instead.
		return sc_Player.Hp;
	}

	public void Damage(int _power, DIR _dir)
	{
		sc_Player.Damage(_power, _dir);
	}

	public void SetPlayerFoorEndPosX(int _floorNum, float _x)
	{
		if (_floorNum >= 0 && _floorNum < FloorEndPosX.Length)
		{
			FloorEndPosX[_floorNum] = _x;
		}
	}

	public int GetSelectGunNum()
	{
		return SelectGunNum;
	}

	public void SetWeaponEquip(EQUIPWEAPON _equip)
	{
		// Sets the player's equip value first, then updates the visible model through ItemAttach
		// if the player has one.
		sc_Player.EquipWeapon = _equip;
		ItemAttach sc_ItemAttach = sc_Player.GetComponent<ItemAttach>();
		if (sc_ItemAttach != null)
		{
			sc_ItemAttach.SetWeaponEquip(_equip);
		}
	}
#endregion

#region << 좀비, 엔피씨 >>
	public void AddZombie(UnitZombie _zombie)
	{
		// Re-adding cancels a removal requested earlier in the same frame. The Contains check
		// keeps each zombie in the list once.
		DelZombieList.Remove(_zombie);
		if (!ZombieList.Contains(_zombie))
		{
			ZombieList.Add(_zombie);
		}
	}

	// 목록을 도는 중에 빠지지 않도록 프레임 끝에서 뺀다.
	public void DelZombie(UnitZombie _zombie)
	{
		// Delete requests are only queued here; run_DelUnit applies them later.
		if (!DelZombieList.Contains(_zombie))
		{
			DelZombieList.Add(_zombie);
		}
	}

	public int GetZombieCount()
	{
		return ZombieList.Count;
	}

	public Vector4 GetZombieCollBoxSize(int _num)
	{
		// Indexes stay stable during a frame because removals wait for LateUpdate and additions
		// only append.
		return ZombieList[_num].GetCollBoxSize();
	}

	public Vector2 GetZombiePos_Vector2(int _num)
	{
		return ZombieList[_num].Tm.position;
	}

	public void ZombieDamageKill(int _num)
	{
		ZombieList[_num].DamageKill();
	}

	public void AddNpc(NPCTYPE _type, UnitNpc _npc)
	{
		// Same rules as AddZombie: this cancels a pending delete and prevents duplicates.
		DelNpcList.Remove(_npc);
		if (!NpcList[(int)_type].Contains(_npc))
		{
			NpcList[(int)_type].Add(_npc);
		}
	}

	public void DelNpc(NPCTYPE _type, UnitNpc _npc)
	{
		// _type is not used here; run_DelUnit removes the NPC from both lists.
		if (!DelNpcList.Contains(_npc))
		{
			DelNpcList.Add(_npc);
		}
	}

	public int GetNpcCount(NPCTYPE _type)
	{
		return NpcList[(int)_type].Count;
	}

	public UnitNpc GetNpc(NPCTYPE _type, int _num)
	{
		return NpcList[(int)_type][_num];
	}

	public float GetNpcPosX(NPCTYPE _type, int _num)
	{
		return GetNpc(_type, _num).Tm.position.x;
	}

	public int GetNpcFloorNum(NPCTYPE _type, int _num)
	{
		return GetNpc(_type, _num).FloorNum;
	}

	public int GetNpcBlockNum(NPCTYPE _type, int _num)
	{
		return GetNpc(_type, _num).BlockNum;
	}

	public Vector4 GetCollBoxSize(NPCTYPE _type, int _num)
	{
		return GetNpc(_type, _num).GetCollBoxSize();
	}

	public void NpcDamage(NPCTYPE _type, int _num, int _power, DIR _dir)
	{
		GetNpc(_type, _num).Damage(_power, _dir);
	}

	public bool GetNpcActive()
	{
		return isGamePlay();
	}

	void run_DelUnit()
	{
		for (int i = 0; i < DelZombieList.Count; i++)
		{
			// A queued unit is removed only if it was destroyed or is inactive in the hierarchy. A
			// request for a unit that is still active is dropped when the queue clears.
			if (DelZombieList[i] == null || !DelZombieList[i].gameObject.activeInHierarchy)
			{
				ZombieList.Remove(DelZombieList[i]);
			}
		}
		DelZombieList.Clear();
		// Also sweeps zombies destroyed without a DelZombie call; Unity's == treats destroyed
		// objects as null.
		ZombieList.RemoveAll(IsNullZombie);

		for (int i = 0; i < DelNpcList.Count; i++)
		{
			if (DelNpcList[i] == null || !DelNpcList[i].gameObject.activeInHierarchy)
			{
				NpcList[(int)NPCTYPE.Enemy].Remove(DelNpcList[i]);
				NpcList[(int)NPCTYPE.Human].Remove(DelNpcList[i]);
			}
		}
		DelNpcList.Clear();
	}

	static bool IsNullZombie(UnitZombie _zombie)
	{
		return _zombie == null;
	}

	public int GetBlockNum(int _floorNum, float _posX)
	{
		if (sc_MapCombineCheck == null)
		{
			// Without a MapCombineCheck in the scene, every position counts as block 0.
			return 0;
		}
		return sc_MapCombineCheck.GetBlockNum(_floorNum, _posX);
	}
#endregion

#region << 스테이지, 별 >>
	public int GetCurrentStageNum()
	{
		return PlayerNum == 0 ? sc_InGameInfo.Current_0_Stage : sc_InGameInfo.Current_1_Stage;
	}

	public int GetMaxStageNum()
	{
		return PlayerNum == 0 ? sc_InGameInfo.Max_0_Stage : sc_InGameInfo.Max_1_Stage;
	}

	void SetMaxStageNum(int _stage)
	{
		// Caps the value at StageMaxCount, for example 51 becomes 50, so GetAllStageLv can reach
		// true but the value never goes past it.
		if (_stage > Info.StageMaxCount)
		{
			_stage = Info.StageMaxCount;
		}
		if (PlayerNum == 0)
		{
			sc_InGameInfo.Max_0_Stage = _stage;
		}
		else
		{
			sc_InGameInfo.Max_1_Stage = _stage;
		}
		// The key "PP_MAXSTAGE_" + PlayerNum matches the keys Load_Save reads and GameReset
		// clears.
		csKey.SetInt("PP_MAXSTAGE_" + PlayerNum, _stage);
	}

	public bool GetAllStageLv()
	{
		// True once the record reaches StageMaxCount, that is, after the last stage has been
		// cleared.
		return GetMaxStageNum() >= Info.StageMaxCount;
	}

	public int GetStageLv()
	{
		return StageLv;
	}

	public int GetMaxCutsceneNum()
	{
		return MaxCutsceneNum;
	}

	public void SetMaxCutsceneNum(int _num)
	{
		// Only raises the value, so revisiting an earlier cutscene never lowers the saved
		// progress.
		if (_num <= MaxCutsceneNum)
		{
			return;
		}
		MaxCutsceneNum = _num;
		csKey.SetInt("PP_MAXCUTSCENE", _num);
	}

	public int GetStageStar(int _chrNum, int _lv, int _stage)
	{
		return sc_InGameInfo.GetStageStar(_chrNum, _lv, _stage);
	}

	public int GetStageStarTotal(int _chrNum)
	{
		return sc_InGameInfo.GetStageStar_Total(_chrNum);
	}

	public bool GetStageTmpStar(int _num)
	{
		return sc_InGameInfo.GetStageTmpStar(_num);
	}

	public void AddStar(int _starNum)
	{
		// Shows the star value that InGameInfo returns after adding this star.
		int star = sc_InGameInfo.AddStar(PlayerNum, StageLv, GetCurrentStageNum(), _starNum);
		sc_Ui_InGameInfo.ShowStageStar(StageLv, star);
	}

	public void SetObtainStar(bool _state)
	{
		sc_InGameInfo.SetObtainStar(_state);
	}

	public int GetUseStarCount(int _chrNum, int _invenType, int _itemNum)
	{
		return sc_InGameInfo.GetUseStarCount(_chrNum, _invenType, _itemNum);
	}

	public int GetUseStarCount_Total(int _chrNum)
	{
		return sc_InGameInfo.GetUseStarCount_Total(_chrNum);
	}
#endregion

#region << 인벤, 장비, 기본 정보 >>
	public int[] GetInventory(int _chrNum, int _invenType, int _itemNum)
	{
		// 무기 대형 슬롯도 무기 인벤을 쓴다.
		if (_invenType == (int)EnumList.INVENTYPE.Weapon_1)
		{
			// Callers can pass either weapon slot type and get the same weapon inventory.
			_invenType = (int)EnumList.INVENTYPE.Weapon_0;
		}
		return sc_InGameInfo.GetInventory(_chrNum, _invenType, _itemNum);
	}

	public void SetExpInventoryItem(int _chrNum, int _invenType, int _itemNum, int _lv, int _exp)
	{
		sc_InGameInfo.SetExpInventoryItem(_chrNum, _invenType, _itemNum, _lv, _exp);
	}

	public int GetItemEquipInfo(EQUIPWEAPON _equip)
	{
		return sc_InGameInfo.GetItemEquipInfo(PlayerNum, _equip);
	}

	public int[] GetItemEquipInfo(int _chrNum)
	{
		return sc_InGameInfo.GetItemEquipInfo(_chrNum);
	}

	public void SetItemEquipInfo(int _chrNum, int[] _info)
	{
		sc_InGameInfo.SetItemEquipInfo(_chrNum, _info);
	}

	public int GetBaseInfo(BASEINFOTYPE _type)
	{
		return sc_InGameInfo.GetBaseInfo(_type);
	}

	public void SetBaseInfo(BASEINFOTYPE _type, int _value, bool _add = false)
	{
		// With _add true, _value is added to the stored amount, as ShowIconMoney does.
		sc_InGameInfo.SetBaseInfo(_type, _value, _add);
	}
#endregion

#region << UI >>
	public void Hp_Init(int _hp)
	{
		if (sc_Ui_InGameInfo != null)
		{
			sc_Ui_InGameInfo.Hp_Init(_hp);
		}
	}

	// HUD 에는 플레이어의 체력만 (엔피씨의 UnitPlayer.Death 도 여기로 온다).
	public void Hp_Update(int _hp)
	{
		// Updates the HUD only when the value equals the player's CurrentHp. For example, with the
		// player at 8 an NPC reporting 3 is ignored.
		if (sc_Ui_InGameInfo != null && (sc_Player == null || sc_Player.CurrentHp == _hp))
		{
			sc_Ui_InGameInfo.Hp_Update(_hp);
		}
	}

	public void Bullet_Init(int _weaponBtnNum, int _count)
	{
		if (sc_Ui_InGameInfo != null)
		{
			sc_Ui_InGameInfo.Bullet_Init(_weaponBtnNum, _count);
		}
	}

	public void Bullet_Update(int _weaponBtnNum, int _count)
	{
		if (sc_Ui_InGameInfo != null)
		{
			sc_Ui_InGameInfo.Bullet_Update(_weaponBtnNum, _count);
		}
	}

	public void Magazine_Update(int _total, int _current)
	{
		if (sc_Ui_InGameInfo != null)
		{
			sc_Ui_InGameInfo.SetMagazine(_total, _current);
		}
	}

	public void ShowDamageBg()
	{
		sc_Ui_InGameInfo.ShowDamageBg();
	}

	public void OnHpShake()
	{
		sc_Ui_InGameInfo.OnHpShake();
	}

	public void OnBulletShake()
	{
		sc_Ui_InGameInfo.OnBulletShake();
	}

	public void ui_OnItemTimer()
	{
		sc_Ui_InGameInfo.OnItemTimer();
	}

	public void ui_OnHammerTimer()
	{
		if (sc_Ui_InGameInfo != null)
		{
			sc_Ui_InGameInfo.OnHammerTimer();
		}
	}

	public void SetBulletCount_Init(int _weaponBtnNum, int _count)
	{
		if (sc_ui_BulletCount != null)
		{
			sc_ui_BulletCount.SetBulletCount_Init(_weaponBtnNum, _count);
		}
	}

	public void ShowIconBulletCount(Transform _tm, float _sizeY, int _count, int _weaponBtnNum)
	{
		if (sc_IconList != null)
		{
			sc_IconList.ShowIconBulletCount(_tm, _sizeY, _count, _weaponBtnNum);
		}
	}

	public void ShowIconGunLoad(Transform _tm, float _sizeY, int _count, int _weaponBtnNum, float _time)
	{
		if (sc_ui_BulletCount != null)
		{
			sc_ui_BulletCount.Bullet_GunLoad(_tm, _sizeY, _count, _weaponBtnNum, _time);
		}
		// 유닛이 보는 쪽에 장전 게이지.
		if (sc_IconGunLoad != null)
		{
			sc_IconGunLoad.gameObject.SetActive(true);
			// The _tm passed in must carry a UnitBase, whose Dir places the reload gauge.
			sc_IconGunLoad.Show(_tm.GetComponent<UnitBase>().Dir, _time);
		}
	}

	public void HideIconGunLoad()
	{
		if (sc_IconList != null)
		{
			sc_IconList.HideIconGunLoad();
		}
	}

	public void SetHammerGunLoad_Init(bool _state)
	{
		if (sc_IconList != null)
		{
			sc_IconList.SetHammerGunLoad_Init(_state);
		}
	}

	public void SetHammerGunLoad(int _amount)
	{
		if (sc_IconList != null)
		{
			sc_IconList.SetHammerGunLoad(_amount);
		}
	}

	public void ShowIconDamage(Vector3 _pos, int _damage)
	{
		if (sc_IconList != null)
		{
			sc_IconList.ShowIconDamage(_pos, _damage);
		}
	}

	// 총알 아이콘이 총 게이지로 날아가 닿으면 장전.
	public void ShowIconBullet(Vector3 _pos, int _weaponBtnNum, Delegate_Void _event)
	{
		// When no flying icon exists for this weapon, _event runs at once so the reload still
		// happens.
		if (sc_MoveBulletList == null || _weaponBtnNum >= sc_MoveBulletList.Length || sc_MoveBulletList[_weaponBtnNum] == null)
		{
			_event();
			return;
		}
		sc_MoveBulletList[_weaponBtnNum].Show(GetUiPos(_pos), sc_Ui_InGameInfo.img_BulletEnergy[_weaponBtnNum].transform, _event);
	}

	public void ShowIconMoney(Vector3 _pos, int _money)
	{
		// Money is added right away; only the label refresh waits for the icon to reach the
		// counter.
		SetBaseInfo(BASEINFOTYPE.Money_0, _money, true);
		if (sc_MoveMoneyCtl == null)
		{
			ui_MoneyUpdate();
			return;
		}
		sc_MoveMoneyCtl.Show(GetUiPos(_pos), sc_Ui_InGameInfo.Label_MoneyCount.transform, ui_MoneyUpdate);
	}

	void ui_MoneyUpdate()
	{
		sc_Ui_InGameInfo.ui_MoneyUpdate(GetBaseInfo(BASEINFOTYPE.Money_0));
	}

	Vector3 GetUiPos(Vector3 _pos)
	{
		if (go_Camera == null || go_Camera.Length < 2 || go_Camera[0] == null || go_Camera[1] == null)
		{
			return _pos;
		}
		// Maps a world point through the game camera's viewport into the UI camera's world space,
		// so the icon appears over the same spot on screen. Without both cameras the point is
		// returned unchanged.
		return go_Camera[1].ViewportToWorldPoint(go_Camera[0].WorldToViewportPoint(_pos));
	}

	public void ShowIconSpeechBubble_Ui(SPEECHBUBBLETYPE _type, TALK _talk, DIR _dir, Vector3 _pos, float _time)
	{
		if (sc_SpeechBubbleList == null || (int)_type >= sc_SpeechBubbleList.Length)
		{
			return;
		}
		sc_SpeechBubbleList[(int)_type].Show_Ui(_dir, _talk, _pos);
		// The bubble hides itself after _time of unscaled time.
		GameObjectActive(sc_SpeechBubbleList[(int)_type].gameObject, false, _time);
	}

	// 아이콘 번호를 돌려준다. 쓰던 번호가 켜져 있으면 그대로 쓴다.
	public int ShowIcon(BTNLIST _btn, int _num, Vector3 _pos)
	{
		// _btn is not used; every button icon comes from sc_IconBtnList. Returns -1 when no slot
		// is free.
		_num = ShowIconSlot(sc_IconBtnList, _num);
		if (_num >= 0)
		{
			sc_IconBtnList[_num].SetPos(_pos);
		}
		return _num;
	}

	public void IconHide(BTNLIST _btn, int _num)
	{
		HideIconSlot(sc_IconBtnList, _num);
	}

	public int ShowIconMineCount(int _num, Vector3 _pos, int _count)
	{
		_num = ShowIconSlot(sc_IconMineCountList, _num);
		if (_num >= 0)
		{
			sc_IconMineCountList[_num].SetPos(_pos);
			UILabel label = sc_IconMineCountList[_num].GetComponentInChildren<UILabel>();
			if (label != null)
			{
				label.text = _count.ToString();
			}
		}
		return _num;
	}

	public void HideIconMineCount(int _num)
	{
		HideIconSlot(sc_IconMineCountList, _num);
	}

	int ShowIconSlot(FollowText[] _list, int _num)
	{
		if (_list == null)
		{
			return -1;
		}
		// Keeps the caller's slot if it is still active; otherwise takes the first inactive slot.
		// For example, with slots [on, off, on] and _num -1, slot 1 is used.
		if (_num < 0 || _num >= _list.Length || !_list[_num].gameObject.activeSelf)
		{
			_num = -1;
			for (int i = 0; i < _list.Length; i++)
			{
				if (!_list[i].gameObject.activeSelf)
				{
					_num = i;
					break;
				}
			}
		}
		if (_num >= 0)
		{
			_list[_num].gameObject.SetActive(true);
		}
		return _num;
	}

	void HideIconSlot(FollowText[] _list, int _num)
	{
		// Out-of-range numbers, including the -1 a full list returns, are ignored.
		if (_list == null || _num < 0 || _num >= _list.Length)
		{
			return;
		}
		_list[_num].gameObject.SetActive(false);
	}

	public void ShowFinishIcon(Transform _tm, float _sizeY, float _time)
	{
		ShowTargetIcon(sc_IconFinish, _tm, _sizeY, _time);
	}

	public void ShowFinishHintIcon(Transform _tm, float _sizeY, float _time)
	{
		ShowTargetIcon(sc_IconFinishHint, _tm, _sizeY, _time);
	}

	void ShowTargetIcon(FollowText _icon, Transform _tm, float _sizeY, float _time)
	{
		if (_icon == null)
		{
			return;
		}
		_icon.SetTarget(_tm, _sizeY);
		_icon.gameObject.SetActive(true);
		// Each call starts its own hide timer for the icon.
		GameObjectActive(_icon.gameObject, false, _time);
	}

	public void Show_Fx(string _name, Transform _tm)
	{
		GameObject go = PoolManager.Instance.Show_Object(_name, _tm.position);
		// Parenting the pooled effect to _tm makes it follow that transform.
		go.transform.parent = _tm;
	}
#endregion

#region << 코루틴 >>
	public void GameObjectActive(GameObject _go, bool _state, float _delay)
	{
		StartCoroutine(IE_GameObjectActive(_go, _state, _delay));
	}

	IEnumerator IE_GameObjectActive(GameObject _go, bool _state, float _delay)
	{
		// The wait is unscaled, so objects still switch while the game is paused; the null check
		// covers objects destroyed during the wait.
		yield return StartCoroutine(WaitForSecondsIgnoreTimeScale(_delay));
		if (_go != null)
		{
			_go.SetActive(_state);
		}
	}

	public void OnStopCoroutine(IEnumerator _co)
	{
		// Accepts null, so callers can pass a coroutine field that was never started.
		if (_co != null)
		{
			StopCoroutine(_co);
		}
	}

	public void OnIngameEvent(GameObject _go, IngameEventList _list, int _num)
	{
		StartCoroutine(IE_IngameEvent(_go, _list, _num));
	}

	IEnumerator IE_IngameEvent(GameObject _go, IngameEventList _list, int _num)
	{
		// Starts at event _num. For example, with _num 1 and HitTime {0.5, 1, 2}, it waits 1
		// second before event 1 and 2 more before event 2. WaitForSeconds uses scaled time, so a
		// pause stops this.
		for (int i = _num; i < _list.EventList.Length; i++)
		{
			if (i < _list.HitTime.Length)
			{
				yield return new WaitForSeconds(_list.HitTime[i]);
			}
			// Stops all remaining events once the object is destroyed or inactive.
			if (_go == null || !_go.activeInHierarchy)
			{
				yield break;
			}
			// Only Sound events that have a matching SoundList entry act here; other event types
			// do nothing in this loop.
			if (_list.EventList[i] == EVENTLIST.Sound && i < _list.SoundList.Length)
			{
				Sound.Instance.Play(_list.SoundList[i]);
			}
		}
	}
#endregion
}
