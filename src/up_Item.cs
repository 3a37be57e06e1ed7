/*
 * Displays one inventory slot: its icon, level, star count, background colour and control panel.
 * Show and Hide place the slot at 120 units per index and switch its elements between the owned
 * look and the hidden look. Lock must be called before Select, because Select reads the lock flag
 * and tab that Lock stores. A locked slot always gets the lock colour and no control panel. An
 * unlocked, selected slot shows the panel only when its tab holds a qualifying owned item.
 */
using UnityEngine;

public class up_Item : MonoBehaviour {
  public UILabel ItemLv;
  public UILabel ItemStarUseCount;
  public UIButton ItemImgList;
  public GameObject go_img_Hide;
  public UISprite ItemBgList, img_Color;
  public GameObject go_Ctl;
  private bool bLock;
  private int InvenType;
  
  /// <summary>
  /// Background colours for the selected, locked and unselected states.
  /// </summary>
  private Color SelectBg = Info.GetColor( 80, 182, 87 );
  private Color LockSelectBg = Info.GetColor( 133, 94, 174 );
  private Color NoneSelectBg = Info.GetColor( 100, 100, 100 );

  public void Hide( int _num ) {
    Init( _num, false );
  }
  
  public void Show( int _invenType, int _lv, int _num ) {
    ItemImgList.normalSprite = Info.GetItemImgName( ( EnumList.EQUIPWEAPON )_invenType, _num );
    // Levels are stored from zero, so a stored level of 0 shows as "LV 1".
    ItemLv.text = "LV " + ( _lv+1 );
    Init( _num, true );
  }
  
  private void Init( int _num, bool _show ) {
    ItemLv.gameObject.SetActive( _show );
    ItemStarUseCount.gameObject.SetActive( _show );
    ItemImgList.gameObject.SetActive( _show );
    ItemBgList.gameObject.SetActive( _show );
    go_img_Hide.SetActive( !_show );
    go_Ctl.SetActive( _show );
    // The slot index sets the x offset; for example, slot 3 sits at x = 360.
    transform.localPosition = new Vector3( 120*_num, 0, 0 );
    
    if( _show ) {
      img_Color.color = Info.GetItemColor( _num );
    }
    else {
      // Hidden slots use the colour GetItemColor returns for -1.
      img_Color.color = Info.GetItemColor( -1 );
    }
  }
  
  public void Select( int _btnNum, bool _select ) {
    
    if( bLock ) {
      ItemBgList.color = LockSelectBg;
      go_Ctl.SetActive( false );
    }
    else {
      bool haveChild = false;
      switch( InvenType ) {
        case 0:
        case 1:
          // Searches for another owned item in the tab. Gun tabs start at index 2, armor and
          // hammer at index 1, and the item tab scans every index except 1. The first owned item
          // found ends the search.
          for( int i = 2; i < Info.GetInvenItemCount( InvenType ); i++ ) {
            int[] info = Manager.Instance.GetInventory( Manager.Instance.GetPlayerNum(), InvenType, i );
            if( info[ 0 ] >= 0 ) {
              haveChild = true;
              break;
            }
          }
          break;
        case 2:
          for( int i = 1; i < Info.GetInvenItemCount( InvenType ); i++ ) {
            int[] info = Manager.Instance.GetInventory( Manager.Instance.GetPlayerNum(), InvenType, i );
            if( info[ 0 ] >= 0 ) {
              haveChild = true;
              break;
            }
          }
          break;
        case 3:
          for( int i = 1; i < Info.GetInvenItemCount( InvenType ); i++ ) {
            int[] info = Manager.Instance.GetInventory( Manager.Instance.GetPlayerNum(), InvenType, i );
            if( info[ 0 ] >= 0 ) {
              haveChild = true;
              break;
            }
          }
          break;
        case 4:
          for( int i = 0; i < Info.GetInvenItemCount( InvenType ); i++ ) {
            if( i == 1 ) continue;
            int[] info = Manager.Instance.GetInventory( Manager.Instance.GetPlayerNum(), InvenType, i );
            if( info[ 0 ] >= 0 ) {
              haveChild = true;
              break;
            }
          }
          break;
      }
    
      if( _select ) {
        go_Ctl.SetActive( haveChild );
        ItemBgList.color = Info.GetItemColor( _btnNum );
      }
      else {
        ItemBgList.color = NoneSelectBg;
        go_Ctl.SetActive( false );
      }
    }
  }
  
  public void Lock( int _invenType, bool _select ) {
    bLock = _select;
    InvenType = _invenType;
    // The control panel is closed on every lock update, and Select reopens it when a selected,
    // unlocked slot qualifies.
    go_Ctl.SetActive( false );
  }
  
  public bool GetLock() {
    return bLock;
  }
  
  public int GetLockInvenType() {
    return InvenType;
  }
  
  public void SetUseStarCount( int _n ) {
    ItemStarUseCount.text = _n.ToString();
  }
}
