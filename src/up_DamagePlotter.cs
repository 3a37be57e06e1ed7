/*
 * Shows floating info badges and a single countdown label at a given position, drawing from a
 * fixed pool of FollowText objects. Badge slots are matched by index across sc_followText_Info,
 * Label_InfoList and Img_InfoList, so the three arrays must line up. HidePlotter deactivates every
 * slot and the timer.
 */
using UnityEngine;

public class up_DamagePlotter : MonoBehaviour {
  public FollowText[] sc_followText_Info;
  public UILabel[] Label_InfoList;
  public UISprite[] Img_InfoList;
  
  public FollowText sc_followText_Time;
  public UILabel Label_Time;
  
  
  public enum IMGTYPE {
    Bullet, Heal
  }
  
  public void ShowInfo( IMGTYPE _imgType, string _text, Transform _tm, float _offsetPosY ) {
    // Takes the first inactive slot; when all slots are active, the call is silently dropped.
    for( int i = 0; i < sc_followText_Info.Length; i++ ) {
      if( sc_followText_Info[ i ].gameObject.activeSelf == false ) {
        sc_followText_Info[ i ].gameObject.SetActive( true );
        sc_followText_Info[ i ].SetPos( _tm.position );
        Label_InfoList[ i ].text = _text;
        Img_InfoList[ i ].spriteName = GetImgString( _imgType );
        return;
      }
    }
  }
  
  public void HidePlotter() {
    for( int i = 0; i < sc_followText_Info.Length; i++ ) {
      sc_followText_Info[ i ].gameObject.SetActive( false );
    }
    sc_followText_Time.gameObject.SetActive( false );
  }
  
  /// <summary>
  /// There is only one timer label, so each call moves it and overwrites its text.
  /// </summary>
  public void ShowTime( string _text, Transform _tm, float _offsetPosY ) {
    sc_followText_Time.gameObject.SetActive( true );
    sc_followText_Time.SetPos( _tm.position );
    Label_Time.text = _text;
  }
  
  private string GetImgString( IMGTYPE _imgType ) {
    switch( _imgType ) {
      case IMGTYPE.Bullet: return "img_up_bullet";
      case IMGTYPE.Heal: return "79";
    }
    // An unrecognised type yields an empty sprite name.
    return string.Empty;
  }
}
