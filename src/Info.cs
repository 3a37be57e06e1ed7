using UnityEngine;
using System;

public static class Info
{
	// 캐릭터 수. 세이브 파일은 캐릭터 하나만 들고 있다.
	public const int ChrCount = 1;

	// 스테이지 난이도 수. ChargeStageLock 이상은 높은 난이도.
	public const int StageLvCount = 2;
	public const int ChargeStageLock = 1;

	// 스테이지 블록 (블록당 10 스테이지).
	public const int StageBlockCount = 5;
	public const int StageMaxCount = StageBlockCount * 10;

	// 인벤 타입 수, 장착 슬롯 수.
	public const int InvenTypeCount = 5;
	public const int EquipCount = 5;

	// 인벤 타입별 아이템 갯수. 무기 소형, 무기 대형, 방어구, 망치, 아이템.
	private static int[] InvenItemCount = new int[] { 7, 7, 3, 5, 3 };

	public static bool AutoMove = false;

	// 플레이어 뒤로 이 거리 이상 멀어지면 숨김.
	public const float ZombieHideDist = 5f;

	// 방어구 자동 회복, 자동 장전 시간.
	public const float AutoHealTime = 5f;
	public const float ArmorGunLoadTime = 5f;

	// 망치 타격 횟수. 넘으면 장전.
	public const int HammerGunLoadAmount = 5;

	// 리셋 광고 대기 시간 (초). 15분.
	public const int AD_VideoTime_Reset = 900;

	// 층 높이.
	private const float FloorHeight = 1.5f;
	private const int FloorMax = 5;

	// 별 갯수.
	private const int StarCount = 3;

	private static string[] ItemTypeName = new string[] { "Gun", "Gun", "Armor", "Hammer", "Item" };
	private static string[,] UpgreadName = new string[,] { { "Power", "Bullet" }, { "Power", "Bullet" }, { "HP", "Def" }, { "Power", "Door" }, { "Power", "Time" } };
	private static string[] ItemPowerName = new string[] { "Reload", "Heal", "Power" };

	private static int[,] Resolution = new int[,] { { 854, 480 }, { 1024, 576 }, { 1280, 720 }, { 1366, 768 }, { 1366, 768 }, { 1600, 900 }, { 1920, 1080 } };

	private static Color[] ItemColor = new Color[] {
		GetColor(170, 170, 170),
		GetColor(80, 182, 87),
		GetColor(62, 140, 255),
		GetColor(133, 94, 174),
		GetColor(255, 170, 62),
		GetColor(230, 70, 60),
		GetColor(255, 206, 0) };

#region << 충돌 >>
	public static int CollType_Bg
	{
		get { return GetLayerMask("Bg"); }
	}

	public static int CollType_Trigger
	{
		get { return GetLayerMask("Trigger"); }
	}

	public static int CollType_Zombie
	{
		get { return GetLayerMask("Zombie"); }
	}

	// Ignore Raycast 층을 뺀 모든 층.
	public static int CollType_IgnoreRay
	{
		get { return ~GetLayerMask("Ignore Raycast"); }
	}

	private static int GetLayerMask(string _layerName)
	{
		return 1 << LayerMask.NameToLayer(_layerName);
	}

	/// <summary>
	/// 두 박스 (최소, 최대) 가 겹치는지.
	/// </summary>
	public static bool GetBoxColl(Vector2 _min0, Vector2 _max0, Vector2 _min1, Vector2 _max1)
	{
		if (_max0.x < _min1.x || _min0.x > _max1.x)
		{
			return false;
		}

		if (_max0.y < _min1.y || _min0.y > _max1.y)
		{
			return false;
		}

		return true;
	}

	public static float Distance(float _x0, float _x1)
	{
		return Mathf.Abs(_x0 - _x1);
	}

	/// <summary>
	/// y 위치에 해당하는 층 번호. -1 ~ 5.
	/// </summary>
	public static int GetFloorNum(float _y)
	{
		int floor = Mathf.FloorToInt((_y + 0.1f) / FloorHeight);

		return Math.Min(Math.Max(floor, -1), FloorMax);
	}
#endregion

#region << 방향 >>
	/// <summary>
	/// 레이 방향. 오른쪽 1, 왼쪽 -1. _reverse 이면 반대.
	/// </summary>
	public static int GetRaydirInt(EnumList.DIR _dir, bool _reverse)
	{
		int dir = 0;

		if (_dir == EnumList.DIR.Right)
		{
			dir = 1;
		}
		else if (_dir == EnumList.DIR.Left)
		{
			dir = -1;
		}

		return _reverse ? -dir : dir;
	}

	/// <summary>
	/// 방향에 맞는 회전. 모델 정면은 +z (위 : 화면 안쪽, 아래 : 카메라 쪽).
	/// </summary>
	public static Quaternion GetRotationDir(EnumList.DIR _dir)
	{
		switch (_dir)
		{
			case EnumList.DIR.Left:
				return Quaternion.Euler(0f, 270f, 0f);
			case EnumList.DIR.Right:
				return Quaternion.Euler(0f, 90f, 0f);
			case EnumList.DIR.Down:
				return Quaternion.Euler(0f, 180f, 0f);
			default:
				return Quaternion.identity;
		}
	}
#endregion

#region << 트랜스폼 >>
	/// <summary>
	/// 자식들 중 이름으로 찾기.
	/// </summary>
	public static Transform GetFindTm(string _name, Transform _tm)
	{
		for (int i = 0; i < _tm.childCount; i++)
		{
			Transform child = _tm.GetChild(i);
			if (child.name == _name)
			{
				return child;
			}

			Transform find = GetFindTm(_name, child);
			if (find != null)
			{
				return find;
			}
		}

		return null;
	}

	public static void TransformLocalReset(Transform _tm)
	{
		_tm.localPosition = Vector3.zero;
		_tm.localRotation = Quaternion.identity;
		_tm.localScale = Vector3.one;
	}
#endregion

#region << 스테이지 >>
	/// <summary>
	/// 스테이지 번호로 불러올 씬 번호.
	/// </summary>
	public static int GetLoadSceneNum(int _stageNum)
	{
		return Math.Min(Math.Max(_stageNum, 0), StageMaxCount - 1);
	}

	public static int GetZombieLvPower(int _lv, int _power)
	{
		return (int)(_power * (1f + _lv * 0.5f));
	}

	public static int GetZombieLvHp(int _lv, int _hp)
	{
		return Math.Max(1, (int)(_hp * (1f + _lv * 0.5f)));
	}

	/// <summary>
	/// 별 정보 (비트) : 1, 2, 4 번째 별. 0x8 은 별이 아님.
	/// </summary>
	public static int GetStar_Int(bool[] _star)
	{
		int value = 0;
		for (int i = 0; i < _star.Length; i++)
		{
			if (_star[i])
			{
				value |= 1 << i;
			}
		}

		return value;
	}

	public static bool[] GetStar_bool(int _value)
	{
		bool[] star = new bool[StarCount];
		for (int i = 0; i < StarCount; i++)
		{
			star[i] = (_value & (1 << i)) != 0;
		}

		return star;
	}

	public static int GetStar_int_Count(int _value)
	{
		int count = 0;
		for (int i = 0; i < StarCount; i++)
		{
			if ((_value & (1 << i)) != 0)
			{
				count++;
			}
		}

		return count;
	}
#endregion

#region << 세이브 문자열 >>
	// x/x/x 형식.
	public static int[] GetStringToArray(string _data)
	{
		string[] data = _data.Split('/');
		int[] array = new int[data.Length];

		for (int i = 0; i < data.Length; i++)
		{
			array[i] = int.Parse(data[i]);
		}

		return array;
	}

	public static string GetArrayToString(int[] _array)
	{
		return FileSaveLoad.GetSaveString(_array);
	}
#endregion

#region << 아이템 >>
	public static int GetInvenItemCount(int _invenType)
	{
		return InvenItemCount[_invenType];
	}

	public static ItemInfo GetItemInfo(int _chrNum, int _invenType, int _itemNum)
	{
		// Resources/Info/Item/<INVENTYPE>_<itemNum>.json (ex: Info/Item/Weapon_0_3, Info/Item/Hammer_1)
		return Resources.Load<ItemInfo>("Info/Item/" + ((EnumList.INVENTYPE)_invenType).ToString() + "_" + _itemNum);
	}

	/// <summary>
	/// 아이템 번호 색. -1 : 잠김.
	/// </summary>
	public static Color GetItemColor(int _itemNum)
	{
		if (_itemNum < 0)
		{
			return GetColor(60, 60, 60);
		}

		return ItemColor[_itemNum % ItemColor.Length];
	}

	public static string GetItemTypeImgName(EnumList.EQUIPWEAPON _type)
	{
		return "ItemType_" + ItemTypeName[(int)_type];
	}

	public static string GetItemTypeImgName(EnumList.EQUIPWEAPON _type, int _upgreadType, int _itemNum)
	{
		return "Upgread_" + GetItemTypeName(_type, _upgreadType, _itemNum);
	}

	public static string GetItemImgName(EnumList.EQUIPWEAPON _type, int _itemNum)
	{
		if (_itemNum < 0)
		{
			return "World_Lock";
		}

		return "Item_" + ItemTypeName[(int)_type] + "_" + _itemNum;
	}

	/// <summary>
	/// 강화 이름. 0 : 첫번째 강화, 1 : 두번째 강화.
	/// </summary>
	public static string GetItemTypeName(EnumList.EQUIPWEAPON _type, int _upgreadType, int _itemNum)
	{
		if (_type == EnumList.EQUIPWEAPON.Item && _upgreadType == 0 && _itemNum >= 0 && _itemNum < ItemPowerName.Length)
		{
			return ItemPowerName[_itemNum];
		}

		return UpgreadName[(int)_type, _upgreadType];
	}
#endregion

#region << 화면 >>
	public static Color GetColor(float _r, float _g, float _b)
	{
		return new Color(_r / 255f, _g / 255f, _b / 255f);
	}

	// 0 : 전체 화면, 1 : 창 모드.
	public static void SetScreen(int _n)
	{
		Screen.SetResolution(Screen.width, Screen.height, _n == 0);
	}

	public static void SetResolution(int _n)
	{
		_n = Math.Min(Math.Max(_n, 0), Resolution.GetLength(0) - 1);
		Screen.SetResolution(Resolution[_n, 0], Resolution[_n, 1], Screen.fullScreen);
	}
#endregion
}
