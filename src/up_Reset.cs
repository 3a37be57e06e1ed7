/*
 * Runs a popup that pauses the game while open. The player marks any of four inventory groups and
 * pays in-game money for them, at 10 per star used in the marked groups. Open clears the marks,
 * reads star counts per group, sets tutorial flags and tints the buttons. After that, taps,
 * keyboard and gamepad toggle marks, and each toggle recomputes SelectStarCount and the price
 * label. btn_Reset deducts and saves the money, then closes the popup and runs the reset callback.
 * A countdown label and two button tints follow a stored video timer and the cash count.
 */
using UnityEngine;

public class up_Reset : MonoBehaviour 
{
	private bool[] InvenBgState = new bool[4];
	private Color LockColor = Info.GetColor(50, 50, 50);
	public UILabel Label_MoneyCount;

	public UILabel Label_Price;
	private int SelectStarCount;
	private int[] InventStarCount = new int[4];

	public GameObject[] go_InvenList;
	public UISprite[] img_CheckList;
	public UISprite[] img_ItemBgList;
	public UILabel[] Label_UseStarList;
	public UISprite[] img_Btn_Bg;
	public UILabel Label_AdTime;
	private Delegate_Void Event_Reset;
	private Delegate_Void Event_Close;
	#region 튜토리얼
	public GameObject[] go_TutoList;
	private bool bTuto;
	private bool[] TutoStateList = new bool[4];
	private int ShowTutoNum;
	#endregion

	private bool InvenBgStageAll;

	

	int SelectNum;
	public GameObject[] go_img_InvenSelectList;
	public GameObject go_img_ResetSelect;

	float StageChangeTime;
	bool bBtnResetSelect;

	/// <summary>
	/// Time.timeScale 0 freezes scaled time until btn_Close sets it back to 1. Star counts are
	/// filled later in this method, but with every mark cleared the price shown here is 0 anyway.
	/// </summary>
	public void Open(Delegate_Void _event, Delegate_Void _closeEvent)
	{
		Time.timeScale = 0;
		SelectStarCount = 0;
		Label_Price.text = GetPrice().ToString("#,#0");
		gameObject.SetActive(true);
		Event_Reset = _event;
		Event_Close = _closeEvent;
		ui_InvenBg_Init();
		Tuto_Check();
		ResetStarCount_Update();
		ui_InvenBg_Update();
		ui_InvenUseStar_Update();
		ui_btn_ResetState_Init();
		ui_MoneyCount_Update();
		
		SelectNum = 0;
		ui_InvenSelect_Update(SelectNum);
		ui_ResetSelect_Update(false);
	}

	private void Tuto_Check()
	{
		ShowTutoNum = 0;

		bTuto = FileSaveLoad.GetTuto(EnumList.TUTOLIST.Reset);


		for(int i = 0; i < 4; i++)
		{
			TutoStateList[i] = false;
		}
	}

	private void SetTutoState(int _starCount, int _tutoNum)
	{
		if(bTuto)
			return;

		if(_starCount <= 0)
			return;

		if(_tutoNum >= 4)
			return;

		// The flag is saved as soon as any group with stars is found, before any bubble is shown.
		FileSaveLoad.SetTuto(EnumList.TUTOLIST.Reset, true);

		TutoStateList[_tutoNum] = true;

		
	}

	/// <summary>
	/// Shows the next flagged bubble at or after ShowTutoNum, recursing past unflagged groups. For
	/// example, flags {false, true, false, true} show bubble 1 on the first call and bubble 3 on
	/// the next.
	/// </summary>
	public void ShowTuto()
	{
		if(ShowTutoNum >= 4)
			return;

		if(TutoStateList[ShowTutoNum])
		{
			Sound.Instance.Play(Sound.SOUNDMENU.SpeechBubbleOpen);
			go_TutoList[ShowTutoNum].SetActive(true);
			ShowTutoNum++;
		}
		else
		{
			ShowTutoNum++;
			ShowTuto();
		}

	}

	public void btn_ShowTuto(GameObject _go)
	{
		Sound.Instance.Play(Sound.SOUNDMENU.Btn_Samll);
		// The index is the text after '@' in the object's name, so "Tuto@2" toggles group 2.
		int tutoNum = int.Parse(_go.name.Split('@')[1]);

		ui_btn_Check_Update(tutoNum);
		ResetStarCount_Update();
		Label_Price.text = GetPrice().ToString("#,#0");
		_go.SetActive(false);
		ShowTuto();
	}

	void Update()
	{
		AdTime_Update();

		KeyInput();

	}

	#region 인벤토리 상태
	private void ui_InvenBg_Init()
	{
		for(int i = 0; i < InvenBgState.Length; i++)
		{
			InvenBgState[i] = false;
		}
	}
	private void ui_InvenBg_Update()
	{
		// InvenBgStageAll ends true when at least one group is marked, and it gates both button
		// tints and btn_Reset.
		InvenBgStageAll = false;

		for(int i = 0; i < InvenBgState.Length; i++)
		{
			if(InvenBgState[i])
			{
				img_CheckList[i].color = Color.white;
				img_ItemBgList[i].color = Color.white;
				InvenBgStageAll = true;
			}
			else
			{
				img_CheckList[i].color = LockColor;
				img_ItemBgList[i].color = LockColor;
			}
		}
		ui_btn_ResetState_Color();
	}
	/// <summary>
	/// 인벤토리 선택되어 있는 상태의 총 별의 조각 갯수를 업데이트 해준다.
	/// </summary>
	private void ResetStarCount_Update()
	{
		SelectStarCount = 0;

		for(int i = 0; i < InvenBgState.Length; i++)
		{
			if(InvenBgState[i])
			{
				// For example, marked groups holding 3 and 5 stars give 8, which GetPrice turns
				// into 80.
				SelectStarCount += InventStarCount[i];
			}
		}
	}
	#region Att 리셋 상태
	/// <summary>
	/// 조각갯수 * 10으로 가격을 구함
	/// </summary>
	private int GetPrice()
	{
		int price = SelectStarCount * 10;
		return price;
	}
	#endregion

	#endregion

	#region 버튼 상태
	private int AdTime;
	bool bVideoTime;

	private void ui_btn_ResetState_Init()
	{
		Manager.Instance.SaveAddVideTime();

		AdTime = csKey.GetVideoTime(csKey.VIDETIMELIST.StartReset);
		
		ui_btn_ResetState_Color();
	}

	private void ui_btn_ResetState_Color()
	{
		// Button 0 brightens only when the timer total reaches Info.AD_VideoTime_Reset and a group
		// is marked. Otherwise bVideoTime stays true, so AdTime_Update keeps checking every frame.
		if(Manager.Instance.GetAddVideoTime() + AdTime >= Info.AD_VideoTime_Reset) 
		{
			Label_AdTime.text = string.Empty;

			if(InvenBgStageAll)
			{
				bVideoTime = false;
				img_Btn_Bg[0].color = Color.white;
			}
			else
			{
				bVideoTime = true;
				img_Btn_Bg[0].color = LockColor;
			}
			
		}
		else
		{
			bVideoTime = true;
			Label_AdTime.text = GetVideoTime();
			img_Btn_Bg[0].color = LockColor;
		}

		// Button 1 needs a cash count of at least 5 plus a marked group. btn_Reset itself checks
		// neither button's tint.
		if(Manager.Instance.GetBaseInfo(EnumList.BASEINFOTYPE.CashCount) >= 5 && InvenBgStageAll)
		{
			img_Btn_Bg[1].color = Color.white;
		}
		else
		{
			img_Btn_Bg[1].color = LockColor;
		}
	}

	private string GetVideoTime()
	{
		// For a total of t seconds, the label shows (14 - t/60) : (59 - t%60) with zero-padded
		// seconds; t = 75 gives min 1, sec 15 and "13 : 44".
		int min = (AdTime + (int)Manager.Instance.GetAddVideoTime()) / 60;
		int sec = (AdTime + (int)Manager.Instance.GetAddVideoTime()) - (min * 60);

		string s_sec = (59 - sec) < 10 ? "0" + (59 - sec) : (59 - sec).ToString();

		return (14-min).ToString() + " : " + s_sec;
	}
	#endregion

	#region 인벤 사용 현황
	private void ui_InvenUseStar_Update()
	{
		for(int i = 0; i < Label_UseStarList.Length; i++)
		{
			int starCount = 0;

			// Inventory types are 1-based here, while labels and InventStarCount are 0-based, so
			// group i reads type i + 1 for the current player.
			for(int j = 0; j < Info.GetInvenItemCount(i + 1); j++)
			{
				starCount += Manager.Instance.GetUseStarCount(Manager.Instance.GetPlayerNum(), i + 1, j);
			}

			InventStarCount[i] = starCount;

			SetTutoState(starCount, i);

			Label_UseStarList[i].text = starCount.ToString();
		}
	}
	#endregion

	#region 광고시간 업데이트
	private void AdTime_Update()
	{
		if(bVideoTime)
		{
			// Past the limit with no group marked, only the tint is set and bVideoTime stays true.
			if(Manager.Instance.GetAddVideoTime() + AdTime > Info.AD_VideoTime_Reset)
			{
				Label_AdTime.text = string.Empty;

				if(InvenBgStageAll)
				{
					bVideoTime = false;
					img_Btn_Bg[0].color = Color.white;
				}
				else
				{
					img_Btn_Bg[0].color = LockColor;
				}
			}
			else
			{
				Label_AdTime.text = GetVideoTime();
			}
		}
	}
	#endregion
	
	#region 버튼클릭!
	public void btn_Check(GameObject _go)
	{
		Sound.Instance.Play(Sound.SOUNDMENU.Btn_Samll);
		int num = int.Parse(_go.name.Split('@')[1]);

		ui_btn_Check_Update(num);
		ResetStarCount_Update();
		Label_Price.text = GetPrice().ToString("#,#0");
	}

	private void ui_btn_Check_Update(int _num)
	{
		InvenBgState[_num] = !InvenBgState[_num];
		// Turning the object off and on again reruns its OnDisable and OnEnable handlers.
		go_InvenList[_num].SetActive(false);
		go_InvenList[_num].SetActive(true);

		ui_InvenBg_Update();
	}

	public void btn_Reset()
	{
		if(!InvenBgStageAll)
			return;

		Sound.Instance.Play(Sound.SOUNDMENU.Btn_Samll);
		// Without enough money, nothing happens beyond the click sound. The deduction is saved
		// before any callback runs.
		if(Manager.Instance.GetBaseInfo(EnumList.BASEINFOTYPE.Money_0) >= GetPrice()) 
		{
			Manager.Instance.SetBaseInfo(EnumList.BASEINFOTYPE.Money_0, -GetPrice(), true);
			
			Manager.Instance.Save_BaseInfo();
			OnReset();
		}
	}

	private void OnReset()
	{
		// btn_Close restores the time scale, hides the popup and fires Event_Close before
		// Event_Reset runs.
		btn_Close();
		if(Event_Reset != null)
			Event_Reset();

	}


	public void btn_Close()
	{
		Sound.Instance.Play(Sound.SOUNDMENU.Btn_Samll);
		Time.timeScale = 1;
		gameObject.SetActive(false);

		if(Event_Close != null)
			Event_Close();
	}

	#endregion

	public void ui_MoneyCount_Update()
	{
		Label_MoneyCount.text = Manager.Instance.GetBaseInfo(EnumList.BASEINFOTYPE.Money_0).ToString("#,#0");
	}

	public bool GetInvenBgState(int _n)
	{
		return InvenBgState[_n];
	}

	public bool GetActive()
	{
		return gameObject.activeSelf;
	}

	void NextInvenSelect(int _next)
	{
		SelectNum += _next;

		// Selection wraps around: -1 moves from the first entry to the last, and +1 moves from the
		// last back to the first.
		if(SelectNum < 0)
			SelectNum = go_img_InvenSelectList.Length - 1;
		if(SelectNum >= go_img_InvenSelectList.Length)
			SelectNum = 0;

		ui_InvenSelect_Update(SelectNum);
	}
	void ui_InvenSelect_Update(int _n)
	{
		// An index that matches no entry, such as -1, hides every highlight.
		for(int i = 0; i < go_img_InvenSelectList.Length; i++)
		{
			if(i == _n)
				go_img_InvenSelectList[i].SetActive(true);

			else
				go_img_InvenSelectList[i].SetActive(false);
		}
	}
	
	void ui_ResetSelect_Update(bool _state)
	{
		bBtnResetSelect = _state;
		go_img_ResetSelect.SetActive(_state);
	}


	void KeyInput()
	{
		if(XInput.Instance.GetXInputDown(XInput.KEY.A) || Input.GetKeyDown(KeyCode.A))
		{
			// A acts on whatever has focus: the reset button when it is focused, otherwise the
			// highlighted group.
			if(bBtnResetSelect)
			{
				btn_Reset();
			}
			else
			{
				ui_btn_Check_Update(SelectNum);
				ResetStarCount_Update();
				Label_Price.text = GetPrice().ToString("#,#0");
			}
		}

		if(XInput.Instance.GetXInputDown(XInput.KEY.B) || Input.GetKeyDown(KeyCode.E))
		{
			btn_Close();
		}

		// Movement input repeats at most once per 0.1 seconds of accumulated RealTime.deltaTime.
		// The A and B checks above still run every frame.
		StageChangeTime += RealTime.deltaTime;
		if(StageChangeTime < 0.1f)
			return;

		if(XInput.Instance.GetXInput(XInput.KEY.StackL_Left) || XInput.Instance.GetXInput(XInput.KEY.StackR_Left) || 
			XInput.Instance.GetXInput(XInput.KEY.D_Pad_Left) || Input.GetKey(KeyCode.LeftArrow))
		{
			ui_ResetSelect_Update(false);
			NextInvenSelect(-1);
			StageChangeTime = 0.0f;
		}
		else if(XInput.Instance.GetXInput(XInput.KEY.StackL_Right) || XInput.Instance.GetXInput(XInput.KEY.StackR_Right) || 
			XInput.Instance.GetXInput(XInput.KEY.D_Pad_Right) || Input.GetKey(KeyCode.RightArrow))
		{
			ui_ResetSelect_Update(false);
			NextInvenSelect(1);
			StageChangeTime = 0.0f;
		}

		if(XInput.Instance.GetXInput(XInput.KEY.D_Pad_Up) || 
			XInput.Instance.GetXInput(XInput.KEY.StackL_Up) || 
			XInput.Instance.GetXInput(XInput.KEY.StackR_Up) || Input.GetKey(KeyCode.UpArrow))
		{
			ui_InvenSelect_Update(SelectNum);
			ui_ResetSelect_Update(false);
			StageChangeTime = 0.0f;
		}
		else if(XInput.Instance.GetXInput(XInput.KEY.D_Pad_Down) || 
			XInput.Instance.GetXInput(XInput.KEY.StackL_Down) || 
			XInput.Instance.GetXInput(XInput.KEY.StackR_Down) || Input.GetKey(KeyCode.DownArrow))
		{
			// Down moves focus from the group highlights to the reset button; up or sideways gives
			// it back.
			ui_InvenSelect_Update(-1);
			ui_ResetSelect_Update(true);
			StageChangeTime = 0.0f;
		}
	}
}
