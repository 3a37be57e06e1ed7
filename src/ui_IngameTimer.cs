/*
 * Counts down whole seconds on a label, plays a tick sound each time the countdown crosses an
 * integer, and hides itself at zero.
 */
using UnityEngine;

public class ui_IngameTimer : MonoBehaviour {
    public UILabel    Label_Time;

    private float     Timer;
    private float     Cut;
    private bool      bStart;

    private void Update () {
        if ( !bStart ) return;

        Timer            -= Time.deltaTime;

        // A tick happens when the ceiling drops below the last shown second. With Cut 5 it fires
        // once Timer reaches 4, and the label then shows "4".
        if ( Cut > Mathf.Ceil( Timer)) {
            Sound.Instance.Play( Sound.SOUNDMENU.ui_Count);         // 시간초 사운드.
            Cut           = Mathf.Ceil( Timer);
            Label_Time.text  = Timer.ToString("F0");
        }

        if ( Timer <= 0f ) {
            gameObject.SetActive(false);
        }
    }

    public void OnStart ( float _time ) {
        bStart            = true;
        // The +0.9 pads the start: _time 5 gives Timer 5.9, Cut 5 and label "5", so the first tick
        // comes after about 1.9 s.
        Timer             = _time + 0.9f;
        Cut               = _time;
        Label_Time.text   = ( (int)Timer ).ToString();
        gameObject.SetActive(true);
        Sound.Instance.Play( Sound.SOUNDMENU.ui_Count);
    }
}
