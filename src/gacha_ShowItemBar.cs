/*
 * Shows one gained item together with its level, two stat lines and an experience bar. Init reads
 * the inventory entry, and SetExp works out the bar's start and end fill. SetExp also saves the
 * new level and experience to Manager right away, then reloads the inventory. Each frame,
 * run_ExpUpdate animates the bar from start to end. When it finishes, it either runs LvUp, which
 * staggers stat reveals through coroutines, or opens the cash-exp panel. That panel's callback,
 * OnCashExp, adds one experience point and runs SetExp again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EnumList;

public class gacha_ShowItemBar : MonoBehaviour
{
	public UILabel			Lable_ItemLv;
	public UISprite[]		img_UpgreadType;
	public UILabel[]		Label_Stat;
	public UILabel[]		Label_StatLv;
	public UISprite 		img_ItemType;
	public UISprite 		img_Item;
	public UISprite 		img_Exp;
	public Transform	 	tm_fx_ExpPos;
	public GameObject 		go_fx_Exp;
	public GameObject[]		go_LvUp_ShowList;
	public UISprite			img_ItemColor;
	public gacha_CashExp	sc_gacha_CashExp;
	public UILabel			Label_Money;

	/// <summary>
	/// All three callbacks are optional and are null-checked before each call.
	/// </summary>
	Delegate_Void Event_Lv, Event_ShowBtn, Event_HideBtn;

	int ChrNum;
	int InvenType;
	int ItemNum;
	int Lv;
	bool bExp, bLvUp;
	float[] Exp = new float[2];
	float ExpAmount, ExpTime;
	int ExpValue;
	Vector3[] ExpPos	= new Vector3[2]{Vector3.zero, Vector3.zero};
	int[]	UpgreadTypeLv= new int[2];

	void Update()
	{
		run_ExpUpdate();

		KeyInput();
	}

	void KeyInput()
	{
		// While the cash-exp panel is open, pad Y or the W key presses its button.
		if(sc_gacha_CashExp.Active())
		{
			if(XInput.Instance.GetXInputDown(XInput.KEY.Y) || Input.GetKeyDown(KeyCode.W))
				sc_gacha_CashExp.btn_OnExp();
		}
	}


	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void Init(int _chrNum, int _invenType, int _itemNum)
	{
		gameObject.SetActive(true);
		sc_gacha_CashExp.Hide();

		img_ItemColor.color	= Info.GetItemColor(_itemNum);

		int[] _argItem = Manager.Instance.GetInventory(_chrNum, _invenType, _itemNum);

		// A negative first entry marks a new item; entry 0 is the level, entry 1 the experience,
		// and entries 2 and 3 the two upgrade levels.
		bool bNew = _argItem[0] < 0 ? true : false;
		
		ChrNum		= _chrNum;
		InvenType	= _invenType;
		ItemNum		= _itemNum;
		
		img_ItemType.spriteName	= Info.GetItemTypeImgName((EQUIPWEAPON)_invenType);
		img_Item.spriteName	= Info.GetItemImgName((EQUIPWEAPON)_invenType, _itemNum);
	
		int[] ItemLv = Manager.Instance.GetInventory(_chrNum, _invenType, _itemNum);

		if(bNew)
		{
			Lv	= 0;
			csKey.SetInt("ALRAM_UPGREAD", 1);
		}
		else
			Lv	= ItemLv[0];

		ExpValue	= ItemLv[1];
		
		Lable_ItemLv.text	= "LV " + (Lv+1);
		
		for(int i=0; i<2; i++)
		{
			if(bNew)
				UpgreadTypeLv[i]	= 0;
			else
				UpgreadTypeLv[i]	= ItemLv[i+2];
	
			InfoUpdate(_chrNum, _invenType, _itemNum, Lv, i, UpgreadTypeLv[i]);
									
			img_UpgreadType[i].spriteName	= Info.GetItemTypeImgName((EQUIPWEAPON)_invenType, i, _itemNum);
		}
	
		// Lerp clamps a negative t to 0, so starting at -0.5 holds the bar still for about 0.6
		// real seconds; the effect stays hidden until ExpTime passes 0.
		ExpTime	= -0.5f;
		
		SetExp(bNew, _invenType, _itemNum, Lv, ExpValue);

		sc_gacha_CashExp.Init(OnCashExp);
	}
	
	public void SetEventBtn(Delegate_Void _eventShow, Delegate_Void _eventHide)
	{
		Event_ShowBtn		= _eventShow;
		Event_HideBtn		= _eventHide;

		Label_Money.text	= Manager.Instance.GetBaseInfo(BASEINFOTYPE.Money_0).ToString("#,##0");
	}

	public void OnCashExp()
	{
		ExpValue++;	
		
		// Unlike Init, this restarts at 0, so the bar animates at once.
		ExpTime				= -0.0f;
		SetExp(false, InvenType, ItemNum, Lv, ExpValue);

		if(Event_HideBtn != null)
			Event_HideBtn();
	}

	/// <summary>
	/// Level 0 levels up at experience 1, levels 1 to 5 at 2, and any other level at 3. For
	/// example, (3, 2) gives true and (6, 2) gives false, because only exact equality counts.
	/// </summary>
	public static bool GetLvUp(int _lv, int _exp)
	{
		if(_lv == 0 && _exp == 1)
			return true;

		if(1 <= _lv && _lv <= 5)
		{
			if(_exp == 2)
				return true;
		}
		else
		{
			if(_exp == 3)
				return true;
		}

		return false;
	}

	void SetExp(bool _new, int _invenType, int _itemNum, int _itemLv, int _exp)
	{
		int maxValue= Stat.GetLvExp(_invenType, _itemNum, _itemLv);

		if(_new)
			bLvUp	= false;
		else
		{
			bExp	= true;
			// The bar is full once the current experience reaches the level's maximum.
			bLvUp	= maxValue <= _exp ? true : false;
		}
		
		// The bar has maxValue+1 steps. For example, max 2 gives steps of 1/3, so experience 1
		// animates the fill from 0.333 to 0.667.
		float oneValue	= 1.0f/(maxValue+1);

		Exp[0]		= Mathf.Lerp(0, 1, oneValue*_exp);
		Exp[1]		= Mathf.Lerp(0, 1, oneValue*(_exp+1));

		ExpPos[0]	= Vector3.Lerp(img_Exp.transform.position, tm_fx_ExpPos.position, oneValue*_exp);
		ExpPos[1]	= Vector3.Lerp(img_Exp.transform.position, tm_fx_ExpPos.position, oneValue*(_exp+1));

		img_Exp.fillAmount= Exp[0];
	
		go_fx_Exp.SetActive(false);

		if(bLvUp)
		{
			// The result is saved before the animation plays: level+1 with experience 0 on a
			// level-up, level 0 with experience 0 for a new item, and otherwise experience+1.
			Manager.Instance.SetExpInventoryItem(ChrNum, InvenType, ItemNum, Lv+1, 0);
			
			csKey.SetInt("ALRAM_UPGREAD", 1);
		}
		else
		{
			if(_new)
			{
				Manager.Instance.SetExpInventoryItem(ChrNum, InvenType, ItemNum, 0, 0);
				
				if(Event_ShowBtn != null)
					Event_ShowBtn();
			}
			else
				Manager.Instance.SetExpInventoryItem(ChrNum, InvenType, ItemNum, Lv, ExpValue+1);
		}

		// The reload lets other readers of the inventory see the values just saved.
		Manager.Instance.Load_Inventory();
	}

	void run_ExpUpdate()
	{
		if(bExp == false)
			return;

		// Advances 0.8 per unscaled second, so one step takes about 1.25 seconds even while the
		// game is paused.
		ExpTime			+= RealTime.deltaTime*0.8f;

		float Pos		= Mathf.Lerp(Exp[0], Exp[1], ExpTime);
		img_Exp.fillAmount	= Pos;
				
		// The effect tracks the bar's current fill end.
		Vector3 fxPos	= Vector3.Lerp (img_Exp.transform.position, tm_fx_ExpPos.position, Pos);
		go_fx_Exp.transform.position	= fxPos; 

		if(ExpTime > 0.0f)
		go_fx_Exp.SetActive(true);

		if(ExpTime >= 1.0f)
		{
			bExp	= false;
	
			go_fx_Exp.SetActive(false);

			if(bLvUp)
				LvUp();
			else
			{
				// Offers the next point, so the panel receives ExpValue+1 and the bar's endpoints.
				sc_gacha_CashExp.Open(img_Exp.transform.position, tm_fx_ExpPos.position, InvenType, ItemNum, Lv, ExpValue+1);
			}

			if(Event_ShowBtn != null)
				Event_ShowBtn();
		}
	}

	public void SetEvent_Lv(Delegate_Void _evnet)
	{
		Event_Lv	= _evnet;
	}

	void LvUp()
	{
		if(Event_Lv != null)
			Event_Lv();
	
		// Switching the label off and on again re-runs its object's enable handling.
		Lable_ItemLv.gameObject.SetActive(false);
		Lable_ItemLv.gameObject.SetActive(true);
		
		// Shows Lv+2 because the displayed level is the stored level plus one, and the stored
		// level has just risen.
		Lable_ItemLv.text	= "Lv " + (Lv+2);
		img_Exp.fillAmount	= 0.0f;

		for(int i=0; i<Label_Stat.Length; i++)
		{
			// Stat reveals are staggered at 0.3, 0.9, 1.5 seconds and so on.
			LvUp_ShowStat(Label_Stat[i].gameObject, 0.3f + i*0.6f, i);
		}
	}

	public void LvUp_ShowStat(GameObject _go, float _delay, int _upgreadNum)
	{
		StartCoroutine(IE_LvUp_ShowStat(_go, _delay, _upgreadNum));
	}

	protected IEnumerator IE_LvUp_ShowStat(GameObject _go, float _delay, int _upgreadNum)
	{
		yield return StartCoroutine(Manager.WaitForSecondsIgnoreTimeScale(_delay));

		// Skips the reveal if the panel was hidden during the wait.
		if(gameObject.activeSelf)
		{
			_go.SetActive(false);
			_go.SetActive(true);
			
			GameObject go_fx_LvUp_ShowStat;
			go_fx_LvUp_ShowStat	= Instantiate(Resources.Load("Fx/fx_ui_LvUp_ShowStat"), _go.transform.position, Quaternion.identity) as GameObject;
			go_fx_LvUp_ShowStat.SetActive(true);
		
			InfoUpdate(ChrNum, InvenType, ItemNum, Lv+1, _upgreadNum, UpgreadTypeLv[_upgreadNum]);
		}
	}

	public void LvUp_ShowUpgreadLv(GameObject _go, float _delay, int _num)
	{
		StartCoroutine(IE_LvUp_ShowUpgreadLv(_go, _delay, _num));
	}

	protected IEnumerator IE_LvUp_ShowUpgreadLv(GameObject _go, float _delay, int _num)
	{
		yield return StartCoroutine(Manager.WaitForSecondsIgnoreTimeScale(_delay));

		if(gameObject.activeSelf)
		{
			_go.SetActive(false);
			_go.SetActive(true);
			
			GameObject go_fx_LvUp_ShowStat;
			go_fx_LvUp_ShowStat	= Instantiate(Resources.Load("Fx/fx_ui_LvUp_ShowStat"), _go.transform.position, Quaternion.identity) as GameObject;
			go_fx_LvUp_ShowStat.SetActive(true);
		
			int nextLv		= Lv + 1;
			
			Label_StatLv[_num].text	= "LV " + nextLv + " : ";
		}
	}

	public void InfoUpdate(int _chrNum, int _invenType, int _itemNum, int _itemLv, int _upgreadNum, int _upgreadLv)
	{
		// The effective stat level is the stat's own upgrade level plus the item level, while the
		// label shows only the stat's own level plus one.
		int UpgreadLv	= _upgreadLv + _itemLv;
		
		Label_Stat[_upgreadNum].text	= up_UpgreadBar.GetStatText(_invenType, _upgreadNum, _itemNum, _itemLv, UpgreadLv);	
		Label_StatLv[_upgreadNum].text	= (_upgreadLv+1) + " : ";
	}
}
