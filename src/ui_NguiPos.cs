/*
 * Places this transform at a fixed fraction of the screen through Cam, once in play mode and on
 * every Update in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ui_NguiPos : MonoBehaviour {
    public Camera     Cam;
    public Vector2    Pos;

    float             X;
    float             Y;

    private bool      bInit;

    void Update () {
        // In the editor the flag is cleared every frame, so the position follows changes to Pos or
        // screen size.
        if ( !Application.isPlaying ) bInit = false;

        if ( bInit )  return;
        Pos_Update();
    }

    void Pos_Update () {
        if ( Cam == null ) {
            Debug.LogError(" ui_NguiPos Cam Null");
            return;
        }

        bInit = true;
        // For example, Pos (0.5, 0.5) on a 1920x1080 screen maps screen point (960, 540) to world
        // space.
        X         = Screen.width * Pos.x;
        Y         = Screen.height * Pos.y;

        transform.position     = Cam.ScreenToWorldPoint( new Vector3( X , Y , 0f) );
    }
}
