/*
 * Shows and changes one upgradable stat of one inventory item. Init loads the item's int array
 * from Manager, where entry UpgreadTypeNum + 2 counts that stat's upgrades, and fills in current
 * and next values, 1-based level labels and the price. btn_Up raises the count when the manager's
 * available stars cover the price, and btn_Down lowers it while it is above 0. Both write the
 * array back as slash-joined text and call ReUpdate, which reloads the inventory and refreshes the
 * manager's views.
 */
using UnityEngine;
using System.Text;

public class up_UpgreadBar : MonoBehaviour 
{
	public up_Manager sc_up_Manager;

	private int ChrNum, InvenType, ItemNum, Lv, Price;
	private int[] ItemData;
	
	public UILabel Label_CurrentLv;
	public UILabel Label_CurrentValue;
	public UILabel Label_NextLv;
	public UILabel Label_NextValue;

	public UILabel Label_Price;

	public int UpgreadTypeNum;
	public GameObject go_Fx;
	public GameObject[] go_btn_Upgread;
	public UILabel Label_UpgreadName;
	public UISprite img_UpgreadIcon;

	public void Init(int _chrNum, int _invenType, int _itemNum, int _itemLv, int _upgreadNum)
	{
		ChrNum = _chrNum;
		InvenType = _invenType;
		ItemNum = _itemNum;
		UpgreadTypeNum = _upgreadNum;
		ItemData = Manager.Instance.GetInventory(_chrNum, _invenType, _itemNum);

		Lv = ItemData[0];
		
		// The displayed stat level adds the item level to the stored count, while the price below
		// uses the stored count alone. For example, count 2 with item level 3 shows the values for
		// levels 5 and 6.
		int statUpLv  = ItemData[UpgreadTypeNum + 2] + _itemLv;
		bool bMax = false;

		Label_CurrentValue.text = GetStatText(_invenType, UpgreadTypeNum, _itemNum, _itemLv, statUpLv) ;
		Label_NextValue.text = GetStatText(_invenType, UpgreadTypeNum, _itemNum, _itemLv, statUpLv + 1);

		Price = Stat.GetPrice(_invenType, _itemNum, UpgreadTypeNum, ItemData[UpgreadTypeNum + 2]);
		Label_Price.text = Price.ToString("#,##0");

		// Labels are 1-based: a stored count of 0 shows "1 : " now and "2 : " next.
		Label_CurrentLv.text = (ItemData[UpgreadTypeNum + 2] + 1).ToString() + " : ";
		Label_NextLv.text = (ItemData[UpgreadTypeNum + 2] + 2).ToString() + " : ";


		Label_UpgreadName.text = Info.GetItemTypeName((EnumList.EQUIPWEAPON)_invenType , UpgreadTypeNum, _itemNum);
		img_UpgreadIcon.spriteName = Info.GetItemTypeImgName((EnumList.EQUIPWEAPON)_invenType , UpgreadTypeNum, _itemNum);
		// Init ends with every upgrade button hidden.
		UpgreadBtnHide();
	}
	public static string GetStatText(int _invenType, int _upgreadType, int _itemNum, int _itemLv, int _statUpLv)
	{
		StringBuilder text = new StringBuilder();
		float[] itemStat = new float[5];

		// Entries 0, 1, 3 and 4 of itemStat are the item-level bonuses added below, depending on
		// the item type.
		itemStat = up_ItemLvInfo.GetBaseStatToItemLvStat(_invenType, _itemNum, _itemLv, itemStat);

		//총
		if(_invenType == 0 || _invenType == 1)
		{
			// Types 0 and 1 share the gun formulas: upgrade 0 is a min ~ max range and upgrade 1
			// is a bullet count. The "#,##0" format rounds to a whole number with group
			// separators, so 1234.6 becomes "1,235".
			if(_upgreadType == 0)
			{
				Vector2 v2 = Stat.GetGunPower(_itemNum, _statUpLv);
					
				text.Append((v2.x + itemStat[0]).ToString("#,##0"));
				text.Append(" ~ ");
				text.Append((v2.y + itemStat[1]).ToString("#,##0"));

				return text.ToString();
			}
			else if(_upgreadType == 1)
			{
				return (Stat.GetGunBulletCount(_itemNum, _statUpLv) + itemStat[3]).ToString("#,##0");
			}
		}
		//갑옷
		else if(_invenType == 2)
		{
			if(_upgreadType == 0)
			{
				return (Stat.GetArmorHp(_itemNum, _statUpLv) + itemStat[0]).ToString("#,##0");
			}
			else if(_upgreadType == 1)
			{
				return (Stat.GetArmorDef(_itemNum, _statUpLv) + itemStat[1]).ToString("#,##0");
			}
		}
		else if(_invenType == 3)
		{
			if(_upgreadType == 0)
			{
				Vector2 v2 = Stat.GetHammerPower(_itemNum, _statUpLv);

				text.Append((v2.x + itemStat[0]).ToString("#,##0"));
				text.Append(" ~ ");
				text.Append((v2.y + itemStat[1]).ToString("#,##0"));

				return text.ToString();
			}
			else if(_upgreadType == 1)
			{
				return (Stat.GetHammerDoorPower(_itemNum, _statUpLv) + itemStat[4]).ToString("#,##0");
			}
		}
		else if(_invenType == 4)
		{
			if(_upgreadType == 0)
			{
				// Items 0 and 1 show the x value as a percent, and item 2 shows an x ~ y range. No
				// item-level bonus is added for type 4.
				switch (_itemNum)
				{
					//case 0: 배속 
					//case 1: 체력 회복 
					case 0:
					case 1:
					{
						Vector2 v2 = Stat.GetItemPower(_itemNum, _statUpLv);

						text.Append(v2.x.ToString("#,##0"));
						text.Append(" %");
						
						return text.ToString();
					}
					//case 2: 공격력
					case 2:
					{
						Vector2 v2 = Stat.GetItemPower(_itemNum, _statUpLv);

						text.Append(v2.x.ToString("#,##0"));
						text.Append(" ~ ");
						text.Append(v2.y.ToString("#,##0"));
						
						return text.ToString();
					}
				}
			}
		}

		// Any unmatched combination of type, upgrade and item yields an empty string.
		return string.Empty;
	}

	private void UpgreadBtnActive(int _lv, bool _max)
	{
		if(_max)
			go_btn_Upgread[0].SetActive(false);
		else
			go_btn_Upgread[0].SetActive(true);

		if(_lv == 0)
			go_btn_Upgread[1].SetActive(false);
		else
			go_btn_Upgread[1].SetActive(true);
			
	}

	private void UpgreadBtnHide()
	{
		for(int i = 0; i < go_btn_Upgread.Length; i++)
		{
			go_btn_Upgread[i].SetActive(false);
		}
	}


	/// <summary>
	/// 업그레이드 버튼 클릭
	/// </summary>
	public void btn_Up()
	{
		int starCount = sc_up_Manager.GetAvailableStar();
		int lvNum = UpgreadTypeNum + 2;

		// Stars are only compared here and none are subtracted by this method. The manager's
		// counts are refreshed through ReUpdate.
		if(Price <= starCount)
		{
			Sound.Instance.Play(Sound.SOUNDMENU.Upgread);
			//업그레이드 카운트 추가
			string data = string.Empty;

			ItemData[lvNum] ++;

			for(int i = 0; i < ItemData.Length; i ++) 
			{
				// For example, {3, 0, 2, 1} is saved as "3/0/2/1".
				data += ItemData[i];
				
				if(i < ItemData.Length - 1)
					data += "/";
			}
			FileSaveLoad.Save_Inventory(ChrNum, InvenType, ItemNum, data);

			ReUpdate();
			sc_up_Manager.Shake_Star(EnumList.CAMERASHAKE.middle);
			sc_up_Manager.ShowMoveStar(true, Label_Price.transform.position);
			sc_up_Manager.ui_EquipItemStat_Update();
			// Turning the effect off and on restarts it on each successful upgrade.
			go_Fx.SetActive(false);
			go_Fx.SetActive(true);
		}
		else
		{
			sc_up_Manager.Shake_Star(EnumList.CAMERASHAKE.strong);
		}
	}

	public void Tuto_btn_Up(GameObject _go)
	{
		_go.SetActive(false);
		// The tutorial is recorded as finished before the upgrade is tried, so it stays recorded
		// even when stars fall short.
		FileSaveLoad.SetTuto(EnumList.TUTOLIST.Upgread_End, true);
		btn_Up();
		sc_up_Manager.Tuto_Upgread_GoMap();
	}

	/// <summary>
	/// 업그레이드 삭제
	/// </summary>
	public void btn_Down()
	{
		int lv = ItemData[UpgreadTypeNum + 2];
		
		// Removing an upgrade has no price check, and at a count of 0 nothing happens.
		if(lv > 0)
		{
			string data = string.Empty;

			ItemData[UpgreadTypeNum + 2] --;

			for(int i = 0; i < ItemData.Length; i ++) 
			{
				data += ItemData[i];
				
				if(i < ItemData.Length - 1)
					data += "/";
			}
			FileSaveLoad.Save_Inventory(ChrNum, InvenType, ItemNum, data);

			ReUpdate();

			sc_up_Manager.Shake_Star(EnumList.CAMERASHAKE.middle);
			sc_up_Manager.ShowMoveStar(false, Label_Price.transform.position);
			sc_up_Manager.ui_EquipItemStat_Update();
		}
		else
		{
			
		}
	}

	private void ReUpdate()
	{
		gameObject.SetActive(false);
		gameObject.SetActive(true);
		
		// The inventory is reloaded after the save and before the manager views below are
		// refreshed.
		Manager.Instance.Load_Inventory();

		sc_up_Manager.Star_Update();
		sc_up_Manager.ShowItmeUpgreadBar(InvenType, ItemNum);
		sc_up_Manager.SetItemUseStar(ChrNum, InvenType, ItemNum);
		// Each case from 0 to 4 passes UpgreadTypeNum itself as the first argument; any other
		// value updates no dummy item.
		switch (UpgreadTypeNum)
		{
			case 0:
				sc_up_Manager.sc_Up_Dummy.SetPlayerItem(0, ItemNum);
				break;
			case 1:
				sc_up_Manager.sc_Up_Dummy.SetPlayerItem(1, ItemNum);
				break;
			case 2:
				sc_up_Manager.sc_Up_Dummy.SetPlayerItem(2, ItemNum);
				break;
			case 3:
				sc_up_Manager.sc_Up_Dummy.SetPlayerItem(3, ItemNum);
				break;
			case 4:
				sc_up_Manager.sc_Up_Dummy.SetPlayerItem(4, ItemNum);
				break;
		}
		

	}
}
