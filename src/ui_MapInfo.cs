/*
 * Reveals a stage's level rows one by one and colors their stars from saved progress. Show sets
 * the player and stage, enabling the object restarts the reveal, and Update adds one row every
 * 0.15 s while also running the shake helper. OnObtainStar records a level and a star mask. When
 * that level is revealed, the matching stars launch MoveStar animations toward tm_StarPos. The
 * remaining methods select, lock, shake or hide rows and moving stars.
 */
using UnityEngine;

public class ui_MapInfo : MonoBehaviour {
	
	public GameObject[] go_ui_Level;
	public GameObject[] go_img_Lock;
	public GameObject[] go_img_LockOff;

	public UILabel[] Label_CM;
	public UISprite[] img_Bg;

	public UISprite[] img_Level0_Star;
	public UISprite[] img_Level1_Star;
	public UISprite[] img_Level2_Star;
	public UISprite[] img_Level3_Star;

	public GameObject[] go_img_Select;

	bool bShow = false;
	bool bUiLevelHide = false;
	float ShowTime = 0.0f;

	int ShowLevelNum = 0;

	[HideInInspector]
	public StageLevel info_StageLevel;

	public Transform tm_StarPos;
	public MoveStar[] sc_MoveStar;

	int StageNum;
	int PlayerNum;

	bool bObtainStar = false;
	int ObtainLevel;
	bool[] ObtainStar = new bool[3];

	ObjectShake sc_ObjectShake = new ObjectShake();

	Color SelectNo_HightLv = Info.GetColor (75, 112, 77);

	void OnEnable(){
		ui_Show ();
	}




	/// <summary>
	/// Levels 0 and 1 read the stage's flag from the loaded StageLevel asset. Levels 2 and 3 return
	/// false, and any other value returns true.
	/// </summary>
	public bool GetStageLevel(int _lv, int _stage)
	{
		switch (_lv) {

		case 0:
			return info_StageLevel.Lv0[_stage];

		case 1:
			return info_StageLevel.Lv1[_stage];

		case 2:
			return false;

		case 3:
			return false;
		}
		return true;

	}

	public void Init(){
		Info_StageLevel_Init ();
	}
	void Info_StageLevel_Init(){
		// The asset loads only while the field is empty, so the one matching the player number at
		// first load stays in use.
		if(info_StageLevel == null)
			info_StageLevel = Resources.Load<StageLevel>("Info/StageLevel_"+Manager.Instance.GetPlayerNum());
		
	}

	public void SetUiLevelHide(bool _hide){
		
		// Hiding clears the flag so the next unhide replays the reveal. Repeated unhide calls
		// without a hide in between do nothing.
		if (_hide == true) {
			bUiLevelHide = false;
			for (int i = 0; i < go_ui_Level.Length; i++) {
				go_ui_Level[i].SetActive(false);
			}
		} else {
			
			if(bUiLevelHide == false)
			{
				ui_Show();
				bUiLevelHide = true;
			}

		}
	}

	public void ui_LevelBarHide()
	{
		for(int i = 0; i < go_ui_Level.Length; i++)
		{
			go_ui_Level[i].SetActive(false);
		}
	}

	void Update () {
		run_ShowLevel ();
		sc_ObjectShake.run_CameraShake ();
	}



	public void OnObtainStar(int _level, bool[] _star)
	{
		bObtainStar = true;
		ObtainLevel = _level;
		ObtainStar = _star;
	}

	public void Show(int _playerNum, int _stageNum)
	{
		PlayerNum = _playerNum;
		StageNum = _stageNum;
	}

	void ui_Show()
	{
		bShow = true;
		ShowTime = 0.0f;
		ShowLevelNum = 0;
		ui_StarHide ();

		Info_StageLevel_Init ();
	}
	void run_ShowLevel(){
		if (bShow == false)
			return;
		
		ShowTime += Time.deltaTime;

		// Each visible level appears 0.15 s after the previous one. A level whose flag is false is
		// skipped on the next frame without resetting the timer, so hidden levels add no delay. A
		// false level 3 ends the reveal.
		if (ShowTime > 0.15f) {

			switch (ShowLevelNum) {
			case 0:
				if(info_StageLevel.Lv0[StageNum] == false)
				{
					ShowLevelNum ++;
					return;
				}
				break;
			case 1:
				if(info_StageLevel.Lv1[StageNum] == false)
				{
					ShowLevelNum ++;
					return;
				}
				break;
			case 2:
				if(info_StageLevel.Lv2[StageNum] == false)
				{
					ShowLevelNum ++;
					return;
				}
				break;

			case 3:
				if(info_StageLevel.Lv3[StageNum] == false)
				{
					bShow = false;
					return;
				}
				break;
			}

			// The reveal stops once the index passes the assigned rows.
			if (ShowLevelNum >= go_ui_Level.Length) {
			
				bShow = false;
			} else {
				ShowStar(ShowLevelNum);
				go_ui_Level [ShowLevelNum].SetActive (true);
				ShowLevelNum ++;
				ShowTime = 0.0f;
			}
			
		}
	}

	void ShowObtainStar(int _num, int _moveStarNum, int _lv, Vector3 _startPos){


		// Only the level recorded by OnObtainStar animates, and only for stars marked true in its
		// array.
		if (_lv != ObtainLevel)
			return;

		if (bObtainStar == false)
			return;

		if (ObtainStar [_num]) {
			sc_MoveStar [_moveStarNum].SetMove (_num, 1.5f, _startPos, tm_StarPos.position);
		}
	}

	void ShowStar(int _level){

		// Earned stars turn yellow and missing ones grey, and each star is also offered to
		// ShowObtainStar to fly toward tm_StarPos.
		bool[] star = Info.GetStar_bool (Manager.Instance.GetStageStar (PlayerNum, _level, StageNum));

		switch (_level) {

		case 0:

			for (int i = 0; i < star.Length; i++) {
				
				if (star [i] == true) {
					img_Level0_Star [i].color = new Color (1.0f, 1.0f, 0.0f);
				} 
				else {
					img_Level0_Star [i].color = new Color (0.5f, 0.5f, 0.5f);
				}
				ShowObtainStar(i, i, _level, img_Level0_Star [i].transform.position);
			}

			break;

		case 1:

			for (int i = 0; i < star.Length; i++) {
				
				if (star [i] == true) {
					
					img_Level1_Star [i].color = new Color (1.0f, 1.0f, 0.0f);
					// A level 1 star may carry one child sprite that mirrors its color and uses
					// MoveStar slot i + 3, so that level needs six MoveStar entries.
					if(img_Level1_Star[i].transform.childCount == 1)
					{
						img_Level1_Star[i].transform.GetChild(0).GetComponent<UISprite>().color = new Color (1.0f, 1.0f, 0.0f);
					}
				} 
				else {
					img_Level1_Star [i].color = new Color (0.5f, 0.5f, 0.5f);
					if(img_Level1_Star[i].transform.childCount == 1)
					{
						img_Level1_Star[i].transform.GetChild(0).GetComponent<UISprite>().color = new Color (0.5f, 0.5f, 0.5f);
					}
				}
				
				ShowObtainStar(i, i, _level, img_Level1_Star [i].transform.position);
				if(img_Level1_Star[i].transform.childCount == 1)
					ShowObtainStar(i, i+3, _level, img_Level1_Star [i].transform.GetChild(0).transform.position);
			}

			break;

		case 2:

			for (int i = 0; i < star.Length; i++) {
				
				if (star [i] == true) {
					img_Level2_Star [i].color = new Color (1.0f, 1.0f, 0.0f);
				} 
				else {
					img_Level2_Star [i].color = new Color (0.5f, 0.5f, 0.5f);
				}
				ShowObtainStar(i, i, _level, img_Level2_Star [i].transform.position);
			}
			
			break;
		case 3:

			for (int i = 0; i < star.Length; i++) {
				
				if (star [i] == true) {
					img_Level3_Star [i].color = new Color (1.0f, 1.0f, 0.0f);
				} 
				else {
					img_Level3_Star [i].color = new Color (0.5f, 0.5f, 0.5f);
				}
				ShowObtainStar(i, i, _level, img_Level3_Star [i].transform.position);
			}
			
			break;
		}
	}

	public void ui_StarHide(){
		// This assumes three stars per level, so each array needs at least three entries.
		for (int i = 0; i < 3; i++) {
			img_Level0_Star [i].color = new Color (0.5f, 0.5f, 0.5f);
			img_Level1_Star [i].color = new Color (0.5f, 0.5f, 0.5f);
			img_Level2_Star [i].color = new Color (0.5f, 0.5f, 0.5f);
			img_Level3_Star [i].color = new Color (0.5f, 0.5f, 0.5f);
		}
	}

	public void SelectLevel(int _lv){

		// The chosen level turns white. Other levels are grey below Info.ChargeStageLock and use
		// SelectNo_HightLv from that index on.
		for (int i = 0; i < Info.StageLvCount; i++) {
			
			if(_lv == i){
				go_img_Select[i].SetActive(true);
				go_ui_Level[i].GetComponent<UIButton>().defaultColor = Color.white;
			}else{
				go_img_Select[i].SetActive(false);

				if(i < Info.ChargeStageLock){
					go_ui_Level[i].GetComponent<UIButton>().defaultColor = Info.GetColor(100, 100, 100);
				}else{
					go_ui_Level[i].GetComponent<UIButton>().defaultColor = SelectNo_HightLv;
				}
			}
			
		}
		
	}

	public void Shake_LevelBox(int _lv){
		sc_ObjectShake.OnCameraShake_UI (EnumList.CAMERASHAKE.strong, true, go_ui_Level [_lv].transform);
	}

	public void HideMoveStar(){

		// Clearing the flag stops later reveals from launching stars.
		bObtainStar = false;
		for (int i = 0; i < sc_MoveStar.Length; i++) {
			sc_MoveStar [i].gameObject.SetActive (false);
		}
	}

	public void SetMoveStarDeathEvent(Delegate_Void _deathEvent)
	{
		for (int i = 0; i < sc_MoveStar.Length; i++) {
			sc_MoveStar [i].SetMoveStarDeathEvent(_deathEvent);
		}
	}

	public void ShowLockOff(int _num)
	{
		// Only the given unlock image is activated. An out-of-range number hides them all.
		for (int i = 0; i < go_img_LockOff.Length; i++) {
			if(_num == i){
				go_img_LockOff[i].SetActive(true);
			}else{
				go_img_LockOff[i].SetActive(false);
			}
		}
	}

	public void LockActive(int _num, bool _state)
	{
		go_img_Lock [_num].SetActive (_state);
	}

	public bool GetLockActive(int _num)
	{
		return go_img_Lock [_num].activeSelf;
	}
}
