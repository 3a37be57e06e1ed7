using UnityEngine;

public class up_ItemLvInfo : MonoBehaviour
{
	public UILabel Label_ItemLv;
	public UILabel[] Label_LvStat = new UILabel[0];

	// 아이템 레벨 1당 더해지는 능력치 (인벤 종류, 스탯 번호)
	// 총 : Power, PowerPlus, Speed, BulletCount, Stun
	// 방어구 : HP, Def, EtcStat
	// 해머 : Power, PowerPlus, EtcPower, Stun, DoorPower
	// 아이템 : Power, Power_Plus, Time, EtcStat
	static float[,] LvBonus = new float[5, 5] {
		{ 1f, 1f, 0f, 1f, 0f },
		{ 1f, 1f, 0f, 1f, 0f },
		{ 5f, 1f, 0f, 0f, 0f },
		{ 1f, 1f, 0f, 0f, 1f },
		{ 0f, 0f, 0f, 0f, 0f }
	};

	public static float[] GetBaseStatToItemLvStat(int _invenType, int _itemNum, int _itemLv, float[] _stat)
	{
		if (_invenType < 0 || _invenType >= LvBonus.GetLength(0) || _itemLv <= 0)
			return _stat;

		for (int i = 0; i < _stat.Length && i < LvBonus.GetLength(1); i++)
		{
			_stat[i] += LvBonus[_invenType, i] * _itemLv;
		}

		return _stat;
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void InfoOpen(int _invenType, int _itemNum, int _itemLv)
	{
		gameObject.SetActive(true);

		Label_ItemLv.text = "LV " + (_itemLv + 1);

		float[] bonus = GetBaseStatToItemLvStat(_invenType, _itemNum, _itemLv, new float[5]);
		for (int i = 0; i < Label_LvStat.Length; i++)
		{
			Label_LvStat[i].text = "+" + bonus[i].ToString("#,##0");
		}
	}
}
