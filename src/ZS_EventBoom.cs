/*
 * Runs a one-shot trap. While the state is Ready, each FixedUpdate checks whether the player's
 * collision box overlaps the area; on overlap the state becomes Play and the camera shakes and
 * delayed sound are armed. After CT_CollderHideTime.TimeList[0] seconds it plays "boom", spawns
 * the hit FX, starts a timed chain that hides the listed colliders one by one, arms the death
 * boxes after a delay, and raises Info_EventList through Manager. OnEnable restores the colliders,
 * disables the death boxes and returns to Ready. When Replay is false, that reset happens only
 * until the event has fired once.
 */
using UnityEngine;
using System.Collections;

public class ZS_EventBoom : MonoBehaviour
{
    public bool Replay = true;
    bool ReplayState = true;

    // 애니메이션
    public bool AnimationPlay;
    public Animation sc_Ani;
    bool bAniAction;

    // FX
    public bool ShowReadyFx;
    public Transform tm_FxPos;
    public float ReadyFxSpawnDelay; // FX 생성 시간
    protected float ReadFxSpawnTime;
    // Ready FX
    public GameObject go_ReadFx; // 준비 FX
    // Hit FX
    public GameObject go_HitFx; // 발동 FX
    public bool ShowHitFx;

    private EnumList.EVENTSTATE State;
    public float ReadTime = 0.1f;

    // 스타 출현
    bool bShowStar;        // 스타 출현 여부
    int StarNum = 0;

    // 충돌 박스
    public BoxCollider CollCheckBox;
    Vector2 StartAreaPos;
    Vector2 EndAreaPos;

    // Collder 숨김 체크
    public GameObject[] go_BoxCollderList;

    // 카메라 흔들기
    bool bCameraShake;
    public CheckTimer CT_CollderHideTime;
    int CameraShakeNum;
    float CameraShakeTime;

    public IngameEventList Info_EventList;

    // Sound
    public Sound.SOUNDMENU PlaySound = Sound.SOUNDMENU.None;
    bool bSound;
    public float PlaySoundTime;
    float StartSoundTime;

    // DeathCollBox
    public DeathCollBox[] sc_DeathCollBox;

    IEnumerator co_DeathCollBox;
    IEnumerator co_Collder_Hide;

    void OnEnable()
    {
        // The ready clip plays on every enable while AnimationPlay is set, even when the reset
        // below is skipped.
        if (AnimationPlay)
        {
            if (sc_Ani.GetClip("ready") != null)
            {
                sc_Ani.Play("ready");
            }
            bAniAction = false;
        }

        // After a non-replay event has fired, ReplayState is false and State stays Hit, so nothing
        // re-arms.
        if (!ReplayState)
        {
            return;
        }
        State = EnumList.EVENTSTATE.Ready;
        ReadFxSpawnTime = 0;
        Star_Check();
        Collder_Init();
        DeathCollBox_Init();
        Area_Update();
        bSound = false;
    }

    void OnSoundPlayTime()
    {
        StartSoundTime = PlaySoundTime;
        if (PlaySound != Sound.SOUNDMENU.None)
        {
            bSound = true;
        }
        else
        {
            bSound = false;
        }
    }

    void run_SoundPlay()
    {
        if (!bSound)
        {
            return;
        }
        if (PlaySound == Sound.SOUNDMENU.None)
        {
            return;
        }
        // Counts down from PlaySoundTime and plays the sound once at or below zero. bSound is then
        // cleared so it does not repeat.
        StartSoundTime -= Time.deltaTime;
        if (StartSoundTime <= 0)
        {
            Sound.Instance.Play(PlaySound);
            bSound = false;
        }
    }

    void run_CameraShake()
    {
        if (!bCameraShake)
        {
            return;
        }
        CameraShakeTime += Time.deltaTime;
        // Each entry is a wait measured from the previous shake. For example, with
        // CameraShakeTimeList {0.1, 0.3}, the first shake comes just after 0.1 s and the second
        // 0.3 s later, and then shaking ends.
        if (CameraShakeTime > CT_CollderHideTime.CameraShakeTimeList[CameraShakeNum])
        {
            Manager.Instance.OnCameraShake(CT_CollderHideTime.CameraShakePower[CameraShakeNum], true);
            CameraShakeNum++;
            CameraShakeTime = 0;
        }
        // This is checked after the increment, so the next tick never indexes past the list.
        // CameraShakePower needs at least as many entries as CameraShakeTimeList.
        if (CameraShakeNum >= CT_CollderHideTime.CameraShakeTimeList.Length)
        {
            bCameraShake = false;
        }
    }

    void OnCameraShake_Init()
    { 
        if (CT_CollderHideTime.CameraShakeTimeList == null)
        {
            bCameraShake = false;
        }
        // 전부 0일 때는 실행하지 않는다
        else if (CT_CollderHideTime.CameraShakeTimeList.Length > 0)
        {
            bCameraShake = true;
        }
        else
        {
            bCameraShake = false;
        }
        CameraShakeNum = 0;
        CameraShakeTime = 0;
    }

    void Area_Update() // 충돌 영역 업데이트
    {
        float posX = transform.position.x + CollCheckBox.center.x;
        float posY = transform.position.y + CollCheckBox.center.y;
        Vector2 OffsetPos = new Vector2(CollCheckBox.size.x * 0.5f, CollCheckBox.size.y * 0.5f);
        StartAreaPos = new Vector2(posX - OffsetPos.x, posY - OffsetPos.y);
        EndAreaPos = new Vector2(posX + OffsetPos.x, posY + OffsetPos.y);
    }

    void OnDisable()
    {
        Manager.Instance.OnStopCoroutine(co_Collder_Hide);
        Manager.Instance.OnStopCoroutine(co_DeathCollBox);
    }

    void DeathCollBox_Init()
    {
        // The death boxes start inactive on each reset and are only armed after the boom.
        for( int i = 0; i < sc_DeathCollBox.Length; i++ ) // 경험상 같이 쓰이는 이벤트쪽이 더 많았음
        {
            sc_DeathCollBox[i].Active(false); // 데스 박스 비활성
        }
    }

    void Collder_Init()
    {
        // 콜라이더 복귀
        for (int i = 0; i < go_BoxCollderList.Length; i++)
        {
            go_BoxCollderList[i].SetActive(true);
        }
    }

    void Star_Check()
    {
        Star sc_Star = this.GetComponent<Star>();
        if (sc_Star != null)
        {
            bShowStar = true;
            StarNum = sc_Star.StarNum;
        }
        else
        {
            bShowStar = false;
        }
    }

    void OnShowReadyFx()
    {
        if(!ShowReadyFx)
        {
            return;
        }
        ReadFxSpawnTime += Time.deltaTime;
        if (ReadFxSpawnTime > ReadyFxSpawnDelay)
        {
            ReadFxSpawnTime = 0;
            GameObject go = (GameObject)Instantiate(go_ReadFx, tm_FxPos.position, Quaternion.identity);
            go.SetActive(true);
        }
    }

    void OnShowHitFx()
    {
        if (!ShowHitFx)
        {
            return;
        }
        GameObject go = (GameObject)Instantiate(go_HitFx, tm_FxPos.position, Quaternion.identity);
        go.SetActive(true);
    }

    bool run_CollCheck() // 로보트 충돌체크
    {
        Vector4 PlayerCollBoxSize = Manager.Instance.GetPlayerCollBoxSize();
        if (Info.GetBoxColl(StartAreaPos, EndAreaPos, new Vector2(PlayerCollBoxSize.x, PlayerCollBoxSize.y), new Vector2(PlayerCollBoxSize.z, PlayerCollBoxSize.w)))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime returns the fixed step, so every timer here advances once
    /// per physics tick.
    /// </summary>
    void FixedUpdate()
    {
        run_CameraShake();
        run_SoundPlay();

        if (State == EnumList.EVENTSTATE.Ready)
        {
            if (run_CollCheck())
            {
                // ReadTime is restarted when the trigger fires, so its inspector default has no
                // effect on the countdown.
                ReadTime = 0;
                State = EnumList.EVENTSTATE.Play;
                OnCameraShake_Init();
                OnSoundPlayTime();
            }
        }
        else if (State == EnumList.EVENTSTATE.Play)
        {
            ReadTime += Time.deltaTime;
            // TimeList[0] is used both as this trigger delay and as the wait before the first
            // collider hides. TimeList needs an entry for every collider index the chain reaches.
            if (ReadTime >= CT_CollderHideTime.TimeList[0])
            {
                // A non-replay event stops its ready animation and its reset on later enables.
                if (!Replay)
                {
                    AnimationPlay = false;
                    ReplayState = false;
                }
                if (sc_Ani != null)
                    sc_Ani.Play("boom");
                OnShowHitFx();
                bAniAction = true;
                OnCollder_Hide(0);
                OnDeathCollBox();
                OnEvent();
                State = EnumList.EVENTSTATE.Hit;
            }
        }
    }

    void OnEvent()
    {
        if (Info_EventList == null)
        {
            return;
        }
        Manager.Instance.OnIngameEvent(this.gameObject, Info_EventList, 0);
    }

    void OnCollder_Hide(int _hideNum)
    {
        // Hides are chained rather than scheduled together. For example, with TimeList {0.5, 0.2}
        // and two colliders, the boom comes 0.5 s after entry, collider 0 hides 0.5 s after that,
        // and collider 1 hides 0.2 s later.
        co_Collder_Hide = IE_Collder_Hide(_hideNum, CT_CollderHideTime.TimeList[_hideNum]);
        StartCoroutine(co_Collder_Hide);
    }

    public IEnumerator IE_Collder_Hide(int _hideNum, float _delay)
    {
        yield return new WaitForSeconds(_delay);

        // If the object was deactivated during the wait, nothing is hidden and the chain stops
        // there.
        if (this.gameObject.activeSelf)
        {
            if (_hideNum < go_BoxCollderList.Length)
            {
                go_BoxCollderList[_hideNum].SetActive(false);
                // Only the latest link's enumerator is kept in co_Collder_Hide, and that is the
                // one OnDisable hands to Manager.
                if (_hideNum + 1 < go_BoxCollderList.Length)
                {
                    OnCollder_Hide(_hideNum + 1);
                }
            }
        }
    }

    void OnDeathCollBox()
    {
        // The death boxes are armed DeathCollBoxShowTime seconds after the boom, and each one gets
        // DeathCollBoxLifeTime.
        co_DeathCollBox = IE_DeathCollBox(CT_CollderHideTime.DeathCollBoxShowTime);
        StartCoroutine(co_DeathCollBox);
    }

    public IEnumerator IE_DeathCollBox(float _delay)
    {
        yield return new WaitForSeconds(_delay);

        if (this.gameObject.activeSelf)
        {
            // 데스박스 처리
            for (int i = 0; i < sc_DeathCollBox.Length; i++ ) // 경험상 같이 쓰이는 이벤트쪽이 더 많았음
            {
                sc_DeathCollBox[i].OnDeathCollBox(CT_CollderHideTime.DeathCollBoxLifeTime); // 모든 데스 박스 활성
            }
        }
    }
}
