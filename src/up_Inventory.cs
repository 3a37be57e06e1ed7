/*
 * Drives one inventory row of up to seven item buttons. Show fills the row for a character and
 * tab: it hides slots beyond the tab's item count, gives unowned items the hidden look, and locks
 * a gun that is already equipped in the other gun slot. Click first reports the choice to both
 * callbacks set by Init. It then either shakes the blocking tab for a locked item, or equips the
 * item, refreshes the manager's UI, updates the selection and opens the level info.
 */
using UnityEngine;
using System.Collections.Generic;

public class up_Inventory : MonoBehaviour {
  public List<up_Item> ItemList = new List<up_Item>();
  public up_Manager sc_up_Manager;
  public Transform tm_StartPos;
  public up_ItemLvInfo sc_up_ItemLvInfo;
  private int InvenType;
  
  private Delegate_Void_SetInt2 dg_ClickEvent;
  private Delegate_Void_SetInt2 dg_DummyPlayerActionEvent;

  public void Init( Delegate_Void_SetInt2 _clickEvent, Delegate_Void_SetInt2 _dummyActionEvent ){
    dg_ClickEvent = _clickEvent;
    dg_DummyPlayerActionEvent = _dummyActionEvent;
    sc_up_ItemLvInfo.Hide();
  }
  
  
  public void Click( int _n ) {
    
    // Both callbacks and the sound fire even for a locked item, so the preview updates before the
    // lock check.
    dg_ClickEvent( InvenType, _n );
    dg_DummyPlayerActionEvent( InvenType, _n );
    Sound.Instance.Play( Sound.SOUNDMENU.Btn_Samll );
    
    if( ItemList[ _n ].GetLock() ) {
      sc_up_Manager.Shake_ItemTypeBtn( EnumList.CAMERASHAKE.strong, ItemList[ _n ].GetLockInvenType() );
      return;
    }
    
    sc_up_Manager.SetEquipItem( ( EnumList.EQUIPWEAPON )InvenType, _n );
    sc_up_Manager.InvenTypeBtnActive_Update();
    sc_up_Manager.ItemColor_Update();
    sc_up_Manager.ui_EquipItemStat_Update();
    // Assumes ItemList holds at least seven entries.
    for( int i = 0; i < 7; i++ ) {
      if( i == _n ) {
        ItemList[ i ].Select( i, true );
      }
      else {
        ItemList[ i ].Select( i, false );
      }
    }
    
    int[] info = Manager.Instance.GetInventory( Manager.Instance.GetPlayerNum(), InvenType, _n );
    sc_up_ItemLvInfo.InfoOpen( InvenType, _n, info[ 0 ] );
  }
  
  public void btn_Click ( GameObject _go ) {
    // Toggling the object off and back on reruns its OnDisable and OnEnable handlers.
    _go.SetActive( false );
    _go.SetActive( true );
    // The button index is read after '@' in the object name, so a name such as "Item@3" selects
    // slot 3; a name without '@' throws.
    string[] temp = _go.name.Split( '@' );
    int _type = int.Parse( temp[ 1 ] );
    Click( _type );
  }

  public void Show( int _chrNum, int _invenType, int _selectItem ) {
    // Both gun tabs read inventory data from tab 0, while InvenType keeps the original tab number.
    int _invenTypeNum = _invenType == 1 ? 0 : _invenType;
    int count = Info.GetInvenItemCount( _invenType );
    InvenType = _invenType;
    
    for( int i = 0; i < 7; i++ ) {
      if( i >= count ) {
        ItemList[ i ].gameObject.SetActive( false );
      }
      else {
        ItemList[ i ].gameObject.SetActive( true );
        int[] info = Manager.Instance.GetInventory( _chrNum, _invenTypeNum, i );
        // A negative level marks an item that is not owned.
        if( info[ 0 ] < 0 ) {
          ItemList[ i ].Hide( i );
        }
        else {
          bool lockState = false;
          int invenLockType = _invenType;
          // The lock applies only to guns: an item equipped in the other gun slot can't be picked
          // here, and the lock records which tab holds it.
          if( _invenType == 0 ) {
            if( sc_up_Manager.GetEquipItem( EnumList.EQUIPWEAPON.Gun_1 ) == i ) {
              lockState = true;
              invenLockType = 1;
            }
          }
          else if( _invenType == 1 ) {
            if( sc_up_Manager.GetEquipItem( EnumList.EQUIPWEAPON.Gun_0 ) == i ) {
              lockState = true;
              invenLockType = 0;
            }
          }
          ItemList[ i ].Lock( invenLockType, lockState ); //only gun
          bool select = _selectItem == i ? true : false;
          
          ItemList[ i ].Show( _invenType, info[ 0 ], i );
          ItemList[ i ].Select( i, select );
          
          SetItemUseStar( _chrNum, _invenTypeNum, i );
          
          if( i == _selectItem ) {
            sc_up_ItemLvInfo.InfoOpen( _invenTypeNum, _selectItem, info[ 0 ] );
          }
        }
      }
    }
  }
  
  public void SetItemUseStar( int _chrNum, int _invenType, int _selectItem ) {
    int count = Manager.Instance.GetUseStarCount( _chrNum, _invenType, _selectItem );
    ItemList[ _selectItem ].SetUseStarCount( count );
  }
  
  private Vector3 GetPos( int _n ) {
    Vector3 v3 = Vector3.zero;
    
    return v3;
  }
}
