/*
 * Shows at most one weapon model on a character. Init stores the gun and hammer numbers, and
 * SetWeaponEquip turns on the child object whose index matches the number for the equipped slot
 * while turning off every other one. SetDummyGunEquip changes one stored number and then shows
 * again, hiding everything when the number is negative.
 */
using UnityEngine;
using EnumList;

public class ItemAttach : MonoBehaviour
{
	// 총 번호, 해머 번호 순서의 자식 오브젝트
	public GameObject[] go_GunList = new GameObject[0];
	public GameObject[] go_HammerList = new GameObject[0];

	public int ChrNum;
	public int Gun0Num = -1;
	public int Gun1Num = -1;
	public int HammerNum = -1;
	public EQUIPWEAPON CurrentEquip = EQUIPWEAPON.None;

	public void Init(int _chrNum, int _gun0Num, int _gun1Num, int _hammerNum)
	{
		ChrNum = _chrNum;
		Gun0Num = _gun0Num;
		Gun1Num = _gun1Num;
		HammerNum = _hammerNum;
	}

	public void SetWeaponEquip(EQUIPWEAPON _equip)
	{
		CurrentEquip = _equip;

		switch (_equip)
		{
		case EQUIPWEAPON.Gun_0:
			ShowItem(go_GunList, Gun0Num);
			ShowItem(go_HammerList, -1);
			break;
		case EQUIPWEAPON.Gun_1:
			ShowItem(go_GunList, Gun1Num);
			ShowItem(go_HammerList, -1);
			break;
		case EQUIPWEAPON.Hammer:
			ShowItem(go_GunList, -1);
			ShowItem(go_HammerList, HammerNum);
			break;
		// None, or any slot not listed above, hides both lists.
		default:
			ShowItem(go_GunList, -1);
			ShowItem(go_HammerList, -1);
			break;
		}
	}

	// 더미 : 무기 번호를 바꾸어 바로 보여준다. -1 이면 모두 숨긴다.
	public void SetDummyGunEquip(EQUIPWEAPON _equip, int _itemNum)
	{
		switch (_equip)
		{
		case EQUIPWEAPON.Gun_0:		Gun0Num = _itemNum;		break;
		case EQUIPWEAPON.Gun_1:		Gun1Num = _itemNum;		break;
		case EQUIPWEAPON.Hammer:	HammerNum = _itemNum;	break;
		}

		SetWeaponEquip(_itemNum < 0 ? EQUIPWEAPON.None : _equip);
	}

	/// <summary>
	/// Index -1, or any number past the end of the list, matches no entry, so every object in the
	/// list is switched off; null entries are skipped.
	/// </summary>
	void ShowItem(GameObject[] _list, int _num)
	{
		for (int i = 0; i < _list.Length; i++)
		{
			if (_list[i] != null)
				_list[i].SetActive(i == _num);
		}
	}
}
