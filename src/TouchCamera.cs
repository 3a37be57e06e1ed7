/*
 * Pans a map camera when the user drags on objects tagged MENU_MAP, lets it coast after release,
 * and can ease it to a requested point. Each frame, Update runs drag input, then the requested
 * move, then the coast. A requested move cancels the coast and blocks dragging, while the lock
 * only blocks dragging. Dragging tweens every listed menu panel to its end state, and release
 * tweens them back.
 */
using UnityEngine;

public class TouchCamera : MonoBehaviour {

	public float Speed = 2;

	Vector2 oldTouchVector;
	Vector2?[] oldTouchPositions = new Vector2?[2];
	float oldTouchDistance;


	bool bCameraMove = false;
	Vector3 CameraMovePos;
	float CameraMove_Time = 0;

	public Camera sc_Camera;
	public Menu_TweenPos[] sc_Menu_TweenPos;

	Transform Tm;

	bool bMoveSpring = false;
	float MoveSpringTime;

	Vector3 SpringStartValue;

	bool bMoveLock = false;

	public void SetMoveLock(bool _state){
		bMoveLock = _state;
	}

	void Awake()
	{
		Tm = transform;
	}

	void Update () {
		CameraMove ();
		run_OnCameraMove ();
		run_MoveSpring ();
	}

	void StopMoveSpring(){
		bMoveSpring = false;
		MoveSpringTime = 0.0f;
	}
	void SetMoveSpringStartValue(Vector3 _pos){
		SpringStartValue = _pos;
	}

	void OnMoveSpring(){
		if (bCameraMove == true)
			return;

		bMoveSpring = true;
		MoveSpringTime = 0.0f;
	}
	void run_MoveSpring(){
		if (bMoveSpring == false)
			return;

		MoveSpringTime += Time.deltaTime;
		// Adds a shrinking step each frame, falling linearly from the last drag offset at time 0
		// to zero at 1, so the camera coasts for about a second. At t = 0.5, half the last offset
		// is added.
		Tm.position += Vector3.Lerp (SpringStartValue, Vector3.zero, MoveSpringTime);

		SetPos (Tm.position);

		if (MoveSpringTime > 1.0f)
			StopMoveSpring ();
	}

	public void OnCameraMove(Vector3 _pos){
		StopMoveSpring ();
		CameraMove_Time = 0.0f;
		CameraMovePos = new Vector3 (_pos.x, 0.0f, _pos.z);
		bCameraMove = true;
	}
	void run_OnCameraMove(){
		if (bCameraMove == false)
			return;

		// Time runs at twice real time, so a requested move ends after about half a second.
		CameraMove_Time += Time.deltaTime*2.0f;
		// This lerps from the current position, not the start point, so each frame covers part of
		// the remaining distance and the motion eases in.
		Vector3 _pos = Vector3.Lerp (Tm.position, CameraMovePos, CameraMove_Time);
		SetPos (_pos);
		if (CameraMove_Time > 1.0f) {
			// Clearing the anchors makes the next drag start fresh instead of jumping from a stale
			// press point.
			oldTouchPositions [0] = null;
			oldTouchPositions [1] = null;
			transform.position = _pos;
			bCameraMove = false;
		}
	}

	public void StopCameraMove(){
		if (bCameraMove == false)
			return;

		transform.position = transform.position;
		bCameraMove = false;
	}

	void CameraMove()
	{
		if (bMoveLock == true)
			return;

		//MouseButton(TouchButton)가 눌러지지 않았을때 TouchPositions에 있는 기존의 저장된위치를 null로 바꿔준다.
		if (Input.touchCount == 0 && !Input.GetMouseButton (0))
		{
			oldTouchPositions [0] = null;
			oldTouchPositions [1] = null;
		}

		if (Input.GetMouseButton(0))
		{
			if (bCameraMove == true)
				return;

			Ray _ray;
			RaycastHit hit;
			_ray = sc_Camera.ScreenPointToRay(Input.mousePosition);

			if(Physics.Raycast(_ray, out hit, Mathf.Infinity))
			{
				if(hit.transform.CompareTag("MENU_MAP"))//오브젝트(지형)째로 드레그로 스크롤
				{
					
					//카메라 움직임 코드는 여기서

					StopMoveSpring();

					ui_TweenOn();

					// The first frame of a press only records the anchor point.
					if (oldTouchPositions [0] == null || oldTouchPositions [1] != null) {

						oldTouchPositions [0] = Input.mousePosition;
						oldTouchPositions [1] = null;
					} else {

						Vector2 newTouchPosition = Input.mousePosition;
						Vector3 _pos = Tm.position;



						// The screen pixel delta times orthographicSize/pixelHeight gives world
						// units. With size 5, height 1000 and Speed 2, a 100 px drag moves 1 unit.
						// Old minus new moves the camera against the drag, so the map follows the
						// pointer.
						Vector3 _curPos = Tm.TransformDirection((oldTouchPositions[0].Value-newTouchPosition)*sc_Camera.orthographicSize/sc_Camera.pixelHeight) * Speed;
						// Screen vertical becomes world z, so the camera slides over the ground
						// plane.
						_curPos.z = _curPos.y;
						_curPos.y = 0.0f;

						SetMoveSpringStartValue(_curPos);

						_pos.x += _curPos.x;
						_pos.z += _curPos.z;
						_pos.y = 0.0f;

						SetPos(_pos);

						oldTouchPositions [0] = newTouchPosition;
					}
				}
			}
		}

		if (Input.GetMouseButtonUp(0))
		{
			OnMoveSpring();
			ui_TweenOff();
		}
	}

	void SetPos(Vector3 _pos){
		Tm.position = _pos;
		_pos = Tm.localPosition;
		Tm.localPosition = _pos;
	}

	void ui_TweenOn(){
		for (int i = 0; i < sc_Menu_TweenPos.Length; i++) {
			sc_Menu_TweenPos [i].OnTween (Menu_TweenPos.TWEENDIR.End);
		}
	}
	void ui_TweenOff(){
		for (int i = 0; i < sc_Menu_TweenPos.Length; i++) {
			sc_Menu_TweenPos [i].OnTween (Menu_TweenPos.TWEENDIR.Start);
		}
	}
}
