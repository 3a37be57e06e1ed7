using UnityEngine;

// 스테이지의 끝 : 플레이어가 영역에 들어오면 스테이지 클리어.
public class ZS_EventEnd : ZS_Event
{
	void Update()
	{
		if (run_Check() == EnumList.EVENTSTATE.Hit)
		{
			Manager.Instance.StageComplete();
			OnEnd();
		}
	}
}
