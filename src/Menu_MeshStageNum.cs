/*
 * Runs the stage map. On Start it sets each stage and cutscene button from the highest unlocked
 * stage number and places the camera over that stage. If the last play earned a star, it opens
 * that stage's panel and passes the star to it. Clicking an open stage fills the info panel with a
 * lock for each difficulty. SelectStage and SelectLv hold the choice that btn_StageStart hands to
 * the manager. A level is open only when the stage data offers it and the level below it has been
 * cleared.
 */
using UnityEngine;

// 맵 : 스테이지 버튼 (잠김, 선택, 컷씬) 과 스테이지 정보창.
public class Menu_MeshStageNum : MonoBehaviour
{
	public enum STATE
	{
		None,
		Lock,
		Select,
		Cutscene
	}

	public ui_StageBtn[] sc_StageBtn;
	public ui_StageBtn[] sc_CutsceneBtn;
	public ui_MapInfo sc_MapInfo;
	public MapSelect sc_MapSelect;
	public TouchCamera sc_TouchCamera;
	public UILabel Label_StarCount;

	int PlayerNum;
	int SelectStage;
	int SelectLv;

	void Start()
	{
		// PlayerNum must be set before StageBtn_Init, because GetClearLv reads it through isClear.
		PlayerNum = Manager.Instance.GetPlayerNum();
		StageBtn_Init();
		CutsceneBtn_Init();
		sc_MapInfo.Init();
		// The total label is filled once here and again each time the panel invokes this callback.
		sc_MapInfo.SetMoveStarDeathEvent(ui_StarCount);
		ui_StarCount();
		CameraPos_Init();
		ObtainStar_Check();
	}

	void StageBtn_Init()
	{
		for (int i = 0; i < sc_StageBtn.Length; i++)
		{
			sc_StageBtn[i].SetType(EnumList.MENU.Stage);
			sc_StageBtn[i].SetStageClickEvent(i, OnStageClick);
			sc_StageBtn[i].SetState(GetStageState(i));
			sc_StageBtn[i].SetClearLv(GetClearLv(i));
		}
	}

	void CutsceneBtn_Init()
	{
		for (int i = 0; i < sc_CutsceneBtn.Length; i++)
		{
			int unLockNum = sc_CutsceneBtn[i].StageUnLockNum;
			sc_CutsceneBtn[i].SetType(EnumList.MENU.Cutscene);
			sc_CutsceneBtn[i].SetCutsceneClickEvent(i, unLockNum, OnCutsceneClick);
			// A cutscene with unlock stage 3 stays Lock while the max stage is 2 and becomes
			// Cutscene at max 3.
			sc_CutsceneBtn[i].SetState(unLockNum > Manager.Instance.GetMaxStageNum() ? STATE.Lock : STATE.Cutscene);
		}
	}

	// 깬 스테이지 : None, 다음에 할 스테이지 : Select, 그 뒤 : Lock.
	STATE GetStageState(int _stage)
	{
		int max = Manager.Instance.GetMaxStageNum();
		if (_stage > max)
		{
			return STATE.Lock;
		}
		// With max 4, stages 0 to 3 are None, stage 4 is Select and stage 5 onward is Lock.
		return _stage == max ? STATE.Select : STATE.None;
	}

	// 깬 가장 높은 난이도 (-1 : 못 깸).
	int GetClearLv(int _stage)
	{
		int lv = -1;
		for (int i = 0; i < Info.StageLvCount; i++)
		{
			if (isClear(i, _stage))
			{
				// The loop runs upward, so it keeps the highest cleared level.
				lv = i;
			}
		}
		return lv;
	}

	// 별을 얻었거나, 쉬운 난이도는 다음 스테이지가 열렸으면 깬 것.
	bool isClear(int _lv, int _stage)
	{
		// Level 0 counts as cleared for any stage below max even without a star. For example, with
		// max 4, stage 2 at level 0 returns true.
		if (_lv == 0 && _stage < Manager.Instance.GetMaxStageNum())
		{
			return true;
		}
		return Manager.Instance.GetStageStar(PlayerNum, _lv, _stage) != 0;
	}

	// 난이도는 스테이지 정보 (StageLevel) 에 있고 아래 난이도를 깼으면 열린다.
	bool isLevelOpen(int _lv, int _stage)
	{
		if (!sc_MapInfo.GetStageLevel(_lv, _stage))
		{
			return false;
		}
		return _lv == 0 || isClear(_lv - 1, _stage);
	}

	void CameraPos_Init()
	{
		int stage = Manager.Instance.GetMaxStageNum();
		// Clamps to the last button when max points past it.
		if (stage >= sc_StageBtn.Length)
		{
			stage = sc_StageBtn.Length - 1;
		}
		Vector3 pos = sc_StageBtn[stage].transform.position;
		sc_TouchCamera.transform.position = new Vector3(pos.x, 0.0f, pos.z);
	}

	// 방금 플레이에서 얻은 별은 그 스테이지 정보창으로 날아간다.
	void ObtainStar_Check()
	{
		InGameInfo info = Manager.Instance.sc_InGameInfo;
		if (!info.GetObtainStar())
		{
			return;
		}
		ShowMapInfo(Manager.Instance.GetCurrentStageNum(), Manager.Instance.GetStageLv());
		sc_MapInfo.OnObtainStar(Manager.Instance.GetStageLv(), info.GetObtainStarInfo());
		// Clears the flag so the star is delivered to the panel only once.
		Manager.Instance.SetObtainStar(false);
	}

	void OnStageClick(int _stage)
	{
		if (GetStageState(_stage) == STATE.Lock)
		{
			return;
		}
		// A click always opens at level 0, whereas ObtainStar_Check reopens at the level just
		// played.
		ShowMapInfo(_stage, 0);
		sc_TouchCamera.OnCameraMove(sc_StageBtn[_stage].transform.position);
	}

	void OnCutsceneClick(int _num, int _unLockNum)
	{
		if (_unLockNum > Manager.Instance.GetMaxStageNum())
		{
			return;
		}
		// Stores the cutscene number plus one, so clicking cutscene 0 stores 1.
		Manager.Instance.SetMaxCutsceneNum(_num + 1);
	}

	void ShowMapInfo(int _stage, int _lv)
	{
		SelectStage = _stage;
		sc_MapInfo.gameObject.SetActive(false);
		sc_MapInfo.ui_LevelBarHide();
		sc_MapInfo.Show(PlayerNum, _stage);
		for (int i = 0; i < Info.StageLvCount; i++)
		{
			sc_MapInfo.LockActive(i, !isLevelOpen(i, _stage));
		}
		sc_MapInfo.ShowLockOff(-1);
		SelectLv = _lv;
		sc_MapInfo.SelectLevel(_lv);
		sc_MapInfo.gameObject.SetActive(true);
		sc_TouchCamera.SetMoveLock(true);
	}

	void ui_StarCount()
	{
		Label_StarCount.text = Manager.Instance.GetStageStarTotal(PlayerNum).ToString();
	}

	public void btn_SelectLevel(int _lv)
	{
		Sound.Instance.Play(Sound.SOUNDMENU.Btn_Samll);
		// A locked level shakes its box and leaves SelectLv unchanged.
		if (sc_MapInfo.GetLockActive(_lv))
		{
			sc_MapInfo.Shake_LevelBox(_lv);
			return;
		}
		SelectLv = _lv;
		sc_MapInfo.SelectLevel(_lv);
	}

	public void btn_StageStart()
	{
		Sound.Instance.Play(Sound.SOUNDMENU.Btn_Samll);
		// Starts the stage last shown in the panel at the level last selected.
		Manager.Instance.StageStart(SelectLv, SelectStage);
	}

	public void btn_Close()
	{
		Sound.Instance.Play(Sound.SOUNDMENU.Btn_Samll);
		sc_MapInfo.HideMoveStar();
		sc_MapSelect.Hide();
		sc_TouchCamera.SetMoveLock(false);
	}

	public void btn_GoUpgread()
	{
		Sound.Instance.Play(Sound.SOUNDMENU.Btn_Samll);
		Manager.Instance.btn_GoUpgread();
	}
}
