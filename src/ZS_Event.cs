/*
 * Base component for timed stage events. It turns CollCheckBox into a world-space XY rectangle and
 * advances a Ready, Play, Hit state on each run_Check call. A Start trigger begins timing as soon
 * as the component is enabled. A Speed trigger waits until the player's box overlaps the area, and
 * also until the player is on the same floor when CompareFloor is set. EventDelayTime then moves
 * the state from Ready to Play, and EventStartTime moves it from Play to Hit.
 */
using UnityEngine;

public class ZS_Event : MonoBehaviour
{
    // 이벤트 기본 변수
    public EnumList.EVENTTRIGGER Trigger;
    protected EnumList.EVENTSTATE State;
    public float EventDelayTime;    // 준비 딜레이
    public float EventStartTime;    // 이벤트 시작 딜레이
    public bool CompareFloor;       // 같은 층이 아니면 발동하지 않음
    protected float EventTime;      // 스피드에 대한 이벤트 발생시간
    protected bool bRunTime;        // 시간 체크 진행 활성화

    // 좌표
    protected float MyPosX;     // Object X
    protected float TargetDist; // Target
    protected float FloorNum;   // Floor Num

    // 이벤트 범위박스
    public BoxCollider CollCheckBox;
    Vector2 StartAreaPos;
    Vector2 EndAreaPos;

    protected void OnEnable()
    { 
        // Recomputes the area from the current transform, so an event that was moved while
        // disabled gets a correct box when it is enabled again.
        Area_Update();

        State = EnumList.EVENTSTATE.Ready;
        EventTime = 0;
        FloorNum = Info.GetFloorNum(transform.position.y);
        if (Trigger == EnumList.EVENTTRIGGER.Start)
        {
            bRunTime = true;
        }
        else
        {
            bRunTime = false;
        }
    }

    protected void Area_Update() // 충돌 영역 업데이트
    {
        // Uses only the position, center and size, ignoring rotation and scale. For example,
        // position x 10, center.x 1 and size.x 4 give an X range of 9 to 13.
        float posX = transform.position.x + CollCheckBox.center.x;
        float posY = transform.position.y + CollCheckBox.center.y;
        Vector2 OffsetPos = new Vector2(CollCheckBox.size.x * 0.5f, CollCheckBox.size.y * 0.5f);
        StartAreaPos = new Vector2(posX - OffsetPos.x, posY - OffsetPos.y);
        EndAreaPos = new Vector2(posX + OffsetPos.x, posY + OffsetPos.y);
    }

    bool run_CollCheck() // 로보트 충돌체크
    {
        Vector4 PlayerCollBoxSize = Manager.Instance.GetPlayerCollBoxSize();
        // The player's box arrives packed in a Vector4 as two corners, (x, y) and (z, w), passed
        // in the same order as the start and end of this area.
        if (Info.GetBoxColl(StartAreaPos, EndAreaPos, new Vector2(PlayerCollBoxSize.x, PlayerCollBoxSize.y), new Vector2(PlayerCollBoxSize.z, PlayerCollBoxSize.w)))
        {
            return true;
        }
        return false;
    }

    protected void OnEnd() // 이벤트 종료
    {
        State = EnumList.EVENTSTATE.End;
    }

    protected void SetMyPos(float _posX)
    {
        MyPosX = _posX;
    }

    protected EnumList.EVENTSTATE run_Check() // 이벤트에 따라 플레이어의 위치 등을 판단하여, 최종적으로 실행할지 판단한다.
    {
        // End is terminal. Once OnEnd has run, no timing happens until OnEnable resets the state.
        if (State == EnumList.EVENTSTATE.End)
        {
            return (State);
        }

        if (State == EnumList.EVENTSTATE.Ready)
        {
            // 타겟에 따른 조건문
            if (Trigger == EnumList.EVENTTRIGGER.Speed) // 알아서 체크
            {
                if (!bRunTime) // 활성화 되지 않은 상태이고
                {
                    // 같은층 체크
                    if (CompareFloor)
                    {
                        if (FloorNum != Manager.Instance.GetPlayerFloorNum())
                        {
                            return (State);
                        }
                    }
                    // 범위 체크
                    if (run_CollCheck())
                    {
                        bRunTime = true;
                    }
                }
            }
            if (bRunTime)
            {
                EventTime += Time.deltaTime;
                // The comparison is strictly greater, so even with a delay of 0 the state changes
                // only on a call with positive deltaTime.
                if (EventTime > EventDelayTime)
                {
                    EventTime = 0;
                    State = EnumList.EVENTSTATE.Play;
                }
            }
        }
        else if (State == EnumList.EVENTSTATE.Play)
        {
            EventTime += Time.deltaTime;
            if (EventTime > EventStartTime)
            {
                EventTime = 0;
                State = EnumList.EVENTSTATE.Hit;
            }
        }

        // Hit has no branch of its own, so once reached it is returned unchanged until OnEnd.
        return (State);
    }
}
