/*
 * Drives one circular button on the stage map, either a stage or a cutscene. SetType and SetState
 * choose which icons, colors and state child are shown, and they reorder draw depth. The
 * Set...ClickEvent methods store the number and callback that btn_Click invokes after playing a
 * click sound. SetSize rescales the button and hides the stage number when it gets small.
 */
using UnityEngine;

public class ui_StageBtn : MonoBehaviour {
	public EnumList.MENU Type;
	public int StageUnLockNum = 0;

	public UISprite img_Circle;
	public UILabel Label_Num;
	public GameObject go_img_Select;

	public GameObject[] go_ClearStar;
	public GameObject[] go_State;
	public GameObject go_StarParent;
	public GameObject go_img_Cutscene;

	public UISprite[] Depth_0;
	public UISprite[] Depth_1;

	Delegate_Void_SetInt dl_StageClickEvent;
	Delegate_Void_SetInt2 dl_CutsceneClickEvent;
	Transform Tm;
	int Num;
	Menu_MeshStageNum.STATE State = Menu_MeshStageNum.STATE.None;


	public void SetType(EnumList.MENU _type){
		Type = _type;
		if (_type == EnumList.MENU.Stage) {
			go_img_Cutscene.SetActive(false);
			go_StarParent.SetActive(true);
		} else {
			go_img_Cutscene.SetActive(true);
			go_StarParent.SetActive(false);
		}
	}

	public void SetSize(float _size){

		if (Tm == null)
			Tm = transform;

		float _size2 = 0.0f;

		// Unselected buttons get 0.5 extra scale. With _size 0.2, a selected stage is 0.2 and
		// hides its number, while an unselected one is 0.7 and shows it. Locked stages leave the
		// label as it was.
		if (State == Menu_MeshStageNum.STATE.None)
			_size2 = 0.5f;

		Tm.localScale = new Vector3 (_size+ _size2, _size+ _size2, _size+ _size2);

		if (Type == EnumList.MENU.Stage) {
			if((State != Menu_MeshStageNum.STATE.Lock)){
				if(_size+_size2 < 0.3f){
					Label_Num.gameObject.SetActive(false);
				}else{
					Label_Num.gameObject.SetActive(true);
				}
			}
		} 
	}
	public void SetState(Menu_MeshStageNum.STATE _state){

		//캠패인 스킵일때 비활성화
		if (Manager.Instance.GetMaxCutsceneNum() <= 10 && Num > 39) {
			img_Circle.color = new Color (0.8f, 0.8f, 0.8f, 0.0f);
			return;
		}

		// _num picks the single go_State child to show: 1 for Select and None, 0 for Lock, and -1
		// for Cutscene, so no child is shown.
		int _num = 1;
		State = _state;

		switch (_state) {

		case Menu_MeshStageNum.STATE.Select :
			SetDepth(EnumList.DIR.Up);
			
			_num = 1;
			if(Type == EnumList.MENU.Stage)
			{
				go_img_Select.SetActive(true);
				go_StarParent.SetActive(true);
			}
			break;

		case Menu_MeshStageNum.STATE.None :
			SetDepth(EnumList.DIR.Down);
			
			_num = 1;
			go_img_Select.SetActive(false);
			if(Type == EnumList.MENU.Stage)
			{

				if(Num > 39){
					img_Circle.color = Info.GetColor(0, 0, 0);
					Label_Num.color = Info.GetColor(255, 255, 255);
				}else{
					img_Circle.color = new Color (0.8f, 0.8f, 0.8f);
				}

				go_StarParent.SetActive(true);
			}
			else if(Type == EnumList.MENU.Cutscene){
				img_Circle.color = Info.GetColor(255, 170, 62);
			}

			break;

		case Menu_MeshStageNum.STATE.Lock :
			SetDepth(EnumList.DIR.Down);
			
			_num = 0;

			go_img_Cutscene.SetActive(false);
			go_img_Select.SetActive(false);
			go_StarParent.SetActive(false);

			img_Circle.color = new Color (0.5f, 0.5f, 0.5f);
			

			break;

		case Menu_MeshStageNum.STATE.Cutscene :
			SetDepth(EnumList.DIR.Down);
			
			_num = -1;
			go_img_Select.SetActive(false);

			go_img_Cutscene.SetActive(true);
			img_Circle.color = Info.GetColor(255, 170, 62);
			
			break;
			
		}

		for (int i = 0; i < go_State.Length; i++) {
			if(i == _num){ 
				go_State[i].SetActive(true);
			}else{
				go_State[i].SetActive(false);
			}
		}
	}

	public void btn_Click(){
		Sound.Instance.Play (Sound.SOUNDMENU.Btn_Samll);
		
		if (Type == EnumList.MENU.Stage)
		{
			// The matching Set...ClickEvent method must run first to assign Num and the callback.
			dl_StageClickEvent(Num);

		}else {
			dl_CutsceneClickEvent(Num, StageUnLockNum);
		}
	}

	public void SetStageClickEvent(int _stageNum, Delegate_Void_SetInt _event){
		Num = _stageNum;
		dl_StageClickEvent = _event;

		// Stage 0 keeps only the first clear star slot.
		if (Num == 0) {
			for (int i = 1; i < go_ClearStar.Length; i++) {
				go_ClearStar[i].transform.parent.gameObject.SetActive(false);
			}
		}
	}

	public void SetCutsceneClickEvent(int _stageNum, int _unLockNum, Delegate_Void_SetInt2 _event){
		Num = _stageNum;
		StageUnLockNum = _unLockNum;
		dl_CutsceneClickEvent = _event;
	}

	public void SetClearLv(int _lv)
	{
		// Stars up to and including _lv are shown, so -1 hides all of them. go_ClearStar needs
		// Info.StageLvCount entries.
		for (int i = 0; i < Info.StageLvCount; i++) {
			
			if(i <= _lv){
				go_ClearStar[i].SetActive(true);
			}else{
				go_ClearStar[i].SetActive(false);
			}
			
		}
	}

	void SetDepth(EnumList.DIR _dir)
	{
		if (_dir == EnumList.DIR.Up) {
			Label_Num.depth = -5;
			for (int i = 0; i < Depth_0.Length; i++) {
				Depth_0[i].depth = -10;
			}
			for (int i = 0; i < Depth_1.Length; i++) {
				Depth_1[i].depth = -9;
			}
		}else {

			int _num = 0;
			int _camOffset = 0; 
			if(Type == EnumList.MENU.Cutscene)
			{
				_camOffset = 5;
				_num = StageUnLockNum;
			}
			else {
				_num = Num;
			}


			// Lower numbers get higher depths, so earlier buttons draw over later ones. Stage 3
			// gives the label -45, Depth_1 -49 and Depth_0 -50. A cutscene unlocked at 3 is
			// shifted by +5 to -40, -44 and -45. The Up branch's fixed values sit above stage 0's.
			Label_Num.depth = -15 - (_num) * 10 + _camOffset;
			for (int i = 0; i < Depth_0.Length; i++) {
				Depth_0[i].depth = -20 - (_num) * 10 + _camOffset;
			}
			for (int i = 0; i < Depth_1.Length; i++) {
				Depth_1[i].depth = -19 - (_num) * 10 + _camOffset;
			}
		}
	}
}
