using UnityEngine;

// 이벤트가 발동하면 꺼 둔 좀비 포인트를 켜서 좀비를 낸다. 준비가 끝나면 발동까지 HUD 에 카운트 다운 (HUD 의 엔피씨가 말한다).
public class ZS_EventSpawn : ZS_Event
{
	public GameObject[] go_ZombiePointList = new GameObject[0];
	public ui_IngameTimer sc_Timer;

	void Update()
	{
		EnumList.EVENTSTATE prevState = State;
		EnumList.EVENTSTATE state = run_Check();
		if (state == prevState)
			return;

		if (state == EnumList.EVENTSTATE.Play && sc_Timer != null && EventStartTime > 0f)
		{
			sc_Timer.OnStart(EventStartTime);
			Manager.Instance.sc_Ui_InGameInfo.ui_Img_NpcTalk(EnumList.SPEECHBUBBLETYPE.None, EnumList.TALK.None, 0f);
		}
		else if (state == EnumList.EVENTSTATE.Hit)
		{
			for (int i = 0; i < go_ZombiePointList.Length; i++)
				go_ZombiePointList[i].SetActive(true);
			OnEnd();
		}
	}
}
