using UnityEngine;

/// <summary>
/// 아이템 스탯과 강화 가격. ItemInfo 시트에서 레벨 번호로 읽는다.
/// 총 : Power, Speed(공격 딜레이), BulletCount, Stun, Extent(사거리).
/// 망치 : Power, Speed(딜레이), Stun, Door(문 공격력), Extent(추가 능력치).
/// 방어구 : Hp, Def, Extent(추가 능력치).
/// 아이템 : Power, Speed(사용 시간), Extent(추가 능력치).
/// </summary>
public static class Stat
{
	static ItemInfo GetInfo(EnumList.INVENTYPE _invenType, int _itemNum)
	{
		return GetInfo((int)_invenType, _itemNum);
	}

	static ItemInfo GetInfo(int _invenType, int _itemNum)
	{
		// 무기 대형 슬롯도 무기 시트를 쓴다.
		if (_invenType == (int)EnumList.INVENTYPE.Weapon_1)
		{
			_invenType = (int)EnumList.INVENTYPE.Weapon_0;
		}

		// 기본 무기(-1)는 0번 아이템.
		if (_itemNum < 0)
		{
			_itemNum = 0;
		}

		return Info.GetItemInfo(0, _invenType, _itemNum);
	}

	static int GetLvNum(int _length, int _lv)
	{
		if (_lv >= _length)
		{
			return _length - 1;
		}

		if (_lv < 0)
		{
			return 0;
		}

		return _lv;
	}

	// 레벨 번호의 값. 목록이 없으면 기본값, 목록을 넘는 레벨은 마지막 값.
	static T GetValue<T>(T[] _list, int _lv)
	{
		if (_list == null || _list.Length == 0)
		{
			return default(T);
		}

		return _list[GetLvNum(_list.Length, _lv)];
	}

#region << 총 >>
	public static Vector2 GetGunPower(int _gunNum, int _lv)
	{
		return GetValue(GetInfo(EnumList.INVENTYPE.Weapon_0, _gunNum).Power, _lv);
	}

	public static float GetGunSpeed(int _gunNum)
	{
		return GetValue(GetInfo(EnumList.INVENTYPE.Weapon_0, _gunNum).Speed, 0);
	}

	public static int GetGunBulletCount(int _gunNum, int _lv)
	{
		return GetValue(GetInfo(EnumList.INVENTYPE.Weapon_0, _gunNum).BulletCount, _lv);
	}

	public static float GetGunStun(int _gunNum)
	{
		return GetValue(GetInfo(EnumList.INVENTYPE.Weapon_0, _gunNum).Stun, 0);
	}

	/// <summary>
	/// 총 사거리. 앞뒤 같은 거리.
	/// </summary>
	public static float GetGunDist(int _gunNum, EnumList.DIR _dir)
	{
		return GetValue(GetInfo(EnumList.INVENTYPE.Weapon_0, _gunNum).Extent, 0);
	}
#endregion

#region << 망치 >>
	public static Vector2 GetHammerPower(int _hammerNum, int _lv)
	{
		return GetValue(GetInfo(EnumList.INVENTYPE.Hammer, _hammerNum).Power, _lv);
	}

	public static float GetHammerEtcPower(int _hammerNum, int _lv)
	{
		return GetValue(GetInfo(EnumList.INVENTYPE.Hammer, _hammerNum).Extent, _lv);
	}

	public static float GetHammerStun(int _hammerNum)
	{
		return GetValue(GetInfo(EnumList.INVENTYPE.Hammer, _hammerNum).Stun, 0);
	}

	public static float GetHammerDoorPower(int _hammerNum, int _lv)
	{
		return GetValue(GetInfo(EnumList.INVENTYPE.Hammer, _hammerNum).Door, _lv);
	}

	public static float GetHammerDelay(int _hammerNum)
	{
		return GetValue(GetInfo(EnumList.INVENTYPE.Hammer, _hammerNum).Speed, 0);
	}
#endregion

#region << 방어구 >>
	public static int GetArmorHp(int _armorNum, int _lv)
	{
		return GetValue(GetInfo(EnumList.INVENTYPE.Armor, _armorNum).Hp, _lv);
	}

	public static int GetArmorDef(int _armorNum, int _lv)
	{
		return GetValue(GetInfo(EnumList.INVENTYPE.Armor, _armorNum).Def, _lv);
	}

	public static float GetArmorEtcPower(int _armorNum, int _lv)
	{
		return GetValue(GetInfo(EnumList.INVENTYPE.Armor, _armorNum).Extent, _lv);
	}
#endregion

#region << 아이템 >>
	public static Vector2 GetItemPower(int _itemNum, int _lv)
	{
		return GetValue(GetInfo(EnumList.INVENTYPE.Item, _itemNum).Power, _lv);
	}

	public static float GetItemTime(int _itemNum, int _lv)
	{
		return GetValue(GetInfo(EnumList.INVENTYPE.Item, _itemNum).Speed, _lv);
	}

	public static float GetItemEtc(int _itemNum, int _lv)
	{
		return GetValue(GetInfo(EnumList.INVENTYPE.Item, _itemNum).Extent, _lv);
	}
#endregion

#region << 강화 >>
	/// <summary>
	/// 강화 가격(별). _upgreadType 0 : 첫번째 강화, 1 : 두번째 강화. 레벨마다 기본 가격만큼 오른다.
	/// </summary>
	public static int GetPrice(int _invenType, int _itemNum, int _upgreadType, int _lv)
	{
		int price = GetBasePrice(GetInfo(_invenType, _itemNum), _invenType, _upgreadType);

		if (_lv < 0)
		{
			_lv = 0;
		}

		return price * (_lv + 1);
	}

	static int GetBasePrice(ItemInfo _info, int _invenType, int _upgreadType)
	{
		switch (_invenType)
		{
			case (int)EnumList.INVENTYPE.Armor:
				return _upgreadType == 0 ? _info.Hp_Price : _info.DefPrice;
			case (int)EnumList.INVENTYPE.Hammer:
				return _upgreadType == 0 ? _info.Power_Price : _info.DoorPrice;
			case (int)EnumList.INVENTYPE.Item:
				return _upgreadType == 0 ? _info.Power_Price : _info.Speed_Price;
		}

		return _upgreadType == 0 ? _info.Power_Price : _info.BulletPrice;
	}

	/// <summary>
	/// 레벨업에 필요한 경험치.
	/// </summary>
	public static int GetLvExp(int _invenType, int _itemNum, int _lv)
	{
		return GetValue(GetInfo(_invenType, _itemNum).LvUpgread, _lv);
	}
#endregion
}
