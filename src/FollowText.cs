/*
 * Places a UI element over a world position or a moving target. TargetPosUpdate picks the world
 * point: a fixed Pos_Target, or the target's position raised by Uiheight. isFollow projects it
 * through the game camera into viewport space and back out through the UI camera. In Target mode,
 * TargetCheck hides this object once the target is gone or inactive; UiPos mode sets the position
 * once.
 */
using UnityEngine;
using EnumList;

public class FollowText : MonoBehaviour 
{
    public bool disableIfInvisible = true;

    public FOLLOWTYPE Type;

    public bool Follow;

    public Camera gameCamera;
    public Camera uiCamera;

    public Transform Tm_Target;
    private GameObject go_Target;
    public Vector3 Pos_Target;

    private Transform Tm;
    private Vector3 TargetPos;
    /// <summary>
    /// World-space height added to the target's y, set by SetTarget.
    /// </summary>
    private float Uiheight;
    private float time_TargetCheck;

	void Awake ()
    {
        Tm = transform;
	}

    public void SetCamera_Init(Camera _gameCamera, Camera _uiCamera)
    {
        gameCamera=_gameCamera; 
        uiCamera = _uiCamera;
    }

    void Start()
    {
        Camera_Init();
        TargetPosUpdate();
        isFollow();
    }

    public void TargetPosUpdate()
    {
        switch (Type)
        {
            case FOLLOWTYPE.Pos:
                TargetPos = Pos_Target;
                break;
            case FOLLOWTYPE.Target:
                // Without a target transform, falls back to the fixed Pos_Target.
                if (Tm_Target == null)
                {
                    TargetPos = Pos_Target;
                }
                else
                {
                    TargetPos = Tm_Target.transform.position;
                    TargetPos.y += Uiheight;
                }
                
                // From now on, Update refreshes the point each frame.
                Follow = true;
                break;
            case FOLLOWTYPE.UiPos:
                break;

        }
    }

    void TargetCheck()
    {
        if (Type == FOLLOWTYPE.Pos)
            return;
            
        time_TargetCheck += Time.deltaTime;

        // Checks the target about ten times a second rather than every frame.
        if(time_TargetCheck > 0.1f)
        {
            time_TargetCheck=0;
            if (Tm_Target == null)
            {
                this.gameObject.SetActive(false);
                return;
            }

            if(!Tm_Target.gameObject.activeSelf)
                this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only records the target; positioning happens when TargetPosUpdate and isFollow next run,
    /// such as from OnEnable.
    /// </summary>
    public void SetTarget(Transform _tm, float _sizeY)
    {
        Type = FOLLOWTYPE.Target;
        Tm_Target = _tm;
        go_Target = _tm.gameObject;
        Uiheight = _sizeY;
    }

    public void SetPos(Vector3 _pos)
    {
        Type = FOLLOWTYPE.Pos;
        Pos_Target = _pos;
        isFollow();
    }
    /// <summary>
    /// Takes a position already in UI space; Update does nothing in this mode.
    /// </summary>
    public void SetPos_Ui(Vector3 _pos)
    {
        Type = FOLLOWTYPE.UiPos;
        Tm.position = _pos;
    }

    void OnEnable()
    {
        TargetPosUpdate();
        isFollow();
    }

	void Update()
    {
        if(Follow)
            TargetPosUpdate();

        switch (Type)
        {
            case FOLLOWTYPE.Pos:
                isFollow();
                break;
            case FOLLOWTYPE.Target:
                isFollow();
                TargetCheck();
                break;
            case FOLLOWTYPE.UiPos:
                break;
        }
    }

    void Camera_Init()
    {
        if (gameCamera == null)
        {
            // Falls back to Manager's camera list: index 0 for the game view, 1 for the UI.
            gameCamera = (gameCamera == null) ? Manager.Instance.go_Camera[0] : gameCamera;
        }
        if (uiCamera == null)
        {
            uiCamera = (uiCamera == null) ? Manager.Instance.go_Camera[1] : uiCamera;
        }
    }

    void isFollow()
    {
        if (Tm == null)
            Tm = transform;

        if (gameCamera == null || uiCamera == null)
        {
            Camera_Init();

            if (gameCamera == null || uiCamera == null)
                return;
        }

        // Viewport coordinates do not depend on the camera, so the point maps from the game camera
        // to the UI camera with the same screen placement.
        Vector3 value = gameCamera.WorldToViewportPoint(TargetPos);
        bool off = true;


        if (off)
        {
            Tm.position = uiCamera.ViewportToWorldPoint(value);
            value = Tm.localPosition;
            // Local x and y are floored to whole units and z is zeroed; e.g. (12.7, -3.2, 5)
            // becomes (12, -4, 0).
            value.x = Mathf.FloorToInt(value.x);
            value.y = Mathf.FloorToInt(value.y);
            value.z = 0f;
            Tm.localPosition = value;
        }
    }

    void SetVisible(bool val)
    {
        for (int i = 0, imax = Tm.childCount; i < imax; ++i)
        {
            NGUITools.SetActive(Tm.GetChild(i).gameObject, val);
        }
    }
}
