/*
 * A cash button set along an experience bar: Open places and shows it, and btn_OnExp charges
 * Price, saves, hides it and runs the callback given to Init.
 */
using UnityEngine;
using EnumList;

public class gacha_CashExp : MonoBehaviour
{
	public UILabel Label_Price;
	public UILabel Label_CashCount;
	public int Price = 1;

	Delegate_Void Event_Exp;

	public void Init(Delegate_Void _event)
	{
		Event_Exp = _event;
	}

	// 경험치 바 끝에 캐시로 경험치를 채우는 버튼을 띄운다.
	public void Open(Vector3 _startPos, Vector3 _endPos, int _invenType, int _itemNum, int _lv, int _exp)
	{
		int maxValue = Stat.GetLvExp(_invenType, _itemNum, _lv);
		// With max 9 and exp 9 the button sits at 0.9 of the way, short of the bar's end.
		float oneValue = 1.0f / (maxValue + 1);
		transform.position = Vector3.Lerp(_startPos, _endPos, oneValue * _exp);

		Label_Price.text = Price.ToString();
		Label_CashCount.text = Manager.Instance.GetBaseInfo(BASEINFOTYPE.CashCount).ToString();
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public bool Active()
	{
		return gameObject.activeSelf;
	}

	public void btn_OnExp()
	{
		Sound.Instance.Play(Sound.SOUNDMENU.Btn_Samll);

		// Short of cash, only the click sound plays.
		if (Manager.Instance.GetBaseInfo(BASEINFOTYPE.CashCount) < Price)
			return;

		Manager.Instance.SetBaseInfo(BASEINFOTYPE.CashCount, -Price, true);
		Manager.Instance.Save_BaseInfo();
		Hide();

		if (Event_Exp != null)
			Event_Exp();
	}
}
