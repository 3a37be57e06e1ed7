/*
 * Opens a breakable or key-locked object by swapping between its closed and open object sets.
 * Damage lowers CurrentHp and opens the object when it reaches zero. Key-type objects ignore
 * damage and are opened through Open by a caller, with ItemKeyCheck spending one key from the
 * in-game inventory.
 */
using UnityEngine;
using EnumList;

public class LifeObj : MonoBehaviour
{
	public LIFEOBJTYPE Type;
	public int Hp = 1;
	public int CurrentHp = 1;
	public TRIGGERITEMKEY ItemKey;

	// 닫혀있을 때, 열렸을 때 보이는 오브젝트
	public GameObject[] go_CloseList = new GameObject[0];
	public GameObject[] go_OpenList = new GameObject[0];

	// 열쇠 문 : 닫혀 있는 동안 필요한 열쇠 아이콘이 문 위에 뜬다.
	public Icon_ItemKey sc_Icon_ItemKey;

	bool bOpen;

	void Awake()
	{
		CurrentHp = Hp;
		bOpen = false;
		ui_StateUpdate();
	}

	void OnEnable()
	{
		// Needs go_CloseList to have at least one entry, because the icon is anchored to its first
		// transform.
		if (Type == LIFEOBJTYPE.Key && !bOpen && sc_Icon_ItemKey != null)
			sc_Icon_ItemKey.Show(ItemKey, go_CloseList[0].transform);
	}

	public float GetPosX()
	{
		return transform.position.x;
	}

	public void Damage(int _power)
	{
		// Open objects and key doors take no damage. For example, Hp 3 hit with power 5 clamps
		// CurrentHp to 0 and opens.
		if (bOpen || Type == LIFEOBJTYPE.Key)
			return;

		CurrentHp -= _power;
		if (CurrentHp <= 0)
		{
			CurrentHp = 0;
			Open();
		}
	}

	// 열쇠가 있으면 하나 사용한다.
	public bool ItemKeyCheck()
	{
		InGameInfo sc_InGameInfo = Manager.Instance.sc_InGameInfo;
		if (sc_InGameInfo.GetItemKey(ItemKey) <= 0)
			return false;

		sc_InGameInfo.AddItemKey(ItemKey, -1);
		return true;
	}

	public void Open()
	{
		bOpen = true;
		ui_StateUpdate();
	}

	public bool isOpen()
	{
		return bOpen;
	}

	void ui_StateUpdate()
	{
		for (int i = 0; i < go_CloseList.Length; i++)
		{
			go_CloseList[i].SetActive(!bOpen);
		}
		for (int i = 0; i < go_OpenList.Length; i++)
		{
			go_OpenList[i].SetActive(bOpen);
		}
	}
}
