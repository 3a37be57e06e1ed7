/*
 * Sets this transform's Y scale from the screen's aspect ratio, once in play mode and every frame
 * in the editor, leaving X at 1.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ui_NguiScreenScale : MonoBehaviour {
    public Camera     Cam;
    public Vector2    Scale;

    float             X;
    float             Y;

    private bool      bInit;
	
	void Update () {
        if ( !Application.isPlaying ) bInit = false;
        if ( bInit )  return;
        Pos_Update();
	}

    void Pos_Update () {
        if ( Cam == null ) {
            Debug.LogError(" ui_NguiPos Cam Null");
            return;
        }

        bInit     = true;

        X         = 1f;
        float _y  = Screen.height;
        // For example, 1080 / 1920 * Scale.y 1 gives 0.5625.
        Y         = _y / Screen.width * Scale.y;

        transform.localScale     = new Vector3( X , Y , 1f);
    }
}
