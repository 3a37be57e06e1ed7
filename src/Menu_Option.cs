/*
 * Drives a two-page settings screen: a top menu and an options page, navigated with stick, D-pad
 * or arrow keys, confirmed with A and backed out with B or E. Each frame KeyInput polls input and
 * moves the highlighted index for the current Type, MenuNum or OptionNum. On the options page,
 * left and right go to a setter chosen by OptionNum. Settings setters store the new value through
 * csKey or Sound, apply it, then call a ui_*_Update method that recolors the matching widgets.
 * Change(TYPE.Option) reads stored values back so the page opens showing the saved state.
 */
using UnityEngine;

public class Menu_Option : MonoBehaviour 
{
	/// <summary>
	/// Open shows index 1 and hides index 0; Close does the reverse.
	/// </summary>
	public GameObject[] ui_Root;
	/// <summary>
	/// Highlighted row of Label_MenuList; NextBtn_Menu keeps it in range and steps over row 1.
	/// </summary>
	int MenuNum;
	/// <summary>
	/// Highlighted option row, clamped to tm_OptionList; KeyInput maps 0 screen, 1 resolution, 2
	/// controller, 3 sound, 4 BGM, 5 language, 6 save data.
	/// </summary>
	int OptionNum;
	/// <summary>
	/// Controller index loaded from PP_CTL_VALUE; ui_Ctl_Update reads this field rather than taking
	/// an argument.
	/// </summary>
	int Option_CtlNum;
	enum TYPE
	{
		Menu = 0,
		Option
	}
	/// <summary>
	/// Page that currently receives input; every branch in KeyInput checks it.
	/// </summary>
	TYPE Type;
	public UILabel[] Label_MenuList;
	public Transform[] tm_OptionList;
	public UISprite[] img_OptionList;
	public GameObject[] go_OptionCtlList;
	public GameObject go_OptionBtn;
	public GameObject[] go_img_MenuArrow;
	public UILabel[] Label_Screen;
	public UILabel Label_Resolution;
	public UISprite[] img_Resolution;
	public UISprite[] img_ControllerType;
	public UISprite[] img_Gauge_Sound;
	public UISprite[] img_Gauge_Bgm;
	public UILabel[] Label_Language;
	public UILabel[] Label_SaveData;
	public GameObject go_KeyImg_SaveData;
	public Menu sc_Menu;
	public void Open()
	{
		csKey.SetInt("PP_START", 1);
		ui_Root[0].SetActive(false);
		ui_Root[1].SetActive(true);
		go_KeyImg_SaveData.SetActive(true);
		Change(TYPE.Menu);
		// Disarms save deletion so reopening does not carry over an armed delete from the last
		// visit.
		bSaveDataDel = false;
	}
	public void Close()
	{
		ui_Root[0].SetActive(true);
		ui_Root[1].SetActive(false);
		sc_Menu.Tuto_Check();
		bSaveDataDel = false;
	}
	/// <summary>
	/// Switches page and puts that page's cursor on row 0. The Option branch redraws every widget
	/// from stored values, and SetSaveData(0) disarms deletion each time the options page opens.
	/// </summary>
	void Change(TYPE _type)
	{
		Type = _type;
		switch(_type)
		{
		case TYPE.Menu:
			MenuNum = 0;
			go_OptionBtn.SetActive(false);
			ui_SelectMenu_Update();
			break;
		case TYPE.Option:
			OptionNum = 0;
			go_OptionBtn.SetActive(true);
			ui_SelectOption_Update();
			// Must be set before ui_Ctl_Update, which compares against Option_CtlNum.
			Option_CtlNum = csKey.GetInt("PP_CTL_VALUE");
			ui_Ctl_Update();
			ui_SoundGauge_Update();
			ui_Screen_Update(csKey.GetInt("PP_SCREENMODE"));
			ui_Language_Update(csKey.GetInt("PP_LANGUAGE"));
			ui_Resolution_Update(csKey.GetInt("PP_RESOLUTIONNUM"));
			SetSaveData(0);
			break;
		}
	}
	void Update()
	{
		KeyInput();
	}
	/// <summary>
	/// Steps by _n and clamps, without wrapping. Row 1 can't be landed on: from 0 with +1 the index
	/// becomes 2, from 2 with -1 it passes 1 and ends at 0.
	/// </summary>
	void NextBtn_Menu(int _n)
	{
		MenuNum += _n;
		if(MenuNum == 1)
		{
			MenuNum += _n;
		}
		if(MenuNum < 0)
		{
			MenuNum = 0;
		}
		if(MenuNum >= Label_MenuList.Length)
		{
			MenuNum = Label_MenuList.Length-1;
		}
		ui_SelectMenu_Update();
	}
	/// <summary>
	/// Clamps rather than wraps, so up on row 0 stays on row 0.
	/// </summary>
	void NextBtn_Option(int _n)
	{
		OptionNum += _n;
		if(OptionNum < 0)
		{
			OptionNum = 0;
		}
		if(OptionNum >= tm_OptionList.Length)
		{
			OptionNum = tm_OptionList.Length-1;
		}
		ui_SelectOption_Update();
	}
	/// <summary>
	/// The selected row gets font size 100 and its arrow; go_img_MenuArrow needs at least as many
	/// entries as Label_MenuList.
	/// </summary>
	void ui_SelectMenu_Update()
	{
		for(int i=0;i<Label_MenuList.Length;i++)
		{
			if(i == MenuNum)
			{
				Label_MenuList[i].fontSize = 100;
				go_img_MenuArrow[i].SetActive(true);
			}
			else
			{
				Label_MenuList[i].fontSize = 50;
				go_img_MenuArrow[i].SetActive(false);
			}
		}
	}
	/// <summary>
	/// Loops over img_OptionList but indexes tm_OptionList and go_OptionCtlList with the same i, so
	/// those arrays need at least as many entries.
	/// </summary>
	void ui_SelectOption_Update()
	{
		for(int i=0;i<img_OptionList.Length;i++)
		{
			if(i == OptionNum)
			{
				tm_OptionList[i].localScale = new Vector3(1.5f,1.5f,1.5f);
				img_OptionList[i].color = new Color(1f,1f,1f,1f);
				// Turning the selected image off and on again runs OnEnable on its components,
				// restarting anything they start there.
				img_OptionList[i].gameObject.SetActive(false)	;
				img_OptionList[i].gameObject.SetActive(true)	;
				go_OptionCtlList[i].SetActive(true);
			}
			else
			{
				tm_OptionList[i].localScale = new Vector3(1f,1f,1f);
				img_OptionList[i].color = new Color(1f,1f,1f,0.5f);
				go_OptionCtlList[i].SetActive(false);
			}
		}
	}
	/// <summary>
	/// Seconds since the last handled press; reset to 0 at the end of KeyInput whenever a press was
	/// handled.
	/// </summary>
	float BtnChangeTime;
	void KeyInput()
	{
		bool bBtn = false;
		BtnChangeTime += RealTime.deltaTime;
		// Directions are read only after 0.1 s has passed since the last handled press, which caps
		// how fast a held direction steps; A and B are read every frame.
		if(BtnChangeTime > 0.1f)
		{
		if(XInput.Instance.GetXInput(XInput.KEY.StackL_Up) || XInput.Instance.GetXInput(XInput.KEY.D_Pad_Up) || Input.GetKeyDown(KeyCode.UpArrow))
		{
			// Any vertical move disarms save deletion before the cursor can leave row 6.
			SetSaveData(0);
			if(Type == TYPE.Option)
			{
				NextBtn_Option(-1);
			}
			else if(Type == TYPE.Menu)
			{
				NextBtn_Menu(-1);
			}
			bBtn = true;
		}
		else if(XInput.Instance.GetXInput(XInput.KEY.StackL_Down) || XInput.Instance.GetXInput(XInput.KEY.D_Pad_Down) || Input.GetKeyDown(KeyCode.DownArrow))
		{
			SetSaveData(0);
			if(Type == TYPE.Option)
			{
				NextBtn_Option(1);
			}
			else if(Type == TYPE.Menu)
			{
				NextBtn_Menu(1);
			}
			bBtn = true;
		}
		
		// Read after up/down in the same frame, so a diagonal moves the cursor and then changes
		// the newly selected row.
		if(XInput.Instance.GetXInput(XInput.KEY.StackL_Left) || XInput.Instance.GetXInput(XInput.KEY.D_Pad_Left) || Input.GetKeyDown(KeyCode.LeftArrow))
		{
			if(Type == TYPE.Option)
			{
				// Screen, controller and save-data rows take an absolute index, 0 on left and 1 on
				// right; the other rows step by one and clamp.
				switch(OptionNum)
				{
					case 0:
						SetScreen(0);
						break;
					case 1:
						SetResolution(-1);
						break;
					case 2:
						SetCtl(0);//컨트롤러 타입 변경
						break;
					case 3:
						SetSoundGauge(-1);//사운드 게이지 차기
						break;
					case 4:
						SetBgmGauge(-1);//브금 게이지 차기
						break;
					case 5:
						SetLanguage(-1);
						break;
					case 6:
						SetSaveData(0);
						break;
				}
			}
			else if(Type == TYPE.Menu)
			{
			}
			bBtn = true;
		}
		else if(XInput.Instance.GetXInput(XInput.KEY.StackL_Right) || XInput.Instance.GetXInput(XInput.KEY.D_Pad_Right) || Input.GetKeyDown(KeyCode.RightArrow))
		{
			if(Type == TYPE.Option)
			{
				switch(OptionNum)
				{
					case 0:
						SetScreen(1);
						break;
					case 1:
						SetResolution(1);
						break;
					case 2:
						SetCtl(1);//컨트롤러 타입 변경
						break;
					case 3:
						SetSoundGauge(1);//사운드 게이지 차기
						break;
					case 4:
						SetBgmGauge(1);//브금 게이지 차기
						break;
					case 5:
						SetLanguage(1);
						break;
					case 6:
						SetSaveData(1);
						break;
				}
			}
			else if(Type == TYPE.Menu)
			{
			}
			bBtn = true;
		}
		}
		if(XInput.Instance.GetXInputDown(XInput.KEY.A) || Input.GetKeyDown(KeyCode.A))
		{
			if(Type == TYPE.Option)
			{
				// Reset happens only after right on row 6 has armed bSaveDataDel; any vertical
				// move, or left on that row, disarms it.
				if(OptionNum == 6)
				{
					if(bSaveDataDel)
					{
						Manager.Instance.GameReset();
					}
				}
			}
			else if(Type == TYPE.Menu)
			{
				// Row 0 closes, row 2 opens options, row 3 quits the application, and row 1 has no
				// action.
				switch(MenuNum)
				{
					case 0:
						Close();
						break;
					case 1:
						break;
					case 2:
						Change(TYPE.Option);
						break;
			
					case 3:
						Application.Quit();
						break;
				}
			}
			bBtn = true;
		}
		// Backs out one level: options page to menu, menu to closed.
		if(XInput.Instance.GetXInputDown(XInput.KEY.B) || Input.GetKeyDown(KeyCode.E))
		{
			if(Type == TYPE.Option)
			{
				Change(TYPE.Menu);
			}
			else if(Type == TYPE.Menu)
			{
				Close();
			}
			bBtn = true;
		}
		if(XInput.Instance.GetXInputDown(XInput.KEY.X))
		{

		}
		if(XInput.Instance.GetXInputDown(XInput.KEY.Y))
		{
			
		}
		// One click sound and one timer reset per frame, however many inputs were handled.
		if(bBtn)
		{
			Sound.Instance.Play(Sound.SOUNDMENU.Btn_Samll);
			BtnChangeTime = 0;
		}
	}
	public bool GetActive()
	{
		return gameObject.activeSelf;
	}
	/// <summary>
	/// _n is stored, applied through Info.SetScreen, and used as the Label_Screen index to light.
	/// </summary>
	void SetScreen(int _n)
	{
		csKey.SetInt("PP_SCREENMODE",_n);
		Info.SetScreen(_n);
		ui_Screen_Update(_n);
	}
	void ui_Screen_Update(int _n)
	{
		for(int i=0;i<Label_Screen.Length;i++)
		{
			if(i == _n)
			{
				Label_Screen[i].color = Color.white;
			}
			else
			{
				Label_Screen[i].color = Color.gray;
			}
		}
	}
	/// <summary>
	/// Starts from the stored PP_LANGUAGE rather than a field, steps by _n and clamps to
	/// Label_Language; stored 0 with left gives -1, clamped to 0. After storing, it copies the
	/// index to Manager and calls LanguageUpdate on each active ui_NguiText_Localization so visible
	/// text switches at once.
	/// </summary>
	void SetLanguage(int _n)
	{
		int tmp = 0;
		tmp = csKey.GetInt("PP_LANGUAGE") + _n;
		if(tmp < 0)
		{
			tmp = 0;
		}
		if(Label_Language.Length <= tmp)
		{
			tmp = Label_Language.Length-1;
		}
		csKey.SetInt("PP_LANGUAGE", tmp);
		Manager.Instance.Text_LanguageNum = tmp;
		ui_Language_Update(tmp);

		ui_NguiText_Localization[] sc_ui_NguiText_LocalizationList = GameObject.FindObjectsOfType<ui_NguiText_Localization>();
		for(int i=0;i<sc_ui_NguiText_LocalizationList.Length;i++)
		{
			sc_ui_NguiText_LocalizationList[i].LanguageUpdate();
		}
	}
	void ui_Language_Update(int _n)
	{
		for(int i=0;i<Label_Language.Length;i++)
		{
			if(i == _n)
			{
				Label_Language[i].color = Color.white;
			}
			else
			{
				Label_Language[i].color = Color.gray;
			}
		}
	}
	/// <summary>
	/// True only while deletion is armed; A on option row 6 reads it.
	/// </summary>
	bool bSaveDataDel;
	/// <summary>
	/// 0 disarms and hides go_KeyImg_SaveData; any other value arms deletion and shows it. _n is
	/// also the Label_SaveData index to highlight.
	/// </summary>
	void SetSaveData(int _n)
	{
		if(_n == 0)
		{
			go_KeyImg_SaveData.SetActive(false);
			bSaveDataDel = false;
		}
		else
		{
			go_KeyImg_SaveData.SetActive(true);
			bSaveDataDel = true;
		}

		ui_SavaData_Update(_n);
	}
	/// <summary>
	/// Label 1 is the delete choice. Its rotation and TweenRotation are reset first, so the tween
	/// restarts from rest when that label is selected and stays stopped when not. The selected
	/// delete label turns red, the unselected one a dimmer red; other labels turn white or gray.
	/// </summary>
	void ui_SavaData_Update(int _n)
	{
		Label_SaveData[1].transform.rotation = Quaternion.identity;
		TweenRotation tmp = Label_SaveData[1].GetComponent<TweenRotation>();
		if(tmp != null)
		{
			tmp.enabled = false;
		}

		for(int i=0;i<Label_SaveData.Length;i++)
		{
			if(i == _n)
			{
				if(i == 1)
				{
					if(tmp != null)
					{
						tmp.enabled = true;
					}
					Label_SaveData[i].color = Color.red;
				}
				else
				{
					Label_SaveData[i].color = Color.white;
				}
			}
			else
			{
				if(i == 1)
				{
					Label_SaveData[i].color = Info.GetColor(156f,38f,35f);
				}
				else
				{
					Label_SaveData[i].color = Color.gray;
				}
			}
		}
	}
	/// <summary>
	/// Steps the stored PP_RESOLUTIONNUM and clamps to 0..6, the seven cases ui_Resolution_Update
	/// labels; stored 6 plus 1 stays 6.
	/// </summary>
	void SetResolution(int _n)
	{
		int tmp = 0;
		tmp = csKey.GetInt("PP_RESOLUTIONNUM") + _n;
		if(tmp < 0)
		{
			tmp = 0;
		}
		if(tmp > 6)
		{
			tmp = 6;
		}
		csKey.SetInt("PP_RESOLUTIONNUM", tmp);
		Info.SetResolution(tmp);
		ui_Resolution_Update(tmp);
	}
	/// <summary>
	/// Outside 0..6 the text stays as it was, but every img_Resolution cell that doesn't match _n
	/// is still grayed.
	/// </summary>
	void ui_Resolution_Update(int _n)
	{
		switch(_n)
		{
			case 0:
				Label_Resolution.text = "854 x 480";
				break;
			case 1:
				Label_Resolution.text = "1024 x 576";
				break;
			case 2:
				Label_Resolution.text = "1280 x 720";
				break;
			case 3:
				Label_Resolution.text = "1366 x 768";
				break;
			case 4:
				Label_Resolution.text = "1366 x 768";
				break;
			case 5:
				Label_Resolution.text = "1600 x 900";
				break;
			case 6:
				Label_Resolution.text = "1920 x 1080";
				break;
		}

		for(int i=0;i<img_Resolution.Length;i++)
		{
			if(i == _n)
			{
				img_Resolution[i].color = Color.white;
			}
			else
			{
				img_Resolution[i].color = Color.gray;
			}
		}
	}
	/// <summary>
	/// The type is kept in three places, PP_CTL_VALUE, Option_CtlNum and Manager.CtlTypeNum, then
	/// OnCtl_Update runs on each active ui_CtlTypeChange.
	/// </summary>
	void SetCtl(int _n)
	{
		csKey.SetInt("PP_CTL_VALUE",_n);
		Option_CtlNum = _n;
		Manager.Instance.CtlTypeNum = _n;
		ui_Ctl_Update();

		ui_CtlTypeChange[] sc_ui_CtlTypeChange = GameObject.FindObjectsOfType<ui_CtlTypeChange>();
		for(int i=0;i<sc_ui_CtlTypeChange.Length;i++)
		{
			sc_ui_CtlTypeChange[i].OnCtl_Update();
		}
	}
	void ui_Ctl_Update()
	{
		for(int i=0;i<img_ControllerType.Length;i++)
		{
			if(i == Option_CtlNum)
			{
				img_ControllerType[i].color = Color.white;
			}
			else
			{
				img_ControllerType[i].color = Color.gray;
			}
		}
	}
	/// <summary>
	/// Sound levels live in Sound, not csKey; steps by _n and clamps to 0..10, so 10 with right
	/// stays 10.
	/// </summary>
	void SetSoundGauge(int _n)
	{
		int tmp = Sound.Instance.GetSoundValue();
		tmp += _n;

		if(tmp < 0)
		{
			tmp = 0;
		}
		if(tmp > 10)
		{
			tmp = 10;
		}
		Sound.Instance.SetSoundValue(tmp);
		ui_SoundGauge_Update();
	}
	/// <summary>
	/// Same clamp to 0..10 as SetSoundGauge, applied to the BGM level.
	/// </summary>
	void SetBgmGauge(int _n)
	{
		int tmp = Sound.Instance.GetBgmValue();
		tmp += _n;
		
		if(tmp < 0)
		{
			tmp = 0;
		}
		if(tmp > 10)
		{
			tmp = 10;
		}
		Sound.Instance.SetBgmValue(tmp);
		ui_SoundGauge_Update();
	}
	/// <summary>
	/// Lights the first N cells of each gauge, where N is the current level: level 3 whitens cells
	/// 0..2 and grays the rest. Both gauges are redrawn whichever one changed.
	/// </summary>
	public void ui_SoundGauge_Update()
	{
		int tmp_Sound = Sound.Instance.GetSoundValue();
		int tmp_Bgm = Sound.Instance.GetBgmValue();
		for(int i=0;i<img_Gauge_Sound.Length;i++)
		{
			if(i < tmp_Sound)
			{
				img_Gauge_Sound[i].color = Color.white;
			}
			else
			{
				img_Gauge_Sound[i].color = Color.gray;
			}
		}
		for(int i=0;i<img_Gauge_Bgm.Length;i++)
		{
			if(i < tmp_Bgm)
			{
				img_Gauge_Bgm[i].color = Color.white;
			}
			else
			{
				img_Gauge_Bgm[i].color = Color.gray;
			}
		}
	}
}
