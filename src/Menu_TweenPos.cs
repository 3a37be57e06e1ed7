/*
 * Slides this transform between StartPos and EndPos, using TweenTime as the lerp factor. OnEnable
 * snaps it to StartPos. OnTween(End) runs TweenTime up toward 1 and OnTween(Start) runs it down
 * toward 0, at Speed per second. run_End calls OnTween(Start) after 3 s with no other OnTween
 * call.
 */
using UnityEngine;

public class Menu_TweenPos : MonoBehaviour 
{
	public enum TWEENDIR
	{
		Start = 0,
		End
	}
	private TWEENDIR Dir = TWEENDIR.End;
	public Vector3 StartPos;
	public Vector3 EndPos;
	private Transform Tm;
	public float TweenTime;
	public float Speed = 1f;
	private bool bTween;
	private float EndTime;
	void OnEnable()
	{
		if(Tm == null)
		{
			Tm = transform;
		}
		Tm.localPosition = StartPos;
	}
	void Update()
	{
		run_End();
		run_Tween();
	}
	void run_End()
	{
		EndTime += Time.deltaTime;

		// OnTween zeroes EndTime, so this counts from the last tween request of either direction.
		if(EndTime > 3)
		{
			OnTween(Menu_TweenPos.TWEENDIR.Start);
			EndTime = 0;
		}
	}
	public void OnTween(Menu_TweenPos.TWEENDIR _dir)
	{
		EndTime = 0;
		Dir = _dir;
		bTween = true;
	}
	public void run_Tween()
	{
		if(!bTween)
			return;
		if(Tm == null)
		{
			Tm = transform;
		}
		if(Dir == TWEENDIR.End)
		{
			TweenTime += Time.deltaTime * Speed;
		}
		else
		{
			TweenTime -= Time.deltaTime * Speed;
		}
		// Vector3.Lerp clamps its factor, so the position stops at the end points even when
		// TweenTime steps past 0 or 1.
		Tm.localPosition = Vector3.Lerp(StartPos,EndPos,TweenTime);

		if(Dir == TWEENDIR.End)
		{
			if(TweenTime >= 1f)
			{
				bTween = false;
			}
		}
		else
		{
			if(TweenTime <= 0f)
			{
				bTween = false;
			}
		}
	}

}
