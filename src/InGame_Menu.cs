/*
 * Runs a pause menu driven by gamepad or keyboard. Each frame, Update adds elapsed time and calls
 * KeyInput, which acts only in pause mode and only once 0.1 s has passed since the last handled
 * input. Up and down move the highlight, left and right change BGM or effect volume when those
 * entries are highlighted, and A runs the highlighted entry. CurrentBtnNum indexes BtnTypeList,
 * go_BtnList, go_BtnIcon and ImgList in step, so those inspector lists must line up. Opening shows
 * the second UI root, turns on the blur and resets the highlight. The exit paths hide the menu,
 * turn off the blur and set Time.timeScale back to 1.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using System.Collections.Generic;
using System;

/// <summary>
/// Wraps a sprite array in a serializable class so ImgList can hold one group of sprites per button
/// in the inspector.
/// </summary>
[System.Serializable] public class ListImg{public UISprite[] Img;}

public class InGamePause : MonoBehaviour
{
	public BlurOptimized sc_Blur;

	public enum BTNTYPE
	{
		GoMap_GamePlay,
		GoMap_Map,
		Sound_Bgm,
		Sound_Effect,
		Quit,
		GamePlay,
        Load,
        Option,
	}

	/// <summary>
	/// Maps each menu position to its action. btn_Select and the left/right volume handling read it
	/// by CurrentBtnNum, so it needs at least as many entries as go_BtnList.
	/// </summary>
	public List<BTNTYPE> BtnTypeList = new List<BTNTYPE>();

	public GameObject[] go_UiRoot;
	public GameObject[] go_BtnList;			// 버튼 평상시 사이즈 : 0.8 / 선택 시 사이즈 1
	public GameObject[] go_BtnIcon;

	public List<ListImg> ImgList = new List<ListImg>();

	/// <summary>
	/// The current btn pause num. [0 ~ 2]
	/// </summary>
	private int CurrentBtnNum = 0;
	/// <summary>
	/// Seconds since the last handled input. KeyInput ignores input until this reaches 0.1 and
	/// resets it to 0 after a handled press, which slows repeats from a held pad or stick.
	/// </summary>
	private float BtnChangeTime = 0;

	// 세팅메뉴.
	public UISprite[] img_Gauge_Sound;

	public UISprite[] img_Gauge_Bgm;

	private void Update()
	{
		// Uses RealTime rather than Time so the counter still grows while btn_Open_Game holds
		// Time.timeScale at 0.
		BtnChangeTime += RealTime.deltaTime;

		KeyInput();
	}
	/// <summary>
	/// The key input.
	/// </summary>
	private void KeyInput()
	{
		if (BtnChangeTime < 0.1f)
		{
			return;
		}

		if (Manager.Instance.GetMode() == EnumList.MENU.GamePlay_Pause)
		{
			bool moveBtn = false;
			// Left and right set moveBtn on every entry, so the click sound and timer reset happen
			// even when no volume changes.
			if (XInput.Instance.GetXInput(XInput.KEY.D_Pad_Left) || XInput.Instance.GetXInput(XInput.KEY.StackL_Left) || Input.GetKeyDown(KeyCode.LeftArrow))
			{
				moveBtn = true;
				if (BtnTypeList[CurrentBtnNum] == BTNTYPE.Sound_Bgm)
				{
					SetBgmGauge(-1);
				}
				else if (BtnTypeList[CurrentBtnNum] == BTNTYPE.Sound_Effect)
				{
					SetSoundGauge(-1);
				}
			}
			else if (XInput.Instance.GetXInput(XInput.KEY.D_Pad_Right) || XInput.Instance.GetXInput(XInput.KEY.StackL_Right) || Input.GetKeyDown(KeyCode.RightArrow))
			{
				moveBtn = true;
				if (BtnTypeList[CurrentBtnNum] == BTNTYPE.Sound_Bgm)
				{
					SetBgmGauge(1);
				}
				else if (BtnTypeList[CurrentBtnNum] == BTNTYPE.Sound_Effect)
				{
					SetSoundGauge(1);
				}
			}

			if (XInput.Instance.GetXInput(XInput.KEY.D_Pad_Down) || XInput.Instance.GetXInput(XInput.KEY.StackL_Down) || Input.GetKeyDown(KeyCode.DownArrow))
			{
				moveBtn = true;
                CurrentBtnNum++;
				// At the last button this clamps and returns at once, so nothing later in the
				// frame runs: no A handling, no sound and no timer reset.
				if (CurrentBtnNum >= this.go_BtnList.Length)
                {
					CurrentBtnNum = this.go_BtnList.Length - 1;
					return;
                }

                ui_BtnChange(CurrentBtnNum);
			}
            else if (XInput.Instance.GetXInput(XInput.KEY.D_Pad_Up) || XInput.Instance.GetXInput(XInput.KEY.StackL_Up) || Input.GetKeyDown(KeyCode.UpArrow))
			{
				moveBtn = true;
				CurrentBtnNum--;
                // Same early return at the first button.
                if (CurrentBtnNum < 0)
                {
                    CurrentBtnNum = 0;
					return;
                }

                ui_BtnChange(CurrentBtnNum);
			}


			if (XInput.Instance.GetXInput(XInput.KEY.A) || Input.GetKeyDown(KeyCode.A))
			{
				moveBtn = true;
				btn_Select(CurrentBtnNum);
			}

			if (moveBtn)
			{
				Sound.Instance.Play(Sound.SOUNDMENU.Btn_Samll);
				BtnChangeTime = 0;
			}
		}
	}


	/// <summary>
	/// Entry 0 is the view shown while closed and entry 1 the view shown while open, so go_UiRoot
	/// needs two entries.
	/// </summary>
	private void UiRoot_Change(bool _state)
	{
		this.go_UiRoot[0].SetActive(!_state);
		this.go_UiRoot[1].SetActive(_state);
	}


	/// <summary>
	/// Switches to GamePlay_Pause before anything else because KeyInput only reads input in that
	/// mode, then freezes game time. btn_Open_Menu opens the same visuals without changing the mode
	/// or the time scale.
	/// </summary>
	public void btn_Open_Game()
	{
		Manager.Instance.ModeChange(EnumList.MENU.GamePlay_Pause);
		Manager.Instance.sc_Ui_InGameInfo.Hide_Fade_OutandIn();

		Time.timeScale = 0;

		Open();
	}

	public void btn_Open_Menu()
	{
		Open();
	}

	private void Open()
	{
		Sound.Instance.Play(Sound.SOUNDMENU.Btn_Samll);

		this.sc_Blur.enabled = true;
		UiRoot_Change(true);

		CurrentBtnNum = 0;
		ui_BtnChange(CurrentBtnNum);
		ui_SoundGauge_Update();

		XInput.Instance.OnVibrationStop();
	}

	/// <summary>
	/// Leaves play: restores time, deactivates this menu, returns to the menu screen and clears the
	/// obtain-star flag.
	/// </summary>
	public void btn_Exit_Game()
	{
		Sound.Instance.Play(Sound.SOUNDMENU.Btn_Samll);

		this.sc_Blur.enabled = false;
		UiRoot_Change(false);

		Time.timeScale = 1;

		this.gameObject.SetActive(false);
		Manager.Instance.btn_GoMenu();
		Manager.Instance.SetObtainStar(false);
	}

	/// <summary>
	/// Hides the menu and restores time but leaves this object active and the mode unchanged.
	/// </summary>
	public void btn_Exit_Menu()
	{
		Sound.Instance.Play(Sound.SOUNDMENU.Btn_Samll);

		this.sc_Blur.enabled = false;
		UiRoot_Change(false);

		Time.timeScale = 1;
	}

	/// <summary>
	/// Resuming sets the mode back to GamePlay, so KeyInput stops handling input, and re-enables
	/// the effect camera.
	/// </summary>
	public void btn_GamePlay()
	{
		Sound.Instance.Play(Sound.SOUNDMENU.Btn_Samll);

		Manager.Instance.ModeChange(EnumList.MENU.GamePlay);
		this.sc_Blur.enabled = false;
		UiRoot_Change(false);

		Time.timeScale = 1;

		this.gameObject.SetActive(false);

		Manager.Instance.SetEffectCameraActive(true);
	}

	/// <summary>
	/// The btn_ bgm.
	/// </summary>
	public void btn_Bgm()
	{
		// Reads the current state, flips it, applies it, then saves it.
		bool state = !Sound.Instance.GetBgmActive();

		Sound.Instance.SetBgmActive(state);
		Sound.Instance.SaveBgmActive(state);

		Sound.Instance.Play(Sound.SOUNDMENU.Btn_Samll);
	}

	/// <summary>
	/// The btn_ sound.
	/// </summary>

	public void btn_Sound()
	{
		bool state = !Sound.Instance.GetSoundActive();

		Sound.Instance.SetSoundActive(state);
		Sound.Instance.SaveSoundActive(state);

		Sound.Instance.Play(Sound.SOUNDMENU.Btn_Samll);
	}


	private void ui_Color_Update(int _num)
	{
		// Sprite group i belongs to button i: the selected group turns white and every other group
		// gray.
		for (int i = 0; i < ImgList.Count; i++)
		{
			for (int j = 0; j < ImgList[i].Img.Length; j++)
			{
				if (i == _num)
				{
					ImgList[i].Img[j].color = Color.white;
				}
				else
				{
					ImgList[i].Img[j].color = Color.gray;
				}
			}
		}
	}


	private void ui_Scale_Update(int _num)
	{
		for (int i = 0; i < this.go_BtnList.Length; i++)
		{
			if (_num == i)
			{
				// Toggling the selected button off and on re-runs its OnDisable and OnEnable
				// handlers each time it is highlighted.
				this.go_BtnList[i].SetActive(false);
				this.go_BtnList[i].SetActive(true);
				this.go_BtnList[i].transform.localScale = Vector3.one;

				this.go_BtnIcon[i].SetActive(true);
			}
			else
			{
				// Buttons that are not selected shrink to 0.8 and hide their icon, so go_BtnIcon
				// must be as long as go_BtnList.
				this.go_BtnList[i].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				this.go_BtnIcon[i].SetActive(false);
			}
		}
	}

	private void ui_BtnChange(int _num)
	{
		ui_Color_Update(_num);
		ui_Scale_Update(_num);
	}


	/// <summary>
	/// The btn_ select.
	/// </summary>
	private void btn_Select(int _num)
	{
		switch (BtnTypeList[_num])
		{
			case BTNTYPE.GoMap_GamePlay:
				btn_Exit_Game();
				break;
			case BTNTYPE.GoMap_Map:
				btn_Exit_Menu();
				break;
			case BTNTYPE.GamePlay:
				btn_GamePlay();
				break;
			case BTNTYPE.Quit:
				Application.Quit();
				break;
			// The sound entries, Load and Option do nothing on A; the volume entries are changed
			// with left and right instead.
			case BTNTYPE.Sound_Bgm:
				break;
			case BTNTYPE.Sound_Effect:
				break;
			default:
				break;
		}
	}

	public void btn_Quit()
	{
		Application.Quit();
	}


	/// <summary>
	/// The set sound gauge.
	/// </summary>
	private void SetSoundGauge(int _n)
	{
		int value = Sound.Instance.GetSoundValue();

		value += _n;
		// Clamps the volume to 0–10. For example, 10 plus 1 gives 11, which is stored as 10.
		if (value < 0)
		{
			value = 0;
		}

		if (value > 10)
		{
			value = 10;
		}

		Sound.Instance.SetSoundValue(value);

		ui_SoundGauge_Update();
	}

	private void SetBgmGauge(int _n)
	{
		int value = Sound.Instance.GetBgmValue();

		value += _n;
		if (value < 0)
		{
			value = 0;
		}

		if (value > 10)
		{
			value = 10;
		}

		Sound.Instance.SetBgmValue(value);

		ui_SoundGauge_Update();
	}

	/// <summary>
	/// The us_ sound gauge_ update.
	/// </summary>
	public void ui_SoundGauge_Update()
	{
		int soundValue = Sound.Instance.GetSoundValue();
		int bgmValue = Sound.Instance.GetBgmValue();

		for (int i = 0; i < img_Gauge_Sound.Length; i++)
		{
			// Lights the first value sprites. A value of 4 turns indices 0–3 white and the rest
			// gray.
			if (i < soundValue)
			{
				img_Gauge_Sound[i].color = Color.white;
			}
			else
			{
				img_Gauge_Sound[i].color = Color.gray;
			}
		}

		for (int i = 0; i < img_Gauge_Bgm.Length; i++)
		{
			if (i < bgmValue)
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
