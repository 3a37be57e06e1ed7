using UnityEngine;
using System.Text;

/// <summary>
/// Holds per-character progress (stage stars, equipment, inventory, base info, item keys) and saves
/// it through FileSaveLoad as '/'-separated strings.
/// </summary>
public class InGameInfo : MonoBehaviour
{
	// 스테이지.
	/// <summary>
	/// The current 0_ stage.
	/// </summary>
	public int Current_0_Stage;

	/// <summary>
	/// The max 0_ stage.
	/// </summary>
	public int Max_0_Stage;

	/// <summary>
	/// The current 1_ stage.
	/// </summary>
	public int Current_1_Stage;

	/// <summary>
	/// The max 1_ stage.
	/// </summary>
	public int Max_1_Stage;

	/// <summary>
	/// The stage chr.
	/// </summary>
	private int[,,] Stage_Chr = new int[Info.ChrCount, Info.StageLvCount, Info.StageBlockCount * 10];

	/// <summary>
	/// 머니. 캐릭터 별로 관리.
	/// </summary>
	public int Money_0;

	/// <summary>
	/// The star_0.
	/// </summary>
	public int Star_0;

	/// <summary>
	/// The money_1.
	/// </summary>
	public int Money_1;

	/// <summary>
	/// The star_1.
	/// </summary>
	public int Star_1;

	/// <summary>
	/// 현재 장착 무기 정보.
	/// 0 : 기본 인형.
	/// 1 : 인형
	/// 
	/// 0 : 주무기
	/// 1 : 보조무기
	/// 2 : 방어구
	/// 3 : 조각
	/// 4 : 망치
	/// 
	/// 0~9 : 착용하는 인벤아이템 번호.
	/// -1 : 빈 슬롯.
	/// </summary>
	private int[] Chr0_itemEquipInfo = new int[5];
	private int[] Chr1_itemEquipInfo = new int[5];

	/// <summary>
	/// 인벤중 아이템 갯수.
	/// </summary>
	private const int ItemInfoCount = 5;
	/// <summary>
	/// The Inventory.
	/// [0 : 캐릭터]
	/// [0 : 무기 소형 / 1 : 무기 대형 (기본 무기는 다른 타입과는 다르게 무기 파츠 장착이 되어 무기 하나하나 스탯과 인벤번호를 가짐) / 2 : 방어구 / 3 : 망치 / 4 : 조각]
	/// [0 ~ 인벤 갯수]
	/// [0 : 강화, 1 : 경험치, 2 : 몸쪽장착, 3 : 손바닥 장착(손바닥 장착은 무기만 착용 가능)]
	/// </summary>
	public int[, , ,] Inventory;

	/// <summary>
	/// 스탯과 아이템 강화 테이블은 따로 읽어서 들고 있다가 장착시 갱신한다.
	/// </summary>
	// 파츠0 착용 정보.
	private float[] Chr0_Gun0Stat = new float[6];
	// 파츠1 착용 정보.
	private float[] Chr0_Gun1Stat = new float[6];
	// 망치 착용 정보.
	private float[] Chr0_HammerStat = new float[6];
	// 방어도 착용 정보.
	private float[] Chr0_ArmorStat = new float[6];
	// 아이템 착용 정보.
	private float[] Chr0_ItemStat = new float[6];

	/// <summary>
	/// 캐릭터 기본 정보. 이름, 성별, 머리 외형, 무기 타입 (앞/뒤), 찌르기 무기 보유 여부, 떨쳐내기 스킬 보유 여부, 정조준 스킬 보유여부.
	/// </summary>
	public int[] BaseInfo = new int[10];

	/// <summary>
	/// 현재 스테이지의 현재 획득 스타. 스테이지 시작시 한번씩 초기화.
	/// true : 획득.
	/// false : 미획득.
	/// </summary>
	private bool[] StageTmpStar = new bool[3];

	private bool bGetObtainStar = false;
	/// <summary>
	/// The stage obtain star.
	/// 이번 스테이지 플레이에서 획득에 성공한 스타.
	/// </summary>
	private bool[] StageObtainStar = new bool[3];

	/// <summary>
	/// 스타 정보 임시 저장 변수.
	/// </summary>
	private StringBuilder data_ = new StringBuilder();

	// 아이템 키.
	private int[] ItemKeyList = new int[5];

	/// <summary>
	/// Call at stage start. StageTmpStar begins from the saved stars and AddStar only ever sets
	/// entries to true, so a later Save_StageStar never drops a star earned on an earlier run.
	/// </summary>
	public void CurrentStar_Init(int _chrNum, int _lv, int _stage)
	{
		// 별 초기화.
		csKey.SetInt("STARNUM", 0);

		// 현재 스테이지의 획득 별 정보를 불러옴.
		StageTmpStar = Info.GetStar_bool(Stage_Chr[_chrNum, _lv, _stage]);

		// 획득한 별 초기화.
		for (int i = 0; i < StageObtainStar.Length; i++)
		{
			// Cleared in place rather than reallocated, so an array already handed out by
			// GetObtainStarInfo also sees the reset.
			StageObtainStar[i] = false;
		}

		SetObtainStar(false);
	}

	public void ObtainStar_Init()
	{
		// 획득한 별 초기화.
		for (int i = 0; i < StageObtainStar.Length; i++)
		{
			StageObtainStar[i] = false;
		}

		SetObtainStar(false);
	}

	public bool GetObtainStar()
	{
		return bGetObtainStar;
	}

	public void SetObtainStar(bool _state)
	{
		bGetObtainStar = _state;
	}

	public bool[] GetObtainStarInfo()
	{
		// Returns the live array, not a copy.
		return StageObtainStar;
	}

	/// <summary>
	/// The item equip info.
	/// </summary>
	public int[] GetItemEquipInfo(int _chrNum)
	{
		// Any character number other than 0 gets character 1's array. The array is returned by
		// reference.
		if (_chrNum == 0)
		{
			return Chr0_itemEquipInfo;
		}
		else
		{
			return Chr1_itemEquipInfo;
		}
	}

	public int GetItemEquipInfo(int _chrNum, EnumList.EQUIPWEAPON _equip)
	{
		if (_chrNum == 0)
		{
			return Chr0_itemEquipInfo[(int)_equip];
		}
		else
		{
			return Chr1_itemEquipInfo[(int)_equip];
		}
	}
	
	public void SetItemEquipInfo(int _chrNum, int[] _info)
	{
		switch (_chrNum)
		{
			case 0:
				// Keeps the caller's array by reference, so later edits to it change the equipment
				// without a stat refresh. Numbers other than 0 and 1 are ignored.
				Chr0_itemEquipInfo = _info;
				break;
			case 1:
				Chr1_itemEquipInfo = _info;
				break;
		}

		Stat_Update(_chrNum);
	}
#region << 착용 아이템에 대한 스탯 시트 >>
	// 장착 무기, 방어구, 망치, 아이템에 대한 시트를 만들어뒀다가 쓰자.
	private void Stat_Update(int _chrNum)
	{
		switch (_chrNum)
		{
			case 0:
				Chr0_GunStat_Update();
				Chr0_HammerStat_Update();
				Chr0_ArmorStat_Update();
				Chr0_ItemStat_Update();
				break;
			case 1:
				// Character 1 has no stat sheets, so nothing is recomputed for it.
				break;
		}
	}

	/// <summary>
	/// The chr0_ gun stat.
	/// </summary>
	public static float[] GetChr0_GunStat(EnumList.EQUIPWEAPON _gunType, int _gunNum)
	{
        int _invenTypeNum = 0;

		int[] gunInfo = Manager.Instance.GetInventory(0, _invenTypeNum, _gunNum);
		// Element 0 of the row is added to elements 2 and 3 before lookup. For example, row {3, x,
		// 2, 1, y} gives stat[0] = 5 and stat[2] = 4.
		int[] stat = new int[] { gunInfo[2] + gunInfo[0],
			0,
			gunInfo[3] + gunInfo[0],
			0,
			0,
			0};

		float[] gunStat = new float[5];

		for (int i = 0; i < stat.Length; i++)
		{
			// Negative sums are raised to 0 before the Stat lookups. The hammer path has no such
			// clamp.
			if (stat[i] < 0)
			{
				stat[i] = 0;
			}
		}

		Vector2	power = Stat.GetGunPower(_gunNum, stat[0]);
		gunStat[(int)EnumList.GUNSTAT.Power] = power.x;
		gunStat[(int)EnumList.GUNSTAT.PowerPlus] = power.y;
		gunStat[(int)EnumList.GUNSTAT.Speed] = Stat.GetGunSpeed(_gunNum);
		gunStat[(int)EnumList.GUNSTAT.BulletCount] = Stat.GetGunBulletCount(_gunNum, stat[2]);
		gunStat[(int)EnumList.GUNSTAT.Stun] = Stat.GetGunStun(_gunNum);

		// The base values are finished by passing them through the row's element 0 as the item
		// level.
		gunStat = up_ItemLvInfo.GetBaseStatToItemLvStat(_invenTypeNum, _gunNum, gunInfo[0], gunStat);

		return gunStat;
	}

	/// <summary>
	/// The chr0_ gun stat_ update.
	/// </summary>
	private void Chr0_GunStat_Update()
	{
		Chr0_Gun0Stat = GetChr0_GunStat(EnumList.EQUIPWEAPON.Gun_0, Chr0_itemEquipInfo[(int)EnumList.EQUIPWEAPON.Gun_0]);
		// -1 marks an empty slot. In that case Chr0_Gun1Stat keeps whatever it held before.
		if (Chr0_itemEquipInfo[(int)EnumList.EQUIPWEAPON.Gun_1] != -1)
		{
			Chr0_Gun1Stat = GetChr0_GunStat(EnumList.EQUIPWEAPON.Gun_1, Chr0_itemEquipInfo[(int)EnumList.EQUIPWEAPON.Gun_1]);
		}
	}

	/// <summary>
	/// The chr0_ gun stat.
	/// </summary>
	public float[] GetChr0_GunStat(int _gunSlotNum)
	{
		if (_gunSlotNum == 0)
		{
			return Chr0_Gun0Stat;
		}
		else
		{
			return Chr0_Gun1Stat;
		}

	}

	/// <summary>
	/// The chr0_ hammer stat.
	/// </summary>
	public static float[] GetChr0_HammerStat(int _hammerNum)
	{
        int _invenTypeNum = 3;

		int[] hammerInfo = Manager.Instance.GetInventory(0, _invenTypeNum, _hammerNum);
		// Same layout as the gun: element 0 is added to 2 (power) and 3 (etc and door power).
		int[] stat = new int[] {hammerInfo[2] + hammerInfo[0],
																0, 
																0, 
																hammerInfo[3] + hammerInfo[0],
																0,
																0};

		float[] hammerStat = new float[5];

		Vector2 power = Stat.GetHammerPower(_hammerNum, stat[0]);
		hammerStat[(int)EnumList.HAMMERSTAT.Power] = power.x;
		hammerStat[(int)EnumList.HAMMERSTAT.PowerPlus] = power.y;
		hammerStat[(int)EnumList.HAMMERSTAT.EtcPower] = Stat.GetHammerEtcPower(_hammerNum, stat[3]);
		hammerStat[(int)EnumList.HAMMERSTAT.Stun] = Stat.GetHammerStun(_hammerNum);
		hammerStat[(int)EnumList.HAMMERSTAT.DoorPower] = Stat.GetHammerDoorPower(_hammerNum, stat[3]);

		hammerStat = up_ItemLvInfo.GetBaseStatToItemLvStat(_invenTypeNum, _hammerNum, hammerInfo[0], hammerStat);

		return hammerStat;
	}

	private void Chr0_HammerStat_Update()
	{
		int hammerNum = Chr0_itemEquipInfo[(int)EnumList.EQUIPWEAPON.Hammer];
		Chr0_HammerStat = GetChr0_HammerStat(hammerNum);
	}

	public float[] GetChr0_HammerStat()
	{
		return Chr0_HammerStat;
	}

	/// <summary>
	/// The chr0_ armor stat.
	/// </summary>
	public static float[] GetChr0_ArmorStat(int _armorNum)
	{
        int _invenTypeNum = 2;
		
		int[] armorInfo = Manager.Instance.GetInventory(0, _invenTypeNum, _armorNum);
		int lv = armorInfo[0];
		// stat[2] is the bare element 0, which is also passed as lv to GetArmorEtcPower.
		int[] stat = new int[] {armorInfo[2] + armorInfo[0],
															armorInfo[3] + armorInfo[0],
															armorInfo[0],
																0,
																0,
																0};

		float[] armorStat = new float[5];


		armorStat[(int)EnumList.ARMORSTAT.HP] = Stat.GetArmorHp(_armorNum, stat[0]);
		armorStat[(int)EnumList.ARMORSTAT.Def] = Stat.GetArmorDef(_armorNum, stat[1]);
		armorStat[(int)EnumList.ARMORSTAT.EtcStat] = Stat.GetArmorEtcPower(_armorNum, lv);

		armorStat = up_ItemLvInfo.GetBaseStatToItemLvStat(_invenTypeNum, _armorNum, armorInfo[0], armorStat);

		return armorStat;
	}

	private void Chr0_ArmorStat_Update()
	{
		int armorNum = Chr0_itemEquipInfo[(int)EnumList.EQUIPWEAPON.Suit];
		Chr0_ArmorStat = GetChr0_ArmorStat(armorNum);
	}

	public float[] GetChr0_ArmorStat()
	{
		return Chr0_ArmorStat;
	}

	/// <summary>
	/// The chr0_ item stat.
	/// </summary>
	public static float[] GetChr0_ItemStat(int _itemNum)
	{
        int _invenTypeNum = 4;

		int[] itemInfo = Manager.Instance.GetInventory(0, _invenTypeNum, _itemNum);
		int[] stat = new int[] {itemInfo[2] + itemInfo[0],
															itemInfo[3] + itemInfo[0],
															itemInfo[0],
															0,
															0,
																0};

		float[] itemStat = new float[5];

		itemStat[(int)EnumList.ITEMSTAT.Power] = Stat.GetItemPower(_itemNum, stat[0]).x;
		itemStat[(int)EnumList.ITEMSTAT.Power_Plus] =Stat.GetItemPower(_itemNum, stat[0]).y;
		itemStat[(int)EnumList.ITEMSTAT.Time] = Stat.GetItemTime(_itemNum, stat[1]);
		itemStat[(int)EnumList.ITEMSTAT.EtcStat] = Stat.GetItemEtc(_itemNum, itemInfo[0]);

		itemStat = up_ItemLvInfo.GetBaseStatToItemLvStat(_invenTypeNum, _itemNum, itemInfo[0], itemStat);

		return itemStat;
	}

	private void Chr0_ItemStat_Update()
	{
		int itemNum = Chr0_itemEquipInfo[(int)EnumList.EQUIPWEAPON.Item];
		Chr0_ItemStat = GetChr0_ItemStat(itemNum);
	}

	public float[] GetChr0_ItemStat()
	{
		return Chr0_ItemStat;
	}
#endregion

#region << 인게임 내 선택가능한 스테이지 아이템들 >>
    /// <summary>
    /// The star info
    /// </summary>

	public int GetUseStarCount_Total(int _chrNum)
	{
		int count = 0;
		for (int invenType = 0; invenType < Info.InvenTypeCount; invenType++)
		{
			// Weapon_1 is skipped because GetUseStarCount maps it to Weapon_0. Counting both would
			// add weapon 0's spending twice.
			if (invenType == (int)EnumList.INVENTYPE.Weapon_1)
			{
				continue;
			}

			for (int invenNum = 0; invenNum < Info.GetInvenItemCount(invenType); invenNum++)
			{
				count += GetUseStarCount(_chrNum, invenType, invenNum);
			}
		}

		return count;
	}

	/// <summary>
	/// The get use star count.
	/// </summary>
	public int GetUseStarCount(int _chrNum, int _invenType, int _itemNum)
	{
		int useCount = 0;

		if (_invenType == (int)EnumList.INVENTYPE.Weapon_1)
		{
			_invenType = (int)EnumList.INVENTYPE.Weapon_0;
		}

		ItemInfo itemInfo = Info.GetItemInfo(_chrNum, _invenType, _itemNum);
		// Levels come from the saved string, not from Inventory, so in-memory changes count only
		// after a save. Fields 2 and 3 must parse as integers, or int.Parse throws.
		string[] str_itemInfo = FileSaveLoad.Load_Inventory(_chrNum, _invenType, _itemNum).Split('/');
		int strongLvMax = int.Parse(str_itemInfo[2]);
		int plusStrongLvMax = int.Parse(str_itemInfo[3]);

		switch (_invenType)
		{
		case (int)EnumList.INVENTYPE.Weapon_0:
		case (int)EnumList.INVENTYPE.Weapon_1:
			// Sums the price of every level below the maximum on each track. For example, maxima 2
			// and 1 give GetPrice(0,0) + GetPrice(0,1) + GetPrice(1,0).
			for (int i = 0; i < strongLvMax; i++)
			{
				useCount += Stat.GetPrice(_invenType, _itemNum, 0, i);
			}
			for (int i = 0; i < plusStrongLvMax; i++)
			{
				useCount += Stat.GetPrice(_invenType, _itemNum, 1, i);
			}
			break;
		case (int)EnumList.INVENTYPE.Armor:
			for (int i = 0; i < strongLvMax; i++)
			{
				useCount += Stat.GetPrice(_invenType, _itemNum, 0, i);
			}
			for (int i = 0; i < plusStrongLvMax; i++)
			{
                useCount += Stat.GetPrice(_invenType, _itemNum, 1, i);
			}
			break;
		case (int)EnumList.INVENTYPE.Hammer:
			for (int i = 0; i < strongLvMax; i++)
			{
                useCount += Stat.GetPrice(_invenType, _itemNum, 0, i);
			}
			for (int i = 0; i < plusStrongLvMax; i++)
			{
                useCount += Stat.GetPrice(_invenType, _itemNum, 1, i);
			}
			break;
		case (int)EnumList.INVENTYPE.Item:
			for (int i = 0; i < strongLvMax; i++)
			{
                useCount += Stat.GetPrice(_invenType, _itemNum, 0, i);
			}
			for (int i = 0; i < plusStrongLvMax; i++)
			{
                useCount += Stat.GetPrice(_invenType, _itemNum, 1, i);
			}
			break;
		}

		// Types with no case return 0.
		return useCount;
	}

	public int GetStageStar_Total(int _chrNum)
	{
		int count = 0;

		int MaxStage = Manager.Instance.GetMaxStageNum();
		// The stage count from Manager is capped so the loop stays inside Stage_Chr.
		if (MaxStage > Info.StageMaxCount)
		{
			MaxStage = Info.StageMaxCount;
		}

		for (int stage = 0; stage < MaxStage; stage++)
		{
			count += Info.GetStar_int_Count(Stage_Chr[_chrNum, 0, stage]);
			// Level 1 stars count double. If the counts are 3 and 2, that stage adds 3 + 2*2 = 7.
			count += Info.GetStar_int_Count(Stage_Chr[_chrNum, 1, stage]) * 2;
		}

		if (Manager.Instance.GetAllStageLv())
		{
			// 스테이지가 최대일때 보너스 별!.
			count += 10;
		}

		return count;

	}

	public void SetStageBlockStar(int _chrNum, int _lv, int _blockNum, int[] _data)
	{
		// Stages are stored in blocks of 10, and block n covers stages n*10 to n*10+9. _data must
		// hold at least 10 values.
		int number = _blockNum * 10;
		for (int i = 0; i < 10; i++)
		{
			Stage_Chr[_chrNum, _lv, i + number] = _data[i];
		}
	}

	// 캐릭터 별로 저장.
	// x/10 String로 저장한다.
	public void Load_StageStar()
	{
		for (int i = 0; i < Info.ChrCount; i++)
		{
			for (int j = 0; j < Info.StageBlockCount; j++)
			{
				for (int k = 0; k < Info.StageLvCount; k++)
				{
					int[] blockData = Info.GetStringToArray(FileSaveLoad.Load_StageStar(i, k, j));

					SetStageBlockStar(i, k, j, blockData);
				}
			}
		}
	}

	public void Save_StageStar(int _chrNum, int _lv, int _stage)
	{
		// A stored value of 0x8 is never overwritten from StageTmpStar.
		if (GetStageStar(_chrNum, _lv, _stage) == 0x8)
		{
			return;
		}

		Save_StageStar(_chrNum, _lv, _stage, Info.GetStar_Int(StageTmpStar));
	}

	public void Save_StageStar(int _chrNum, int _lv, int _stage, int _starValue)
	{
		// The whole block is rewritten. For example, stage 23 updates slot 23 and then saves slots
		// 20–29 as block 2.
		int block = (int)((_stage) / 10);
		// data_ is a shared buffer, and every writer resets it first.
		data_.Length = 0;

		Stage_Chr[_chrNum, _lv, _stage] = _starValue;

		for (int i = 0; i < 10; i++)
		{
			data_.Append(Stage_Chr[_chrNum, _lv, i + (block * 10)].ToString());
			if (i < 10 - 1)
			{
				data_.Append("/");
			}
		}

		FileSaveLoad.Save_StageStar(_chrNum, _lv, block, data_.ToString());
	}

#region << 현재 스테이지 획득한 별 정보 >>
	/// <summary>
	/// The stage star.
	/// </summary>
	public int GetStageStar(int _chrNum, int _lv, int _stage)
	{
		// Negative stages read stage 0. There is no upper clamp.
		if (_stage < 0) _stage = 0;

		return Stage_Chr[_chrNum, _lv, _stage];
	}

	/// <summary>
	/// The star.
	/// </summary>
	public bool GetStageTmpStar(int _num)
	{
		return StageTmpStar[_num];
	}

	/// <summary>
	/// 별습득.
	/// </summary>
	public int AddStar(int _chrNum, int _lv, int _stage, int _starNum)
	{
		// 스테이지 플레이 초기화될때 저장된 별 정보.
		bool[] getStageStar = Info.GetStar_bool(Stage_Chr[_chrNum, _lv, _stage]);
		// An out-of-range _starNum is only logged. The write below then throws
		// IndexOutOfRangeException.
		if (StageTmpStar.Length <= _starNum)
		{
			Debug.LogError("Error AddStar Count : " + _starNum);
		}

		StageTmpStar[_starNum] = true;

		// A star already in the save is not marked as newly obtained. Only first-time stars reach
		// StageObtainStar.
		if (!getStageStar[_starNum])
		{
			StageObtainStar[_starNum] = true;
		}

		// Returns the packed value of every star held this run, both old and new.
		return Info.GetStar_Int(StageTmpStar);
	}

	#endregion
#endregion

#region << 인벤 >>
	// 캐릭터/아이템에 대한 인벤을 전부 불러와 가지고 있다가 사용하자.

	public void Load_Inventory()
	{
		// Reallocation discards the previous contents. Each type allows at most 10 items, and
		// every saved string must have at least ItemInfoCount fields.
		Inventory = new int[Info.ChrCount, Info.InvenTypeCount, 10, ItemInfoCount];

		for (int iChr = 0; iChr < Info.ChrCount; iChr++)
		{
			for (int iInvenType = 0; iInvenType < Info.InvenTypeCount; iInvenType++)
			{
				for (int iInvenNum = 0; iInvenNum < Info.GetInvenItemCount(iInvenType); iInvenNum++)
				{
					string[] itemInven = FileSaveLoad.Load_Inventory(iChr, iInvenType, iInvenNum).Split('/');

					for (int iInfo = 0; iInfo < ItemInfoCount; iInfo++)
					{
						Inventory[iChr, iInvenType, iInvenNum, iInfo] = int.Parse(itemInven[iInfo]);
					}
				}
			}
		}
	}

	/// <summary>
	/// The inventory.
	/// [0 : 캐릭터]
	/// [0 : 무기 소형 / 1 : 무기 대형 (기본 무기는 다른 타입과는 다르게 무기 파츠 장착이 되어 무기 하나하나 스탯과 인벤번호를 가짐) / 2 : 방어구 / 3 : 망치 / 4 : 조각]
	/// [0 ~ 인벤 갯수]
	/// [0 : 강화, 1 : 경험치, 2 : 몸쪽장착, 3 : 손바닥 장착(손바닥 장착은 무기만 착용 가능)]
	/// </summary>
	public int[] GetInventory(int _chrNum, int _invenType, int _itemNum)
	{
		// Returns a copy, so edits to the result never reach Inventory.
		int[] inventory = new int[ItemInfoCount];

		// 기본 무기는 무기1 그대로 사용한다.
		if (_itemNum < 0)
		{
			// A negative item number, such as the -1 of an empty slot, reads slot 0.
			_itemNum = 0;
		}

		for (int i = 0; i < ItemInfoCount; i++)
		{
			inventory[i] = Inventory[_chrNum, _invenType, _itemNum, i];
		}

		return inventory;
	}

	public void Save_Inventory(int _chrNum, int _invenType, int _itemNum)
	{
		data_.Length = 0;

		for (int i = 0; i < ItemInfoCount; i++)
		{
			// Produces ItemInfoCount fields joined by '/', for example "3/120/0/1/0".
			data_.Append(Inventory[_chrNum, _invenType, _itemNum, i]);
			if (i < ItemInfoCount - 1)
			{
				data_.Append("/");
			}
		}

		FileSaveLoad.Save_Inventory(_chrNum, _invenType, _itemNum, data_.ToString());
	}

	public void Save_Inventory_All()
	{
		for (int iChr = 0; iChr < Info.ChrCount; iChr++)
		{
			for (int iInvenType = 0; iInvenType < Info.InvenTypeCount; iInvenType++)
			{
				for (int iInvenNum = 0; iInvenNum < Info.GetInvenItemCount(iInvenType); iInvenNum++)
				{
					data_.Length = 0;

					for (int iInfo = 0; iInfo < ItemInfoCount; iInfo++)
					{
						data_.Append(Inventory[iChr, iInvenType, iInvenNum, iInfo]);
						if (iInfo < ItemInfoCount - 1)
						{
							data_.Append("/");
						}
					}

					FileSaveLoad.Save_Inventory(iChr, iInvenType, iInvenNum, data_.ToString());
				}
			}
		}
	}
	public void SetExpInventoryItem(int _chrNum, int _invenType, int _itemNum, int _lv, int _exp)
	{
		data_.Length = 0;

		// Both weapon types share the Weapon_0 record, matching GetUseStarCount.
		if (_invenType == (int)EnumList.INVENTYPE.Weapon_1)
		{
			_invenType = (int)EnumList.INVENTYPE.Weapon_0;
		}

		for (int i = 0; i < ItemInfoCount; i++)
		{
			// Updates memory and the saved string in the same pass, so the two stay equal.
			if (i == (int)EnumList.INVENPART.Lv_Strong)
			{
				data_.Append(_lv);

				Inventory[_chrNum, _invenType, _itemNum, i] = _lv;
			}
			else if (i == (int)EnumList.INVENPART.Lv_Exp)
			{
				data_.Append(_exp);

				Inventory[_chrNum, _invenType, _itemNum, i] = _exp;
			}
			else
			{
				data_.Append(Inventory[_chrNum, _invenType, _itemNum, i]);
			}
			
			if (i < ItemInfoCount - 1)
			{
				data_.Append("/");
			}
		}

		FileSaveLoad.Save_Inventory(_chrNum, _invenType, _itemNum, data_.ToString());
	}
#endregion

#region << 캐릭터 기본 정보 >>
	public void Load_BaseInfo()
	{
		string[] data = FileSaveLoad.Load_ChrBaseInfo().Split('/');
		// The size follows the saved field count, replacing the default 10. GetBaseInfo throws if
		// an enum index lies past it.
		BaseInfo = new int[data.Length];

		for (int i = 0; i < data.Length; i++)
		{
			BaseInfo[i] = int.Parse(data[i]);
		}
	}

	public void Save_BaseInfo()
	{
		data_.Length = 0;

		for (int i = 0; i < BaseInfo.Length; i++)
		{
			data_.Append(BaseInfo[i].ToString());
			if (i < BaseInfo.Length - 1)
			{
				data_.Append("/");
			}
		}

		FileSaveLoad.Save_ChrBaseInfo(data_.ToString());
	}

	public int GetBaseInfo(EnumList.BASEINFOTYPE _type)
	{
		return BaseInfo[(int)_type];
	}

	public void SetBaseInfo(EnumList.BASEINFOTYPE _type, int _value, bool _add = false)
	{
		if (_add)
		{
			// Changes stay in memory until Save_BaseInfo.
			BaseInfo[(int)_type] += _value;
		}
		else
		{
			BaseInfo[(int)_type] = _value;
		}
	}
#endregion

	public void AddItemKey(EnumList.TRIGGERITEMKEY _key, int _n)
	{
		ItemKeyList[(int)_key] += _n;
	}

	public int GetItemKey( EnumList.TRIGGERITEMKEY _key)
	{
		return ItemKeyList[(int)_key];
	}

	/// <summary>
	/// Key counts are never saved, so they reset to 0 here.
	/// </summary>
	public void ItemKey_Init()
	{
		for (int i = 0; i < ItemKeyList.Length; i++)
		{
			ItemKeyList[i] = 0;
		}
	}
}
