/*
 * Drives the equipment upgrade screen. Start loads the equipped item of each slot into EquipNum,
 * auto-equips defaults into empty slots, sets up the inventory, icon and dummy views, and selects
 * the first gun slot. Each frame, Update reads pad and keyboard input. That input moves a vertical
 * selection (menu button, equipment slots, star reset button) and a horizontal selection through
 * owned items, or triggers upgrade bars. Star and money counters, the star-fly animation pool, the
 * star reset and the upgrade tutorial share the same selection state and the slot array.
 */
using UnityEngine;

public class up_Manager : MonoBehaviour {
	public Transform[]		tm_UpgreadTypeBtnList;
	public up_Inventory		sc_up_Inventroy;
	public GameObject[]		go_UpgreadBarList;
	public up_UpgreadBar[]	sc_UpgreadBar_Chr;
	public up_UpgreadBar[]	sc_UpgreadBar_Armor;
	public up_UpgreadBar[]	sc_UpgreadBar_Gun;
	public up_UpgreadBar[]	sc_UpgreadBar_Hammer;
	public up_UpgreadBar[]	sc_UpgreadBar_Item;
	public UISprite[]		img_ItemColor;
	public IconList			sc_IconList;
	public Transform		tm_Star;
	public UILabel			Label_StarCount;
	public UILabel			Label_MoneyCount;
	public Transform[]		tm_ChrPosList;
	public MoveStar[]		sc_MoveStar;
	/// <summary>
	/// Item index equipped in each slot, indexed by EquipNum position; a negative value means the
	/// slot is empty.
	/// </summary>
	int[]			EquipNum;
	/// <summary>
	/// Never assigned in this class, so every per-character call here uses character 0.
	/// </summary>
	int				SelectChr;
	int				TotalStar;
	int				UseStar;
	int				MoveStarNum;
	ObjectShake		sc_ObjectShake = new ObjectShake ();

	public UILabel TestLabel;

	public GameObject go_ScreenHide;
	public UILabel[] Label_EquipItemStat0_List;
	public UILabel[] Label_EquipItemStat1_List;

	public up_Reset sc_up_Reset;

	public GameObject[] Tuto_Upgread;

	public up_Dummy sc_Up_Dummy;
	public up_DamagePlotter sc_up_DamagePlotter;
	public ListImg[] img_btn_Color;
	public Transform[] tm_btn_Scale;
	public GameObject[] go_btn_ItemList;
	public GameObject[] go_Ctl_Inven;
	public GameObject[] go_Ctl_Item;
	float StageChangeTime;
	/// <summary>
	/// Vertical cursor: 0 is the menu button, the last index of tm_btn_Scale is the star reset
	/// button, and each value between selects equipment slot Inven_SelectNum - 1.
	/// </summary>
	int Inven_SelectNum;
	int Item_SelectNum;
	bool bTuto;
	/// <summary>
	/// EquipInit must run before every call that reads EquipNum, which is most of what follows in
	/// this method.
	/// </summary>
	void Start(){
		HideMoveStar ();
		Star_Update ();
		MoneyCount_Update ();
		EquipInit ();
		sc_IconList.Init ();
		sc_IconList.IconHideAll ();
		sc_up_Inventroy.Init (ShowItmeUpgreadBar, btn_SelectItemEvent);
		sc_Up_Dummy.SetType (up_Dummy.POSELIST.Idle);
		OnChrPosReset ();
		EquipItemNull_Check ();
		InvenTypeBtnActive_Update ();
		ItemColor_Update ();
		ui_EquipItemStat_Update ();

		sc_up_Reset.btn_Close ();
		sc_up_DamagePlotter.HidePlotter ();
		sc_Up_Dummy.Init ();
		// Inven_SelectNum starts at 0, so moving by 1 lands on the first gun slot and opens its
		// bars and inventory.
		NextInvenType_Update (1);

		Item_SelectNum = Manager.Instance.GetItemEquipInfo (EnumList.EQUIPWEAPON.Gun_0);
		sc_up_Inventroy.Click (Item_SelectNum);

		// The tutorial is only considered while the highest stage reached is below 3; bTuto is
		// then set by Tuto_Upgread_Check from the saved flag.
		if (Manager.Instance.GetMaxStageNum () < 3) {
			bTuto = false;
			Tuto_Upgread_Check ();
		}
	}

	public void btn_SelectItemEvent(int _invenType, int _itemNum){
		sc_Up_Dummy.SetPlayerItem (_invenType, _itemNum);
		sc_Up_Dummy.SetType (_invenType, _itemNum);
	}

	//무기, 방패, 해머의 능력치를 갱신
	public void ui_EquipItemStat_Update(){
		// These arrays are sized for five slots, so they assume Info.EquipCount is at most 5.
		int[] PowerInfo = new int[5];
		int[] MinPow = new int[5];
		int[] MaxPow = new int[5];

		// Level comes from field 0 of the inventory entry and is added to the base values in
		// fields 2 and 3. For example, level 3 with field 2 equal to 10 gives a minimum of 13.
		for (int i = 0; i < Info.EquipCount; i++) {
			int invenType = 0;
			// Slot 1 is the second gun, and it reads from the same gun inventory (type 0) as slot
			// 0.
			if(i == 1){ invenType = 0; }else{ invenType = i; }

			int[] itemInfo = Manager.Instance.GetInventory (0, invenType, EquipNum[i]);
			PowerInfo[i] = itemInfo [0]; //Lv 정보
			MinPow[i] = itemInfo [2] + PowerInfo[i]; //Min 파워
			MaxPow[i] = itemInfo [3] + PowerInfo[i]; //Max 파워
		}

		for (int i = 0; i < Info.EquipCount; i++) {
			Label_EquipItemStat0_List[i].text = up_UpgreadBar.GetStatText(i, 0, EquipNum[i], PowerInfo[i], MinPow[i]);
			Label_EquipItemStat1_List[i].text = up_UpgreadBar.GetStatText(i, 1, EquipNum[i], PowerInfo[i], MaxPow[i]);
		}
	}

	//장착된 아이템이 없을 경우, 가지고 있는 아이템으로 자동으로 장착시켜줌
	void EquipItemNull_Check(){
		// Slot 1 is given item 1 of inventory type 0 only if that item is owned. Slot 4 prefers
		// item 1 of type 4 and falls back to item 0; ownership is read from field 0 being
		// non-negative.
		int[] EquipInfo = Manager.Instance.GetItemEquipInfo (SelectChr);

		bool bSave = false;

		int[] invenCheck = Manager.Instance.GetInventory (SelectChr, 0, 1); //유리의 장착 무기 체크
		if (EquipInfo [1] < 0 && invenCheck [0] >= 0) {
			EquipInfo [1] = 1; //유리는 무조건 DG-44으로 장착함
			bSave = true;
		}

		if (EquipInfo [4] < 0) {
			invenCheck = Manager.Instance.GetInventory (SelectChr, 4, 1);
			if (invenCheck [0] >= 0) {
				EquipInfo [4] = 1;
				bSave = true;
			} else {
				invenCheck = Manager.Instance.GetInventory (SelectChr, 4, 0);
				if (invenCheck [0] >= 0) {
					EquipInfo [4] = 0;
					bSave = true;
				}
			}
		}
		
		// The result is written to Manager and to the save file only when a slot was actually
		// filled.
		if (bSave) {
			Manager.Instance.SetItemEquipInfo (SelectChr, EquipInfo);
			FileSaveLoad.Save_EquipInfo (SelectChr, Info.GetArrayToString (EquipInfo));
		}
	}

	//장착하지 않은 장비의 타입의 버튼은 비활성화 = 장비를 장착하는 순간 활성화
	public void InvenTypeBtnActive_Update(){
		for (int i = 0; i < EquipNum.Length; i++) {
			// Slots without a matching button are skipped.
			if(i >= tm_UpgreadTypeBtnList.Length) continue;

			bool bUse = false;
			if(EquipNum[i] < 0){
				tm_UpgreadTypeBtnList[i].GetComponent<UISprite>().spriteName = "World_Lock";
				tm_UpgreadTypeBtnList[i].GetComponent<UISprite>().color = Info.GetColor(135,135,135);
				bUse = false;
			}else{
				tm_UpgreadTypeBtnList[i].GetComponent<UISprite>().spriteName = Info.GetItemImgName(((EnumList.EQUIPWEAPON)i), EquipNum[i]);
				// The button index is one less than Inven_SelectNum because cursor position 0 is
				// the menu button.
				if(i == Inven_SelectNum - 1){
					tm_UpgreadTypeBtnList[i].GetComponent<UISprite>().color = Color.white;
				}
				bUse = true;
			}
			Label_EquipItemStat0_List[i].gameObject.SetActive(bUse);
			Label_EquipItemStat1_List[i].gameObject.SetActive(bUse);
		}
	}
	
	//장비 타입을 선택했을 경우, 해당 버튼의 배경을 주황색으로 셋팅
	//나머지 타입의 버튼은 회색으로 바꿔줌
	void InvenTypeBtnSelectColor(int _selectNum){
		for (int i = 0; i < EquipNum.Length; i++) {
			if(i >= tm_UpgreadTypeBtnList.Length) continue;

			// Only buttons of equipped slots are recolored; the tint goes on the first child
			// sprite.
			if(EquipNum[i] >= 0){
				if(_selectNum == i){
					tm_UpgreadTypeBtnList[i].GetChild(0).GetComponent<UISprite>().color = Info.GetColor(255,232,135);
				}else{
					tm_UpgreadTypeBtnList[i].GetChild(0).GetComponent<UISprite>().color = Info.GetColor(135,135,135);
				}
			}
		}
	}

	//장비의 등급을 표시해주는 디자인을 변경
	public void ItemColor_Update(){
		for (int i = 0; i < img_ItemColor.Length; i++) {
			// Indexes EquipNum by the same position as img_ItemColor, so that array must not be
			// longer than EquipNum.
			img_ItemColor[i].color = Info.GetItemColor(EquipNum[i]);
		}
	}
	
	/// <summary>
	/// Copies the world position of each character anchor into a local array.
	/// </summary>
	void OnChrPosReset(){
		Vector3[] posList = new Vector3[tm_ChrPosList.Length];
		for (int i = 0; i < posList.Length; i++) {
			posList[i] = tm_ChrPosList[i].position;
		}
	}

	void Update(){
		sc_ObjectShake.run_CameraShake ();
		KeyInput ();
		KeyInput_tuto ();
	}

	/// <summary>
	/// While the tutorial is active, only the X / Q press is accepted. It performs the first gun
	/// upgrade, stores the tutorial as finished and hides every tutorial panel.
	/// </summary>
	void KeyInput_tuto(){
		if (!bTuto)
			return;

		if (XInput.Instance.GetXInputDown (XInput.KEY.X) || Input.GetKeyDown (KeyCode.Q)){
			bTuto = false;
			sc_UpgreadBar_Gun [0].btn_Up ();

			FileSaveLoad.SetTuto (EnumList.TUTOLIST.Upgread_End, true);
			for (int i = 0; i < Tuto_Upgread.Length; i++) {
				Tuto_Upgread [i].SetActive (false);
			}
		}
	}

	void KeyInput(){
		// Normal input is blocked during the tutorial and while the reset popup is open, so a
		// single press is not handled twice.
		if (bTuto)
			return;

		if (sc_up_Reset.GetActive ())
			return;

		if (XInput.Instance.GetXInputDown (XInput.KEY.A) || Input.GetKeyDown (KeyCode.A)){
			if(Inven_SelectNum == 0){
				btn_GoMenu();
			}else if(Inven_SelectNum == 6){
				btn_StarReset();
			}
		}

		if (XInput.Instance.GetXInputDown (XInput.KEY.B) || Input.GetKeyDown (KeyCode.E)){
			if(sc_up_Reset.gameObject.activeSelf == true) return;
			btn_GoMenu();
		}

		if (XInput.Instance.GetXInputDown (XInput.KEY.X) || Input.GetKeyDown (KeyCode.Q)){
			// Cursor positions 1 and 2 (both gun slots) share the gun bars, while 3, 4 and 5 map
			// to the armor, hammer and item bars. The X button uses bar 0 and the Y button uses
			// bar 1.
			switch(Inven_SelectNum){
			case 1: case 2: 	sc_UpgreadBar_Gun[0].btn_Up(); break;
			case 3: 			sc_UpgreadBar_Armor[0].btn_Up(); break;
			case 4:				sc_UpgreadBar_Hammer[0].btn_Up(); break;
			case 5:				sc_UpgreadBar_Item[0].btn_Up(); break;
			}
		}

		if (XInput.Instance.GetXInputDown (XInput.KEY.Y) || Input.GetKeyDown (KeyCode.W)){
			switch(Inven_SelectNum){
			case 1: case 2: 	sc_UpgreadBar_Gun[1].btn_Up(); break;
			case 3: 			sc_UpgreadBar_Armor[1].btn_Up(); break;
			case 4:				sc_UpgreadBar_Hammer[1].btn_Up(); break;
			case 5:				sc_UpgreadBar_Item[1].btn_Up(); break;
			}
		}

		StageChangeTime += Time.deltaTime;
		StageChangeTime = 0;
		if (XInput.Instance.GetXInputDown (XInput.KEY.LB) || Input.GetKeyDown (KeyCode.LeftArrow)){
			NextItem_Update (-1);
		}else if (XInput.Instance.GetXInputDown (XInput.KEY.RB) || Input.GetKeyDown (KeyCode.RightArrow)){
			NextItem_Update (+1);
		}

		if (XInput.Instance.GetXInputDown (XInput.KEY.StackL_Up) || XInput.Instance.GetXInputDown (XInput.KEY.D_Pad_Up) || Input.GetKeyDown (KeyCode.UpArrow)){
			NextInvenType_Update (-1);
		}else if (XInput.Instance.GetXInputDown (XInput.KEY.StackL_Down) || XInput.Instance.GetXInputDown (XInput.KEY.D_Pad_Down) || Input.GetKeyDown (KeyCode.DownArrow)){
			NextInvenType_Update (+1);
		}
	}

	/// <summary>
	/// The cursor is clamped, not wrapped. Moving up from 0 stays at 0, and moving down past the
	/// reset button stays on it.
	/// </summary>
	void NextInvenType_Update(int _n){
		Inven_SelectNum += _n;
		if(Inven_SelectNum < 0) Inven_SelectNum = 0;
		if(Inven_SelectNum >= tm_btn_Scale.Length) Inven_SelectNum = tm_btn_Scale.Length - 1;

		// The menu button, the reset button and empty slots have no bars or inventory to show, so
		// both are hidden.
		if(Inven_SelectNum == 0 || Inven_SelectNum >= (tm_btn_Scale.Length - 1)){
			HideUpgreadBarList();
			HideInventory();
		}else{
			if(EquipNum[Inven_SelectNum - 1] < 0){
				HideUpgreadBarList();
				HideInventory();
			}else{
				SetUpgreadType(Inven_SelectNum - 1);
				Item_SelectNum = EquipNum[Inven_SelectNum - 1];
			}
		}

		// The selected button is drawn at full scale in white and shows its control hint. All
		// other buttons shrink to 0.7 and turn gray, which requires go_Ctl_Inven and img_btn_Color
		// to be at least as long as tm_btn_Scale.
		for (int i = 0; i < tm_btn_Scale.Length; i++) {
			if(i == Inven_SelectNum){
				go_Ctl_Inven[i].SetActive(true);
				tm_btn_Scale[i].localScale = Vector3.one;
				for(int j=0; j<img_btn_Color[i].Img.Length; j++){
					img_btn_Color[i].Img[j].color = Color.white;
				}
			}else{
				go_Ctl_Inven[i].SetActive(false);
				tm_btn_Scale[i].localScale = new Vector3(0.7f, 0.7f, 0.7f);
				for(int j=0; j<img_btn_Color[i].Img.Length; j++){
					img_btn_Color[i].Img[j].color = Color.gray;
				}
			}
		}
	}

	void NextItem_Update(int _n){
		// Item browsing only works on an equipped slot, not on the menu or reset buttons.
		if(Inven_SelectNum == 0 || Inven_SelectNum >= (tm_btn_Scale.Length - 1)) return;
		if(EquipNum[Inven_SelectNum - 1] < 0) return;

		int value = 0;
		// The scan skips items that are not owned (field 0 < 0) or that sit in the other gun slot,
		// and value counts the steps. For example, from item 2 with item 3 not owned and item 4
		// owned, value reaches 2 and the selection becomes 4. If nothing qualifies, the selection
		// stays put.
		if(_n > 0){
			value = 1;
			for(int i=Item_SelectNum+1; i<Info.GetInvenItemCount(Inven_SelectNum-1); i++){
				bool bEquip = GunEquipItem(Inven_SelectNum-1, i);
				int[] InvenInfo = Manager.Instance.GetInventory(Manager.Instance.GetPlayerNum(), Inven_SelectNum-1, i);
				if(InvenInfo[0] < 0 || bEquip == true){
					value ++;
				}else{
					Item_SelectNum += value;
					break;
				}
			}
		}else if(_n < 1){
			value = -1;
			for(int i=Item_SelectNum-1; i>=0; i--){
				bool bEquip = GunEquipItem(Inven_SelectNum-1, i);
				int[] InvenInfo = Manager.Instance.GetInventory(Manager.Instance.GetPlayerNum(), Inven_SelectNum-1, i);
				if(InvenInfo[0] < 0 || bEquip == true){
					value --;
				}else{
					Item_SelectNum += value;
					break;
				}
			}
		}
		if(Item_SelectNum < 0) Item_SelectNum = 0;
		if(Item_SelectNum >= Info.GetInvenItemCount(Inven_SelectNum - 1)) Item_SelectNum = Info.GetInvenItemCount(Inven_SelectNum - 1) - 1;
		// Turning the button off and on again makes it rerun its activation.
		go_btn_ItemList[Item_SelectNum].SetActive(false);
		go_btn_ItemList[Item_SelectNum].SetActive(true);
		sc_up_Inventroy.Click (Item_SelectNum);

		// The new choice is written into character 0's equip info in Manager; no file save happens
		// here.
		int[] ArrayTemp = Manager.Instance.GetItemEquipInfo (0);
		ArrayTemp [Inven_SelectNum - 1] = Item_SelectNum;
		Manager.Instance.SetItemEquipInfo( 0, ArrayTemp);
	}

	/// <summary>
	/// Returns true when the item is already in the other gun slot, so both gun slots cannot hold
	/// the same gun. For every other slot it returns false.
	/// </summary>
	bool GunEquipItem(int _invenNum, int _itemNum){
		if (_invenNum == 0 || _invenNum == 1){
			if(_invenNum == 0){
				if(Manager.Instance.GetItemEquipInfo(EnumList.EQUIPWEAPON.Gun_1) == _itemNum){
					return true;
				}
			}else if(_invenNum == 1){
				if(Manager.Instance.GetItemEquipInfo(EnumList.EQUIPWEAPON.Gun_0) == _itemNum){
					return true;
				}
			}
		}
		return false;
	}

	void EquipInit(){
		EquipNum = Manager.Instance.GetItemEquipInfo (SelectChr);
		sc_Up_Dummy.SetPlayerItem(0, EquipNum[0]);
		// The second gun slot is passed to the dummy only when it holds an item.
		if(EquipNum[1] >= 0)
			sc_Up_Dummy.SetPlayerItem(1, EquipNum[1]);
		sc_Up_Dummy.SetPlayerItem(2, EquipNum[2]);
		sc_Up_Dummy.SetPlayerItem(3, EquipNum[3]);
	}

	public int GetEquipItem(EnumList.EQUIPWEAPON _type){
		return EquipNum[(int)_type];
	}
	/// <summary>
	/// Updates the cached slot and saves the whole array as a string for SelectChr.
	/// </summary>
	public void SetEquipItem(EnumList.EQUIPWEAPON _type, int _itemNum){
		EquipNum [(int)_type] = _itemNum;
		FileSaveLoad.Save_EquipInfo(SelectChr, Info.GetArrayToString (EquipNum));
	}

	public void btn_GoMenu(){
		Sound.Instance.Play(Sound.SOUNDMENU.Btn_Samll);
		Manager.Instance.OnTimeScale (1);
		Manager.Instance.btn_GoMenu ();
	}

	void HideUpgreadBarList(){
		for (int i = 0; i < go_UpgreadBarList.Length; i++) {
			go_UpgreadBarList[i].SetActive(false);
		}
	}
	
	void SetUpgreadType(int _n){
		// Negative slot indices are raised to 0.
		if(_n < 0) _n = 0;
		Sound.Instance.Play(Sound.SOUNDMENU.Btn_Samll);
		ShowItmeUpgreadBar(_n, EquipNum[_n]);
		ShowInventory(SelectChr, _n);
		
		sc_Up_Dummy.SetPlayerItem(_n, EquipNum[_n]);
		sc_Up_Dummy.SetType(_n, EquipNum[_n]);
		
		InvenTypeBtnSelectColor (_n);

		HideMoveStar ();
	}
	
	void btn_UpgreadType(GameObject _go){
		_go.SetActive (false);
		_go.SetActive (true);
		// The slot index is read from the text after '@' in the object's name, so a name ending in
		// "@2" selects slot 2. A name without '@' makes the index lookup throw.
		int n = int.Parse (_go.name.Split ('@') [1]);
		SetUpgreadType (n);
	}
	
	public void btn_UpgreadType_Gun0(GameObject _go){
		_go.SetActive (false);
		_go.SetActive (true);
		int n = int.Parse (_go.name.Split ('@') [1]);
		SetUpgreadType (n);
	}
	
	public void btn_UpgreadType_Gun1(GameObject _go){
		_go.SetActive (false);
		_go.SetActive (true);
		int n = int.Parse (_go.name.Split ('@') [1]);
		SetUpgreadType (n);
	}

	public void ShowItmeUpgreadBar(int _invenType, int _itemNum){
		// Both gun slots use bar group 0; every other type uses its own index. All groups are
		// turned off first, and the chosen one is handed to Manager.GameObjectActive with 0.1.
		int selectIndex = (_invenType <= 1) ? 0 : _invenType;
		for (int i = 0; i < go_UpgreadBarList.Length; i++) {
			go_UpgreadBarList[i].SetActive (false);
			if(i == selectIndex){
				Manager.Instance.GameObjectActive(go_UpgreadBarList[i], true, 0.1f);
			}
		}
		
		// The bars receive the item's level from field 0 of its inventory entry, together with
		// their own bar index.
		int lv = Manager.Instance.GetInventory (SelectChr, selectIndex, _itemNum) [0];
		switch (selectIndex) {
		case 0: case 1:
			for(int i=0; i<sc_UpgreadBar_Gun.Length; i++){
				sc_UpgreadBar_Gun[i].Init(SelectChr, selectIndex, _itemNum, lv, i);
			}
			break;
		case 2:
			for(int i=0; i<sc_UpgreadBar_Armor.Length; i++){
				sc_UpgreadBar_Armor[i].Init(SelectChr, selectIndex, _itemNum, lv, i);
			}
			break;
		case 3:
			for(int i=0; i<sc_UpgreadBar_Hammer.Length; i++){
				sc_UpgreadBar_Hammer[i].Init(SelectChr, selectIndex, _itemNum, lv, i);
			}
			break;
		case 4:			
			// The item slot uses a single bar, and the second bar is hidden.
			sc_UpgreadBar_Item[0].Init(SelectChr, selectIndex, _itemNum, lv, 0);
			sc_UpgreadBar_Item[1].gameObject.SetActive(false);
			break;
		}
	}
	
	void ShowInventory(int _chrNum, int _invenType){
		int invenNum = 0;
		invenNum = EquipNum [_invenType];
		
		sc_up_Inventroy.Show (_chrNum, _invenType, invenNum);
		sc_up_Inventroy.gameObject.SetActive (true);
	}
	
	void HideInventory(){
		sc_up_Inventroy.gameObject.SetActive (false);
	}

	public void SetItemUseStar(int _chrNum, int _invenType, int _selectItem){
		sc_up_Inventroy.SetItemUseStar (_chrNum, _invenType, _selectItem);
	}

	public void Star_Update(){
		// Shows available over total with thousands separators. For example, 200 used of 1200
		// shows "1,000 / 1,200", and "(10)" is appended when GetAllStageLv is true.
		UseStar = Manager.Instance.GetUseStarCount_Total (SelectChr);
		TotalStar = Manager.Instance.GetStageStarTotal (SelectChr);
		string starTextSrpit = (TotalStar - UseStar).ToString ("#,##0") + " / " + TotalStar.ToString ("#,##0");
		if(Manager.Instance.GetAllStageLv()) starTextSrpit += "(10)"; //만렙일 경우 표시해줌
		Label_StarCount.text = starTextSrpit;
	}

	public void MoneyCount_Update(){
		Label_MoneyCount.text = Manager.Instance.GetBaseInfo (EnumList.BASEINFOTYPE.Money_0).ToString ("#,##0");
	}

	public int GetAvailableStar(){
		return TotalStar - UseStar;
	}
	/// <summary>
	/// A positive value spends stars, because it raises UseStar. The label is rewritten without
	/// thousands separators.
	/// </summary>
	public void AddAvailableStar(int _addValue){
		UseStar += _addValue;
		Label_StarCount.text = (TotalStar - UseStar) + " / " + TotalStar;
	}

	public void Shake_Star(EnumList.CAMERASHAKE _power){
		sc_ObjectShake.OnCameraShake_UI (_power, true, tm_Star);
	}

	public void Shake_ItemTypeBtn(EnumList.CAMERASHAKE _power, int _itemType){
		sc_ObjectShake.OnCameraShake_UI (_power, true, tm_UpgreadTypeBtnList [_itemType]);
	}

	public void ShowIconDamage(Vector3 _pos, int _n){
		sc_IconList.ShowIconDamage (_pos, _n);
	}

	public void HideMoveStar(){
		for (int i = 0; i < sc_MoveStar.Length; i++) {
			sc_MoveStar[i].gameObject.SetActive(false);
		}
	}
	public void SetMoveStarDeathEvent(Delegate_Void _deathEvent){
		for (int i = 0; i < sc_MoveStar.Length; i++) {
			sc_MoveStar[i].SetMoveStarDeathEvent(_deathEvent);
		}
	}
	/// <summary>
	/// The star sprites form a round-robin pool. With three sprites, MoveStarNum cycles 0, 1, 2, 0.
	/// When _bIn is true, the star flies from the counter to _pos; otherwise it flies from _pos
	/// back to the counter.
	/// </summary>
	public void ShowMoveStar(bool _bIn, Vector3 _pos){
		if(_bIn){
			sc_MoveStar[MoveStarNum].SetMove(0, 2, tm_Star.position, _pos);
		}else{
			sc_MoveStar[MoveStarNum].SetMove(0, 2, _pos, tm_Star.position);
		}
		MoveStarNum ++;
		if(MoveStarNum >= sc_MoveStar.Length) MoveStarNum = 0;
	}
	
	public void btn_StarReset(){
		Sound.Instance.Play(Sound.SOUNDMENU.Btn_Samll);
		// OnStarReset runs when the reset is confirmed, and MoneyCount_Update is passed so the
		// money label can be refreshed.
		sc_up_Reset.Open (this.OnStarReset, MoneyCount_Update);
	}
	void OnStarReset(){
		HideUpgreadBarList ();
		HideInventory ();

		// The cover is shown at once and handed to Manager.GameObjectActive with false and 1.
		go_ScreenHide.SetActive (true);
		Manager.Instance.GameObjectActive (go_ScreenHide, false, 1);

		OnChrPosReset ();
		sc_up_Inventroy.sc_up_ItemLvInfo.Hide ();
		for (int i = 0; i < Info.ChrCount; i++) {
			for (int j = 0; j < Info.InvenTypeCount; j++) {
				// Inventory types 0 and 1 (the two gun lists) share reset state 0, and later types
				// map to one index lower. For example, type 2 checks state 1.
				int n = j-1; if(n < 0) n = 0;
				if(sc_up_Reset.GetInvenBgState(n)){
					for(int k=0; k<Info.GetInvenItemCount(j); k++){
						// For each character and each selected type, fields 2 and 3 of every saved
						// item are set to "0". The inventory is then reloaded from the file so the
						// star and stat labels reflect the reset.
						string[] item = FileSaveLoad.Load_Inventory(i, j, k).Split('/');
						item[2] = "0";
						item[3] = "0";
						FileSaveLoad.Save_Inventory(i, j, k, FileSaveLoad.GetSaveString(item));
					}
				}
			}
		}
		Manager.Instance.Load_Inventory ();
		Star_Update ();
		ui_EquipItemStat_Update ();
	}

	void Tuto_Upgread_Check(){
		for (int i = 0; i < Tuto_Upgread.Length; i++) {
			Tuto_Upgread[i].SetActive(false);
		}

		// All tutorial panels are hidden first, and the first one is shown only if the saved
		// tutorial-finished flag is false.
		if (FileSaveLoad.GetTuto (EnumList.TUTOLIST.Upgread_End) == false) {
			bTuto = true;
			Tuto_Upgread [0].SetActive (true);
		}
	}
	
	/// <summary>
	/// The next tutorial panel is shown and the first gun slot opens, with its bars and inventory,
	/// as the tutorial step expects.
	/// </summary>
	public void Tuto_Upgread_btn0(){
		Tuto_Show (1);
		SetUpgreadType (0);
	}
	public void Tuto_Upgread_GoMap(){
		Tuto_Show (2);
	}
	/// <summary>
	/// Exactly one panel, the one at _n, stays visible; an out-of-range _n hides them all.
	/// </summary>
	void Tuto_Show(int _n){
		for (int i = 0; i < Tuto_Upgread.Length; i++) {
			if(i == _n){
				Tuto_Upgread[i].SetActive(true);
			}else{
				Tuto_Upgread[i].SetActive(false);
			}
		}
	}
}
