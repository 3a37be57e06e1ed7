/*
 * Moves an object in a straight line from start to end after a staggered delay. SetMove enters
 * Ready with a wait of _num × 0.3 s, so index 3 starts after 0.9 s. run_Ready then switches to
 * Play, shows go_Fx and resets scale. run lerps at Speed per second, and once MoveTime reaches 1
 * it hides the effect and the object and calls Event_Death.
 */
using UnityEngine;

public class MoveStar : MonoBehaviour 
{
	private EnumList.EVENTSTATE State;
	private float MoveTime;
	private bool bMove;
	private Vector3 StartPos;
	private Vector3 EndPos;
	private float Speed = 1.5f;
	
	public GameObject go_Fx;
	public Delegate_Void Event_Death;
	private Transform Tm;
	void Awake()
	{
		Tm = transform;
	}
	void Update()
	{
		// Update does nothing until SetMove sets bMove, and again once run clears it.
		if(!bMove)
			return;
		
		switch(State)
		{
		case EnumList.EVENTSTATE.Ready:
			run_Ready();
			break;
		case EnumList.EVENTSTATE.Play:
			run();
			break;
		}
		
	}
	public void SetMoveStarDeathEvent(Delegate_Void _deathEvent)
	{
		Event_Death = _deathEvent;
	}
	private float ReadyTime;
	private float ReadyTimeEnd;
	
	public void SetMove(int _num, float _speed, Vector3 _start, Vector3 _end)
	{
		if(Tm == null)
		{
			Tm = transform;
		}
		State = EnumList.EVENTSTATE.Ready;
		ReadyTime = 0;
		ReadyTimeEnd = _num * 0.3f;
		
		MoveTime = 0;
		StartPos = _start;
		EndPos = _end;
		bMove = true;
		// Placed at the start before enabling, so the first visible frame is already at StartPos.
		Tm.position = StartPos;
		gameObject.SetActive(true);
		go_Fx.SetActive(false);
		
		Speed = _speed;
	}
	
	void ShowFx()
	{
		go_Fx.SetActive(true);
	}
	void run()
	{
		MoveTime += Time.deltaTime * Speed;
		Tm.position = Vector3.Lerp(StartPos,EndPos,MoveTime);
		if(MoveTime >= 1)
		{
			go_Fx.SetActive(false);
			gameObject.SetActive(false);
			// Cleared so a later re-enable without SetMove leaves the object still.
			bMove = false;
			if(Event_Death != null)
			{
				Event_Death();
			}
		}
	}
	
	void run_Ready()
	{
		ReadyTime += Time.deltaTime;
		if(ReadyTime > ReadyTimeEnd) 
		{
			State = EnumList.EVENTSTATE.Play;
			ShowFx();
			Tm.localScale = Vector3.one;
		}
	}
	
}
