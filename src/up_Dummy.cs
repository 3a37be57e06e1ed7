/*
 * Sets up and controls the equipment preview scene. It spawns the dummy player and five dummy
 * zombies from the pool, registers the zombies in Manager.Instance.ZombieList, applies stats for
 * the item being previewed, and moves both sides to the layout for the selected pose. SetType(int,
 * int) maps an inventory tab index to a pose and weapon model, while SetType(POSELIST) repositions
 * the player and zombies and refreshes the player's view of zombie positions. Update plays a
 * repeating effect for previewed items that have one.
 */
using UnityEngine;

public class up_Dummy : MonoBehaviour {
  public DummyPlayer sc_DummyPlayer;
  public GameObject[] go_DummyZombie;
  public DummyZombie[] sc_DummyZombie;
  public Transform[] tm_PosList, tm_ZombiePosList;
  public ItemAttach sc_ItemAttach;
  public up_Manager sc_Up_Manager;
  
  /// <summary>
  /// Set by SetDummyEffect; while true, run_DummyEffect spawns DummyEffectName every 1.5 s.
  /// </summary>
  private bool bDummyEffect;
  private float DummyEffectShowTime;
  private string DummyEffectName = string.Empty;
  
  ///01234_gun0,1 2_Armor 3_Hammer 4_Item 
  
  private void Start() {
    
  }
  
  public void Init() {
    SetPlayer();
    SetZombie();
    
    int gun0_itemNum = Manager.Instance.sc_InGameInfo.GetItemEquipInfo( 0, EnumList.EQUIPWEAPON.Gun_0 );
    int gun1_itemNum = Manager.Instance.sc_InGameInfo.GetItemEquipInfo( 0, EnumList.EQUIPWEAPON.Gun_1 );
    int hammer_itemNum = Manager.Instance.sc_InGameInfo.GetItemEquipInfo( 0, EnumList.EQUIPWEAPON.Hammer );
    int item_itemNum = Manager.Instance.sc_InGameInfo.GetItemEquipInfo( 0, EnumList.EQUIPWEAPON.Item );
    
    // The attachment starts from the currently equipped guns and hammer and then shows Gun_1.
    sc_ItemAttach.Init( 0, gun0_itemNum, gun1_itemNum, hammer_itemNum );
    sc_ItemAttach.SetWeaponEquip( EnumList.EQUIPWEAPON.Gun_1 );
  }
  
  void Update() {
    run_DummyEffect();
  }
  
  private void SetPlayer() {
    // The player is spawned only once; later calls reuse it. The initial Idle pose places it and
    // sets its mode to None.
    if( sc_DummyPlayer == null ) {
      GameObject temp = PoolManager.Instance.Show_ObjectPool_Go( "Dummy_Chr01", Vector3.zero );
      sc_DummyPlayer = temp.GetComponent<DummyPlayer>();
      sc_ItemAttach = sc_DummyPlayer.GetComponent<ItemAttach>();
      
      PlayerPos_Update( POSELIST.Idle );
    }
  }

  private void SetZombie() {
    // Fills the first five slots only where they are empty, so repeated calls don't spawn
    // duplicates; both arrays need at least five entries.
    for( int i = 0; i < 5; i++ ) {
      if( go_DummyZombie[ i ] != null ) continue;
      
      go_DummyZombie[ i ] = PoolManager.Instance.Show_ObjectPool_Go( "Dummy_Zombie", Vector3.zero );
      sc_DummyZombie[ i ] = go_DummyZombie[ i ].GetComponent<DummyZombie>();
      sc_DummyZombie[ i ].sc_up_Manager = sc_Up_Manager;
    }
    
    // The global zombie list is replaced with the dummies, hidden ones included, up to
    // go_DummyZombie.Length.
    Manager.Instance.ZombieList.Clear();
    for( int i = 0; i < go_DummyZombie.Length; i++ ) {
      Manager.Instance.ZombieList.Add( sc_DummyZombie[ i ] );
    }
  }
  
  public void SetPlayerItem( int _invenType, int _itemNum ) {
    SetPlayer();
    
    // Tab indices: 0 and 1 are guns, 2 is armor, 3 is hammer and 4 is items. Both gun tabs write
    // their stats into gun slot 0 of the dummy.
    switch( _invenType ) {
      case 0:
        float[] gun0_stat = InGameInfo.GetChr0_GunStat( EnumList.EQUIPWEAPON.Gun_0, _itemNum );
        sc_DummyPlayer.SetGunStat( 0, _itemNum, gun0_stat );
        break;
      case 1:
        float[] gun1_stat = InGameInfo.GetChr0_GunStat( EnumList.EQUIPWEAPON.Gun_1, _itemNum );
        sc_DummyPlayer.SetGunStat( 0, _itemNum, gun1_stat );
        break;
      case 2:
        float[] armor_stat = InGameInfo.GetChr0_ArmorStat( _itemNum );
        sc_DummyPlayer.SetArmorStat( _itemNum, armor_stat );
        break;
      case 3:
        float[] hammer_stat = InGameInfo.GetChr0_HammerStat( _itemNum );
        sc_DummyPlayer.SetHammerStat( _itemNum, hammer_stat );
        break;
      case 4:
        break;
    }
    
    // The effect state is reset on every call, so switching away from an item that has an effect
    // stops it.
    SetDummyEffect( _invenType, _itemNum );
  }
  
  public void SetType( int _typeNum, int _itemNum ) {
    switch( _typeNum ) {
      case 0:
      case 1:
        SetType( POSELIST.Gun );
        // Both gun tabs show the picked item in the Gun_0 attachment; the armor and item tabs pass
        // -1 as the gun item.
        sc_ItemAttach.SetDummyGunEquip( EnumList.EQUIPWEAPON.Gun_0, _itemNum );
        break;
      case 2:
        SetType( POSELIST.Armor );
        sc_ItemAttach.SetDummyGunEquip( EnumList.EQUIPWEAPON.Gun_0, -1 );
        break;
      case 3:
        SetType( POSELIST.Hammer );
        sc_ItemAttach.SetDummyGunEquip( EnumList.EQUIPWEAPON.Hammer, 0 );
        break;
      case 4:
        SetType( POSELIST.Idle );
        sc_ItemAttach.SetDummyGunEquip( EnumList.EQUIPWEAPON.Gun_0, -1 );
        break;
    }
  }
  
  public enum POSELIST {
    Idle, Gun, Armor, Hammer, Item
  }
  
  public void SetType( POSELIST _type ) {
    PlayerPos_Update( _type );
    ZombiePos_Update( _type );
  }
  
  private void PlayerPos_Update( POSELIST _type ) {
    switch( _type ) {
      case POSELIST.Idle: sc_DummyPlayer.ActionType( EnumList.EQUIPWEAPON.None ); break;
      case POSELIST.Item: sc_DummyPlayer.ActionType( EnumList.EQUIPWEAPON.Item ); break;
      case POSELIST.Armor: sc_DummyPlayer.ActionType( EnumList.EQUIPWEAPON.Armor ); break;
      case POSELIST.Gun: sc_DummyPlayer.ActionType( EnumList.EQUIPWEAPON.Gun_0 ); break;
      case POSELIST.Hammer: sc_DummyPlayer.ActionType( EnumList.EQUIPWEAPON.Hammer ); break;
    }
    // tm_PosList is indexed by the pose's enum value, so its order must follow POSELIST: Idle,
    // Gun, Armor, Hammer, Item.
    sc_DummyPlayer.transform.position = tm_PosList[ ( int )_type ].position;
    PlayerZombie_Check();
  }
  
  private void PlayerZombie_Check() {
    // SetZombie runs again so the global zombie list is rebuilt before the player rechecks
    // positions.
    SetZombie();
    sc_DummyPlayer.SetUnitPos( sc_DummyPlayer.Tm.position );
    sc_DummyPlayer.run_Zombie_PlayerPosCheck();
  }
  
  private void ZombiePos_Update( POSELIST _type ) {
    ZombieHide();
    switch( _type ) {
      case POSELIST.Idle:
      case POSELIST.Armor:
      case POSELIST.Item:
        break;
      case POSELIST.Gun:
        // Each child of the layout transform places one zombie, so the layout must have no more
        // children than there are dummy zombies.
        int count = tm_ZombiePosList[ 0 ].childCount;
        for( int i = 0; i < count; i++ ) {
          go_DummyZombie[ i ].SetActive( true );
          go_DummyZombie[ i ].transform.position = tm_ZombiePosList[ 0 ].GetChild( i ).position;
          sc_DummyZombie[ i ].SetUnitPos( tm_ZombiePosList[ 0 ].GetChild( i ).position );
        }
        break;
      case POSELIST.Hammer:
        count = tm_ZombiePosList[ 1 ].childCount;
        for( int i = 0; i < count; i++ ) {
          go_DummyZombie[ i ].SetActive( true );
          go_DummyZombie[ i ].transform.position = tm_ZombiePosList[ 1 ].GetChild( i ).position;
          sc_DummyZombie[ i ].SetUnitPos( tm_ZombiePosList[ 1 ].GetChild( i ).position );
        }
        break;
    }
    
    // The check runs again after the zombies move, because the check in PlayerPos_Update saw the
    // old layout.
    PlayerZombie_Check();
  }
  
  private void ZombieHide() {
    for( int i = 0; i < go_DummyZombie.Length; i++ ) {
      go_DummyZombie[ i ].SetActive( false );
    }
  }
  
  private void SetDummyEffect( int _invenType, int _itemNum ) {
    bDummyEffect = false;
    switch( _invenType ) {
      case 0:
        break;
      case 1:
        break;
      case 2:
        break;
      case 3:
        break;
      case 4:
        // Only item 0 of the item tab has a preview effect.
        if( _itemNum == 0 ) {
          bDummyEffect = true;
          DummyEffectName = "fx_Heal01";
        }
        break;
    }
  }
  
  private void run_DummyEffect() {
    if( bDummyEffect == false ) return;
    DummyEffectShowTime += Time.deltaTime;
    // At 60 fps, the 1.5 s interval spawns the effect about every 90 frames.
    if( DummyEffectShowTime > 1.5f ) {
      DummyEffectShowTime = 0;
      PoolManager.Instance.Show_Object( DummyEffectName, sc_DummyPlayer.Tm.position );
    }
  }
}
