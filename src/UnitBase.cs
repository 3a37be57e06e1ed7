/*
 * Holds the shared movement, ground and state logic for units, keeping horizontal and vertical
 * motion in UnitPos and copying it, plus JumpHeight, to the transform in PositionUpdate. Raycasts
 * against Info.CollType_Bg decide falling, landing, wall stops, ceilings and knockback limits.
 * MainStateChange is the single gate for MainState and also picks the matching animation on
 * sc_UnitAnimation. Delayed transitions run as coroutines kept in the co_* fields, so each can be
 * cancelled before a new one starts. Fall_Check reads Tm.position, so ground checks see the last
 * PositionUpdate result, not pending UnitPos changes.
 */
using UnityEngine;
using System.Collections;

public class UnitBase : MonoBehaviour
{
    public EnumList.UNITYSTATESUB SubState;
    [HideInInspector]
    protected bool bInit = false;

    public EnumList.UNITTYPE Type;
    public int FloorNum;
    public EnumList.DIR Dir = EnumList.DIR.Left;
    public EnumList.EQUIPWEAPON EquipWeapon;

    /// <summary>
    /// Only a Zombie can change bDown through this property; for any other Type the setter is
    /// ignored, so the long-drop branch of OnLand does not trigger through it.
    /// </summary>
    public bool Down
    {
        get
        {
            return bDown;
        }
        set
        {
            if ( Type != EnumList.UNITTYPE.Zombie )
                return;

            bDown = value;
        }
    }

    /// <summary>
    /// Size.x is the unit's width, used for wall-ray length, snap offsets and collision boxes;
    /// Size.y is its height, used to spread the front ray heights in FrontRayPos_Init.
    /// </summary>
    public Vector2 Size = new Vector2( 0.1f, 0.5f );
    public UnitAnimation sc_UnitAnimation;
    public int Hp = 10;
    public int CurrentHp = 10;
    public int Power_Min = 1;
    public int Power_Max = 1;
    public float MoveSpeed_Run = 1f;
    public float MoveSpeed_Walk = 1f;
    public float AttackMoveSpeed = 1f;
    public EnumList.UNITACTION MainState = EnumList.UNITACTION.idle;
    protected Vector3 UnitPos = new Vector3();
    /// <summary>
    /// Heights above the feet for the horizontal wall rays. FrontRayPos_Init overwrites these
    /// values in Start, so Size must already be set by then.
    /// </summary>
    protected float[] FrontRayList = new float[] { 0.0f, 1f, 2f, 3f, 4f };
    /// <summary>
    /// Rate used by run_ClimbEnd: the climb-end lerp takes 1 / ClimbEndTimeMul seconds.
    /// </summary>
    protected float ClimbEndTimeMul = 2.0f;


    /// <summary>
    /// Pending delayed state change from IE_MainStateChange; it is stopped before being replaced so
    /// only one delayed change is ever pending.
    /// </summary>
    protected IEnumerator co_MainChange;

    private Transform tm;

    /// <summary>
    /// Lazily caches the transform so FloorNum_Update and the ray code can use tm even if Awake has
    /// not run yet.
    /// </summary>
    [HideInInspector]
    public Transform Tm
    {
        get
        {
            if ( tm == null ) tm = this.transform;

            return tm;
        }
        set
        {
            tm = value;
        }
    }

    [HideInInspector]
    public Transform Tm_StunPos;
    [HideInInspector]
    public Transform Tm_Bip01;

    public Transform[] tm_Ray;
    public AnimationCurve JumpCurve;
    /// <summary>
    /// Base fall speed in units per second; run_Fall adds FallSpeedAdd on top of it.
    /// </summary>
    private float FallSpeed = 1.5f;
    private float FallSpeedAdd = 0.1f;
    private float FallSpeedTime = 0.1f;
    private EnumList.FLOORSTATE FloorState;
    /// <summary>
    /// Flag flipped by run_RayCheckTime, exposed through GetRayActive.
    /// </summary>
    private bool bRay = true;
    /// <summary>
    /// Vertical offset added on top of UnitPos.y when the transform is written; FloorAttach,
    /// SetUnitPos and OnClimbEnd reset it to 0.
    /// </summary>
    protected float JumpHeight = 0f;
    protected float JumpTime = 0f;

    /// <summary>
    /// Seconds since the last SetUnitPos, counted only for User in Update; PositionUpdate uses it
    /// for a 0.2 s floor clamp.
    /// </summary>
    protected float PlayerStartTime = 0;
    protected float PlaterStartPosY = 0;

    protected float ClimbTime = 0f;
    protected float ClimbUp_StartY = 0f;
    protected float ClimbUp_EndY = 0f;
    protected Vector3 ClimbEnd_StartPos = Vector3.zero;
    protected Vector3 ClimbEnd_EndPos = Vector3.zero;
    /// <summary>
    /// Sign table indexed by (int)DIR; the entry is the x-direction used by Move and the horizontal
    /// raycasts, and a 0 entry means no horizontal motion.
    /// </summary>
    private int[] FnUsd_Dir  = new int[]{ 0, -1, 1, 0, 0 };

    protected IEnumerator co_Attack;
    protected IEnumerator co_Death;
    protected IEnumerator co_Layer;
    protected bool ec = false;
    private float RayCheckTime = 0;
    protected RaycastHit RayHit3D;

    protected bool bDown = false;
 
    /// <summary>
    /// True while a knockback slide runs in run_DamageMove; it is set in OnDamageMove and cleared
    /// after 0.15 s.
    /// </summary>
    private bool bDamageMove;
    private float DamageMoveSpeed;
    private float DamageMoveTime = 0;
    private EnumList.DIR DamageMoveDir;
    /// <summary>
    /// Clamp range for the knockback slide: [0] is the lowest allowed x, [1] the highest. Defaults
    /// are -100 and 100 when no wall is found.
    /// </summary>
    private Vector2 DamageMoveStopPosX = Vector2.zero;
    private Delegate_Void Event_DamageMoveEnd;

    void Awake()
    {
        Tm = this.transform;
    }

    /// <summary>
    /// Ray heights are built from Size first, then UnitPos is seeded from the current transform so
    /// the first PositionUpdate does not move the unit. The bone lookups are required by Fall_Check
    /// and FloorAttach.
    /// </summary>
    public virtual void Start()
    {
        FrontRayPos_Init();
        UnitPos = Tm.position;
        Tm_StunPos = Info.GetFindTm( "Bip001 Neck", Tm );
        Tm_Bip01 = Info.GetFindTm( "Bip001", Tm );
    }
    public virtual void Update()
    {
        // Only User units advance this timer; other types keep PlayerStartTime at 0, and
        // PositionUpdate ignores it for them anyway.
        if ( Type == EnumList.UNITTYPE.User )
        {
            PlayerStartTime += Time.deltaTime;
        }
    }

    public void run_RayCheckTime()
    {
        // Flips bRay each time more than 0.05 s has built up. For example, at a steady 0.02 s per
        // frame it flips every third frame, after 0.06 s.
        RayCheckTime += Time.deltaTime;

        if ( RayCheckTime > 0.05f )
        {
            bRay = !bRay;
            RayCheckTime = 0;
        }
    }

    public bool GetRayActive()
    {
        return bRay;
    }
    /// <summary>
    /// Resets a unit for reuse. The collider is re-enabled here because entering death disables it.
    /// </summary>
    public void Init()
    {
        sc_UnitAnimation.Init();

        // 박스충돌기 활성화
        GetComponent<BoxCollider>().enabled = true;
        // MainStateChange returns early when the state is already idle and plays no animation for
        // idle, so the explicit PlayAnimation call is what actually restarts the idle clip.
        MainStateChange( EnumList.UNITACTION.idle, EnumList.ANIMATIONLIST.baseAni );
        PlayAnimation( EnumList.UNITACTION.idle );
        CurrentHp = Hp;
        bDamageMove = false;

        bInit = true;

        ec = false;

        FloorNum_Update();

        // Cancels any delayed state, attack, death or layer-weight coroutine left over from the
        // unit's previous use, so none of them can fire after the reset.
        OnStopCoroutine( co_MainChange );
        OnStopCoroutine( co_Attack );
        OnStopCoroutine( co_Death );
        OnStopCoroutine( co_Layer );

        Event_DamageMoveEnd = null;
    }

    /// <summary>
    /// Null-safe wrapper; co_* fields are null until their first use.
    /// </summary>
    public void OnStopCoroutine( IEnumerator _co )
    {
        if ( _co != null )
            MJ_StopCoroutine( _co );
    }

    private void FrontRayPos_Init()
    {
        // User and Npc get five evenly spaced heights from 0.05 up to 0.05 + Size.y. With Size.y
        // 0.5 these are 0.05, 0.175, 0.3, 0.425 and 0.55.
        if ( Type == EnumList.UNITTYPE.User || Type == EnumList.UNITTYPE.Npc )
        {
            float dd = (Size.y/4);
            for ( int i = 0; i < 5; i++ )
            {
                FrontRayList[i] = 0.05f + (dd*i);
            }
        }
        else
        {
            // Other types fill only the first three entries, from 0.05 up to 0.05 + 2/3 of Size.y;
            // entries 3 and 4 keep their initial values. Front_Check reads only indices 0 to 2.
            float dd = (Size.y/3);
            for ( int i = 0; i < 3; i++ )
            {
                FrontRayList[i] = 0.05f + (dd*i);
            }
        }
    }

    public bool isLife()
    {
        // Alive means CurrentHp is strictly above 0, so exactly 0 counts as dead.
        if ( CurrentHp > 0 )
            return true;
        else
            return false;
    }

    /// <summary>
    /// Teleports the unit logically. The transform is not moved until the next PositionUpdate, and
    /// the 0.2 s floor clamp for User is re-armed from this y.
    /// </summary>
    public void SetUnitPos( Vector3 _pos )
    {
        JumpHeight = 0f;
        UnitPos = _pos;
        BlockNum = Manager.Instance.GetBlockNum( FloorNum, _pos.x );
        PlayerStartTime = 0;
        PlaterStartPosY = _pos.y;
    }

    public virtual void PositionUpdate()
    {
        // For User during the first 0.2 s after SetUnitPos, UnitPos.y cannot drop below the y it
        // was placed at, so gravity cannot pull it down before ground checks settle.
        if ( Type == EnumList.UNITTYPE.User )
        {
            if ( PlayerStartTime < 0.2f )
            {
                if ( UnitPos.y < PlaterStartPosY )
                    UnitPos.y = PlaterStartPosY;
            }
        }
        
        
        // The only place UnitPos is written to the transform; JumpHeight is added as an offset, so
        // jump arcs do not change UnitPos.y.
        Tm.position = new Vector3( UnitPos.x, UnitPos.y + JumpHeight, UnitPos.z);

        FloorNum_Update();
        // FloorNum is refreshed first because the block lookup is done per floor.
        BlockNum = Manager.Instance.GetBlockNum( FloorNum, Tm.position.x );
    }

    public int BlockNum;

    public void SetDIr( EnumList.DIR _dir )
    {
        Tm.rotation = Info.GetRotationDir( _dir );
        Dir = _dir;
    }

    public void run_Fall()
    {
        // Gravity applies only in fall, down and damageMoveFall. FallSpeedAdd grows by 2 per
        // second, so after 0.5 s of falling the speed is 1.5 + 1.0 = 2.5 units per second.
        if ( MainState == EnumList.UNITACTION.fall || MainState == EnumList.UNITACTION.down || MainState == EnumList.UNITACTION.damageMoveFall )
        {
            FallSpeedAdd += Time.deltaTime*2f;
            UnitPos.y -= ( FallSpeed + FallSpeedAdd ) * Time.deltaTime;
        }
    }

    /// <summary>
    /// Returns land when the highest ground under the two tm_Ray points is more than 0.01 above the
    /// feet, fall when it is more than 0.015 below, and none inside that band.
    /// </summary>
    protected virtual EnumList.UNITACTION Fall_Check()
    {
        float collY = -10000;
        float CeilingY = 1000;

        // 본 좌표에서 천장 체크
        if ( Physics.Raycast( Tm_Bip01.position + new Vector3( 0, 0.1f, 0 ), new Vector3( 0, 1, 0 ), out RayHit3D, 10, Info.CollType_Bg ) )
        {
            CeilingY = RayHit3D.point.y;
        }

        // Each down ray starts at the bone's height but at the x of a foot ray, and is pushed just
        // under any ceiling so it cannot start inside the geometry above.
        for ( int i = 0; i < 2; i++ )
        {
            Vector3 rayPos = tm_Ray[i].position;

            // BIP 기반 Y좌표로 치환
            rayPos.y = Tm_Bip01.position.y;

            // 천장을 처리해준다.
            if ( rayPos.y >= CeilingY )
                rayPos.y = CeilingY - 0.1f;

            if ( Physics.Raycast( rayPos, new Vector3( 0, -1, 0 ), out RayHit3D, 10, Info.CollType_Bg ) )
            {
                if ( collY < RayHit3D.point.y )
                {
                    collY = RayHit3D.point.y;
                }
            }
        }

        // 지면에 착지할 때
        if ( collY > Tm.position.y + .01f )
        {
            FallSpeedAdd = 0f;
            return EnumList.UNITACTION.land;
        }

        // 공중에 떠있을 때
        if ( collY < Tm.position.y - .015f )
        {
            if ( Down == false )
            {
                // A gap over 0.5 marks a long drop. For example, with feet at 2.0 and ground at
                // 1.4 the gap is 0.6, so Down is set (this only takes effect for Zombie).
                if ( collY < Tm.position.y - 0.5f )
                    Down = true;
            }
                
            return EnumList.UNITACTION.fall;
        }

        return EnumList.UNITACTION.none;
    }

    /// <summary>
    /// Repeats the ground search of Fall_Check and snaps to the highest hit, then plays _action if
    /// one is given.
    /// </summary>
    private void FloorAttach( EnumList.UNITACTION _action = EnumList.UNITACTION.none )
    {
        float collY = -1000;
        float CeilingY = 1000;

        // 본 좌표에서 천장 체크
        if ( Physics.Raycast( Tm_Bip01.position + new Vector3( 0, 0.1f, 0 ), new Vector3( 0, 1, 0 ), out RayHit3D, 10, Info.CollType_Bg ) )
        {
            CeilingY = RayHit3D.point.y;
        }

        for ( int i = 0; i < 2; i++ )
        {
            Vector3 rayPos = tm_Ray[i].position;

            // BIP 기반 Y좌표로 치환
            rayPos.y = Tm_Bip01.position.y;

            // 천장을 처리해준다.
            if ( rayPos.y >= CeilingY )
                rayPos.y = CeilingY - 0.1f;

            if ( Physics.Raycast( rayPos, new Vector3( 0, -1, 0 ), out RayHit3D, 10, Info.CollType_Bg ) )
            {
                if ( collY < RayHit3D.point.y )
                {
                    collY = RayHit3D.point.y;
                }
            }
        }

        FloorAttach( collY, _action );
    }

    /// <summary>
    /// Clears JumpHeight as well, so the snapped y is exactly where the transform will be drawn.
    /// </summary>
    private void FloorAttach( float _y, EnumList.UNITACTION _action = EnumList.UNITACTION.none )
    {
        JumpHeight = 0f;
        UnitPos.y = _y;
        if ( _action != EnumList.UNITACTION.none )
        {
            PlayAnimation( _action );
        }
    }

    public void FloorNum_Update()
    {
        
        // Uses the cached tm field, which Awake or the Tm getter has already filled.
        FloorNum = Info.GetFloorNum( tm.position.y );
    }


    // 땅으로 착지했을 때
    private void OnLand()
    {
        // 높이에서 떨어지면 팔라버둥 칩니다.
        if ( Down == true )
        {
            Down = false;
            MainStateChange( EnumList.UNITACTION.stop, EnumList.ANIMATIONLIST.down01 );

            OnStopCoroutine( co_MainChange );
            co_MainChange = IE_MainStateChange( EnumList.UNITACTION.idle, 1.5f );
            MJ_StartCoroutine( co_MainChange );
        }
        else
        {
            // idle plays no clip inside MainStateChange, so the landing or idle clip is chosen
            // explicitly by type.
            MainStateChange( EnumList.UNITACTION.idle, EnumList.ANIMATIONLIST.baseAni );
            if ( Type == EnumList.UNITTYPE.User || Type == EnumList.UNITTYPE.Npc )
            {
                PlayAnimation( EnumList.UNITACTION.land );
            }
            else
            {
                PlayAnimation( EnumList.UNITACTION.idle );
            }
        }
    }

    // 각 상태별로 지면을 체크한다.
    public void run_Floor_Check()
    {
        switch ( MainState )
        {
            // 점프
        case EnumList.UNITACTION.jump:
            // Ground checks are skipped during the first 0.3 s of a jump, so the take-off is not
            // mistaken for a landing.
            if ( JumpTime > 0.3f )
            {
                switch ( Fall_Check() )
                {
                    // [없음] 지속 - 비해당상태
                    case EnumList.UNITACTION.none:
                        break;

                    // [추락] 지속비해당상태
                    case EnumList.UNITACTION.fall:
                        break;

                        // [착지] 해당상태
                    case EnumList.UNITACTION.land:
                        FloorAttach( EnumList.UNITACTION.land );
                        OnLand();
                        break;
                }
            }
            break;

            // 추락
        case EnumList.UNITACTION.fall:
        case EnumList.UNITACTION.down:
            switch ( Fall_Check() )
            {
                    // [없음] 지속 - 비해당상태
                case EnumList.UNITACTION.none:
                    break;

                    // [추락] 지속비해당상태
                case EnumList.UNITACTION.fall:
                    break;

                    // [착지] 해당상태
                case EnumList.UNITACTION.land:
                    FloorAttach( EnumList.UNITACTION.land );
                    OnLand();
                    break;
            }
            break;

        // 기본이동상태
        case EnumList.UNITACTION.idle:
        case EnumList.UNITACTION.run:
        case EnumList.UNITACTION.attack:
        case EnumList.UNITACTION.stop:
        case EnumList.UNITACTION.push:
            switch ( Fall_Check() )
            {
                    // [없음] 해당상태
                case EnumList.UNITACTION.none:
                    break;

                    // [추락] 지속비해당상태
                case EnumList.UNITACTION.fall:
                    // Walking off an edge while in stop marks Down, so the landing is treated as a
                    // long drop.
                    if ( MainState == EnumList.UNITACTION.stop )
                    {
                        Down = true;
                    }
                    MainStateChange( EnumList.UNITACTION.fall );
                    break;

                    // [착지] 해당상태
                case EnumList.UNITACTION.land:
                    FloorAttach( EnumList.UNITACTION.land );
                    OnLand();
                    break;
            }
            break;

            // 피격 이동중
        case EnumList.UNITACTION.damageMove:
        case EnumList.UNITACTION.damageMoveFall:
            switch ( Fall_Check() )
            {
                    // [없음] 해당상태
                case EnumList.UNITACTION.none:
                    break;

                    // [추락] 지속비해당상태
                case EnumList.UNITACTION.fall:
                    // Knockback continues while airborne as damageMoveFall, which run_Fall applies
                    // gravity to; on landing the state returns to damageMove.
                    MainStateChange( EnumList.UNITACTION.damageMoveFall );
                    break;

                    // [착지] damageMove로
                case EnumList.UNITACTION.land:
                    FloorAttach( EnumList.UNITACTION.land );
                    MainStateChange( EnumList.UNITACTION.damageMove );
                    break;
            }
            break;

            // 클라임중
        case EnumList.UNITACTION.climb_start:
        case EnumList.UNITACTION.climb_ing:
        case EnumList.UNITACTION.climb_up:
        case EnumList.UNITACTION.climb_end:
            // Climb states handle their own vertical motion, so no ground snapping happens here.
            break;

        // 예외 상태
        default:
            break;
        }
    }

    // 애니메이션 재생
    public void PlayAnimation( EnumList.UNITACTION _type )
    {
        switch ( _type )
        {
            // 평상시 제자리 
            case EnumList.UNITACTION.idle:
                sc_UnitAnimation.Play( EnumList.ANIMATIONLIST.idle, 0, 0.1f );
                break;

            // 착지
            case EnumList.UNITACTION.land:
                sc_UnitAnimation.Play( EnumList.ANIMATIONLIST.land, 0, 0.1f );
                break;

            // 대미지
            case EnumList.UNITACTION.damage:
                // Uses a string clip name here, unlike the other cases, which use ANIMATIONLIST
                // values.
                sc_UnitAnimation.Play( "damage01", 0, 0f );
                break;

            // 운동달리기 loop
            case EnumList.UNITACTION.runLoop:
                sc_UnitAnimation.Play( EnumList.ANIMATIONLIST.runLoop, 0, 0.1f );
                break;
        }
    }


    // 정해진 방향과 속도에 비례하여 이동
    protected void Move( EnumList.DIR _dir, float _speed )
    {
        // Horizontal step is speed × direction sign × frame time. For example, speed 2 with sign
        // -1 over 0.02 s moves -0.04 on x.
        float Add_X = _speed * FnUsd_Dir[(int)_dir] * Time.deltaTime;
        UnitPos.x += Add_X;
    }

    public bool isClimb()
    {
        if ( MainState == EnumList.UNITACTION.climb_start || MainState == EnumList.UNITACTION.climb_ing || MainState == EnumList.UNITACTION.climb_up || MainState == EnumList.UNITACTION.climb_end || MainState == EnumList.UNITACTION.dangle )
            return true;

        return false;
    }

    // 장애물에 충돌시 이동 불가
    protected EnumList.UNITACTION Front_Check( EnumList.DIR _dir )
    {
        // Casts from the third front height down to the feet, each ray Size.x long. The first hit
        // snaps the unit 0.4 × Size.x back from the wall through SetUnitPos, which also clears
        // JumpHeight and restarts the User floor clamp.
        for ( int i = 2; i >= 0; i-- )
        {
            Vector3 FrontRayPos = GetFrontRayPos( _dir, i );
            if ( Physics.Raycast( FrontRayPos, new Vector3( FnUsd_Dir[(int)_dir], 0, 0 ), out RayHit3D, Size.x, Info.CollType_Bg ) )
            {
                Debug.DrawLine( FrontRayPos, RayHit3D.point );
                int _intDir = Info.GetRaydirInt( _dir, true );
                float _start = _intDir * ( Size.x * 0.4f);
                SetUnitPos( new Vector3( RayHit3D.point.x + _start, Tm.position.y, 0 ) );
                return EnumList.UNITACTION.stop;
            }
        }

        return EnumList.UNITACTION.run;
    }

    protected Vector3 GetFrontRayPos( EnumList.DIR _dir, int _i )
    {
        // The ray origin is nudged by 10% of the width, negative for Right and positive otherwise,
        // before the ray height is added.
        int _int = _dir == EnumList.DIR.Right ? -1 : 1;

        Vector3 res = Tm.position + new Vector3( _int * ( Size.x * 0.1f ), FrontRayList[_i], 0f);

        return res;
    }

    public float GetCeilingPos()
    {
        // Casts upward from the lowest front-ray height, one full width out; the result is 0.05
        // below the hit, or 10 when nothing is within 10 units.
        int _int = Dir == EnumList.DIR.Right ? -1 : 1;

        Vector3 FrontRayPos = Tm.position + new Vector3( _int * Size.x, FrontRayList[0], 0f );

        if ( Physics.Raycast( FrontRayPos, new Vector3( 0, 1, 0 ), out RayHit3D, 10, Info.CollType_Bg ) )
        {
            return RayHit3D.point.y - 0.05f;
        }

        return 10f;
    }

    protected float GetFrontX()
    {
        Vector3 FrontRayPos = Tm.position;

        // Horizontal ray from the unit's origin along the facing Dir; it returns 10 when nothing
        // is hit within 10 units.
        if ( Physics.Raycast( FrontRayPos, new Vector3( FnUsd_Dir[(int)Dir], 0, 0 ), out RayHit3D, 10, Info.CollType_Bg ) )
        {
            return RayHit3D.point.x;
        }

        return 10f;
    }


    protected void PosX_Attach( float _collX )
    {
        UnitPos.x = _collX;
    }


    protected IEnumerator IE_MainStateChange( EnumList.UNITACTION _type, float _delay )
    {
        yield return new WaitForSeconds( _delay );

        // Skips the change if the unit was disabled or died during the wait, so a pending idle
        // cannot revive a dead unit.
        if ( gameObject.activeSelf && MainState != EnumList.UNITACTION.death )
            MainStateChange( _type, EnumList.ANIMATIONLIST.baseAni );
    }

    public void SetLayerWeight( float _weight )
    {
        // Setting a weight immediately also cancels any delayed weight change, so a later
        // coroutine cannot override it.
        OnStopCoroutine( co_Layer );
        sc_UnitAnimation.SetLayerWeight( _weight );
    }

    public void SetLayerWeight( float _weight, float _delay )
    {
        OnStopCoroutine( co_Layer );
        co_Layer = IE_SetLayerWeight( _weight, _delay );
        MJ_StartCoroutine( co_Layer );
    }

    protected IEnumerator IE_SetLayerWeight( float _weight, float _delay )
    {
        yield return new WaitForSeconds( _delay );

        if ( gameObject.activeSelf )
            sc_UnitAnimation.SetLayerWeight( _weight );
    }

    public virtual void MainStateChange( EnumList.UNITACTION _type, EnumList.ANIMATIONLIST _playAni = EnumList.ANIMATIONLIST.baseAni )
    {
        // Repeating the current state does nothing, including replaying its animation.
        if ( MainState == _type )
            return;

        switch ( MainState )
        {
            case EnumList.UNITACTION.jump:
                // A run request is ignored while in jump or fall, so horizontal input cannot
                // cancel being airborne.
                if ( _type == EnumList.UNITACTION.run )
                    return;

                break;
            case EnumList.UNITACTION.run:
                break;
            case EnumList.UNITACTION.fall:
                if ( _type == EnumList.UNITACTION.run )
                    return;

                break;
            case EnumList.UNITACTION.dangle:
            case EnumList.UNITACTION.climb_start:
            case EnumList.UNITACTION.climb_ing:
            case EnumList.UNITACTION.climb_up:
            case EnumList.UNITACTION.climb_end:
        		break;
        }

        // Most states play their clip only when _playAni is baseAni, so passing another value
        // changes the state without playing a clip. stop is the reverse: it plays only a supplied
        // non-base clip.
        switch ( _type )
        {
            case EnumList.UNITACTION.damage:
            case EnumList.UNITACTION.damageMove:
                if ( _playAni == EnumList.ANIMATIONLIST.baseAni )
                    sc_UnitAnimation.Play( EnumList.ANIMATIONLIST.damage, 0, 0f );
                break;

            case EnumList.UNITACTION.jump:
                if ( _playAni == EnumList.ANIMATIONLIST.baseAni )
                    sc_UnitAnimation.Play( "jump", 0, 0.1f );
                break;

            case EnumList.UNITACTION.idle:
                break;

            case EnumList.UNITACTION.run:
                if ( _playAni == EnumList.ANIMATIONLIST.baseAni )
                    sc_UnitAnimation.PlayRun();
                break;

            case EnumList.UNITACTION.push:
                if ( _playAni == EnumList.ANIMATIONLIST.baseAni )
                    sc_UnitAnimation.Play( EnumList.ANIMATIONLIST.push01_move, 0, 0.1f );
                break;

            case EnumList.UNITACTION.walk:
                // walk plays on animation layer 1 and only for walk or walk_back; any other
                // _playAni plays nothing.
                if ( _playAni == EnumList.ANIMATIONLIST.walk )
                    sc_UnitAnimation.Play( "walk", 1, 0.1f );
                else if ( _playAni == EnumList.ANIMATIONLIST.walk_back )
                    sc_UnitAnimation.Play( "walk_back", 1, 0.1f );
                break;

            case EnumList.UNITACTION.fall:
            case EnumList.UNITACTION.down:
                // Restarts the fall acceleration so each fall begins at FallSpeed.
                FallSpeedAdd = 0f;
                sc_UnitAnimation.Play( EnumList.ANIMATIONLIST.fall, 0, 0.1f );
                break;

            case EnumList.UNITACTION.death:
                // The collider is disabled whatever _playAni is; Init re-enables it.
                GetComponent<BoxCollider>().enabled = false;
                if ( _playAni == EnumList.ANIMATIONLIST.baseAni )
                    sc_UnitAnimation.Play( EnumList.ANIMATIONLIST.death01, 0, 0.1f );
                break;

            case EnumList.UNITACTION.climb_end:
                if ( _playAni == EnumList.ANIMATIONLIST.baseAni )
                    sc_UnitAnimation.Play( EnumList.ANIMATIONLIST.climb_end01, 0, 0.1f );
                break;

            case EnumList.UNITACTION.climb_ing:
                if ( _playAni == EnumList.ANIMATIONLIST.baseAni )
                    sc_UnitAnimation.Play( EnumList.ANIMATIONLIST.climb_ing01, 0, 0.1f );
                break;

            case EnumList.UNITACTION.climb_start:
                if ( _playAni == EnumList.ANIMATIONLIST.baseAni )
                    sc_UnitAnimation.Play( EnumList.ANIMATIONLIST.climb_start01, 0, 0.1f );
                break;

            case EnumList.UNITACTION.climb_up:
                if ( _playAni == EnumList.ANIMATIONLIST.baseAni )
                    sc_UnitAnimation.Play( EnumList.ANIMATIONLIST.climb_up01, 0, 0.1f );
                break;

            case EnumList.UNITACTION.dangle:
                if ( _playAni == EnumList.ANIMATIONLIST.baseAni )
                    sc_UnitAnimation.Play( EnumList.ANIMATIONLIST.dangle01, 0, 0.1f );
                break;

            case EnumList.UNITACTION.stop:
                if ( _playAni != EnumList.ANIMATIONLIST.baseAni )
                    sc_UnitAnimation.Play( _playAni, 0, 0f );
                break;
        }
        // MainState is assigned last, so the checks above still see the previous state.
        MainState = _type;
    }

    public virtual void Damage( int _damage, float _stopDelay = 0.1f )
    {
        // At 0 HP or below the method returns without any state or animation change. With
        // _stopDelay 0 the hit only removes HP.
        CurrentHp -= _damage;
        if ( CurrentHp <= 0 ) return;

        if ( _stopDelay == 0 )
            return;

        // For example, with CurrentHp 10, Damage(3) leaves 7, holds stop with the damage clip, and
        // after 0.1 s IE_MainStateChange returns the unit to idle. A new hit restarts that timer.
        MainStateChange( EnumList.UNITACTION.stop );
        OnStopCoroutine( co_MainChange );
        sc_UnitAnimation.Play( EnumList.ANIMATIONLIST.damage, 0, 0f );
        co_MainChange = IE_MainStateChange( EnumList.UNITACTION.idle, _stopDelay );
        MJ_StartCoroutine( co_MainChange );
    }

    public void SubStateChange( EnumList.UNITYSTATESUB _type )
    {
        if ( SubState == _type )
            return;

        SubState = _type;
    }


    public bool GetPlayerEnter( float _x, float _y )
    {
        // Point-in-box test using the full Size.x on each side of UnitPos.x and the open height
        // range above the feet. With UnitPos.x 3 and Size.x 0.1, x must be strictly between 2.9
        // and 3.1.
        if ( UnitPos.x + Size.x > _x && UnitPos.x - Size.x < _x )
        {
            if ( Tm.position.y + Size.y > _y )
            {
                if ( Tm.position.y < _y )
                {
                    return true;
                }
            }
        }
        return false;
    }

    public void MoveStop()
    {
        // Only moving or other active states are reset to idle; idle, jump, stop and fall are left
        // as they are.
        if ( MainState == EnumList.UNITACTION.idle )
            return;

        if ( MainState == EnumList.UNITACTION.jump )
            return;

        if ( MainState == EnumList.UNITACTION.stop )
            return;

        if ( MainState == EnumList.UNITACTION.fall )
            return;

        PlayAnimation( EnumList.UNITACTION.idle );
        MainStateChange( EnumList.UNITACTION.idle );
    }

    public void Death()
    {
        MainStateChange( EnumList.UNITACTION.death );
    }

    protected IEnumerator IE_Hide( float _delay )
    {
        // Disables the whole GameObject after the delay unless it is already inactive.
        yield return new WaitForSeconds( _delay );

        if ( gameObject.activeSelf )
            gameObject.SetActive( false );
    }

    public bool isAttack()
    {
        return ec;
    }

    /// <summary>
    /// Sets ec, which isAttack reports, and applies the layer weight at once, cancelling any
    /// delayed weight.
    /// </summary>
    public void SetAttackState( bool _state, float _layerWeight )
    {
        ec = _state;
        SetLayerWeight( _layerWeight );
    }

    protected IEnumerator IE_AttackState( bool _state, float _layerWeight, float _delay )
    {
        yield return new WaitForSeconds( _delay );
 
        if ( gameObject.activeSelf )
            SetAttackState( _state, _layerWeight );
    }

    protected float GetClimbEndY( EnumList.AXISTYPE _rayYPosType, float _rayYPos )
    {
        // Casts down from 0.3 ahead of the unit (+x for Right, -x otherwise). The start height is
        // absolute for World, added to the unit's y for Local, and left at the unit's y for any
        // other AXISTYPE. It returns 0 when nothing is hit.
        Vector3 startPos = Tm.position + new Vector3( Dir == EnumList.DIR.Right ? 0.3f : -0.3f, 0, 0 );

        if ( _rayYPosType == EnumList.AXISTYPE.World )
        {
            startPos.y = _rayYPos;
        }
        else if ( _rayYPosType == EnumList.AXISTYPE.Local )
        {
            startPos.y += _rayYPos;
        }

        if ( Physics.Raycast( startPos, new Vector3( 0, -1, 0 ), out RayHit3D, 10, Info.CollType_Bg ) )
        {
            return RayHit3D.point.y;
        }

        return 0f;
    }

    protected void OnClimbEnd( float _startY, float _endY, float _timeSpeed, float _moveX )
    {
        ClimbTime = 0f;
        JumpHeight = 0f;

        // The lerp runs from the current x at _startY to a point _moveX further along the facing
        // direction at _endY. For example, _timeSpeed 2 finishes in 0.5 s.
        ClimbEnd_StartPos = UnitPos;
        ClimbEnd_StartPos.y = _startY;

        ClimbEndTimeMul = _timeSpeed;

        ClimbEnd_EndPos = ClimbEnd_StartPos;
        ClimbEnd_EndPos.x += Info.GetRaydirInt( Dir, false ) * _moveX;
        ClimbEnd_EndPos.y = _endY;

        MainStateChange( EnumList.UNITACTION.climb_end, EnumList.ANIMATIONLIST.baseAni );
    }

    protected void run_ClimbEnd()
    {
        if ( MainState != EnumList.UNITACTION.climb_end )
            return;

        ClimbTime += Time.deltaTime*ClimbEndTimeMul;

        // Vector3.Lerp clamps ClimbTime to 1, so overshooting on the last frame still ends exactly
        // at ClimbEnd_EndPos.
        UnitPos = Vector3.Lerp( ClimbEnd_StartPos, ClimbEnd_EndPos, ClimbTime );

        if ( ClimbTime >= 1f )
        {
            if ( Type == EnumList.UNITTYPE.User )
                Manager.Instance.CameraAttach();

            // Leaving climb_end through run or MoveStop changes MainState, which stops this method
            // on later frames.
            if ( Info.AutoMove )
                MainStateChange( EnumList.UNITACTION.run );
            else
                MoveStop();
        }
    }

    public Vector4 GetCollBoxSize()
    {
        // Packs the box as (left, bottom, right, top) using half the width. With UnitPos.x 3, y 2
        // and Size (0.1, 0.5) the result is (2.95, 2, 3.05, 2.5).
        Vector4 _size = Vector4.zero;
        _size.x = UnitPos.x - Size.x * 0.5f;
        _size.y = Tm.position.y;
        _size.z = UnitPos.x + Size.x * 0.5f;
        _size.w = Tm.position.y+Size.y;

        return _size;
    }

    public float GetDist( float _x )
    {
        // Signed: positive when the unit is at a larger x than _x.
        return Tm.position.x - _x;
    }

    public void OnDamageMove( float _targetPosX, float _speed )
    {
        // Starting a knockback clears the attack flag.
        ec = false;

        bDamageMove = true;
        DamageMoveTime = 0;
        DamageMoveSpeed = _speed;
        MainStateChange( EnumList.UNITACTION.damageMove );

        // A target at or to the right of the unit gives Left; a target strictly to its left gives
        // Right.
        DamageMoveDir = ( _targetPosX >= UnitPos.x ? EnumList.DIR.Left : EnumList.DIR.Right);

        DamageMoveStopPosX = GetDamageStopPosX( DamageMoveDir );
    }

    public void OnDamageMove( float _targetPosX, float _speed, Delegate_Void _endEvent )
    {
        // The callback is stored after the slide starts and replaces any earlier unfired one;
        // run_DamageMove fires it once and clears it.
        OnDamageMove( _targetPosX, _speed );
        Event_DamageMoveEnd = _endEvent;
    }

    public Vector2 GetDamageStopPosX( EnumList.DIR _dir )
    {
        // Without the bone transform the range collapses to the current x, so run_DamageMove
        // clamps the unit in place.
        if ( Tm_Bip01 == null )
            return new Vector2( tm.position.x, tm.position.x );

        Vector2 vx = new Vector2( -100f, 100f );

        int intDir = Info.GetRaydirInt( _dir, false );

        Vector3 rayPos = Vector3.zero;

        // Climbing units cast from the bone, others from the feet, each 0.1 higher.
        if ( this.isClimb() )
            rayPos = Tm_Bip01.position + new Vector3( 0, 0.1f, 0 );
        else
            rayPos = tm.position + new Vector3( 0, 0.1f, 0 );

        if ( Physics.Raycast( rayPos, new Vector3( intDir, 0, 0 ), out RayHit3D, 10, Info.CollType_Bg ) )
        {
            // Only the side being moved toward is tightened. For example, Left with a wall hit at
            // x 1 and Size.x 0.1 gives a minimum x of 1.05.
            if ( _dir == EnumList.DIR.Left )
            {
                vx[0] = RayHit3D.point.x + Size.x*0.5f;
            }
            else if ( _dir == EnumList.DIR.Right )
            {
                vx[1] = RayHit3D.point.x - Size.x * 0.5f;
            }
        }

        return vx;
    }

    public void run_DamageMove()
    {
        if ( bDamageMove == false ) return;

        DamageMoveTime += Time.deltaTime;
        
        // The slide moves by DamageMoveSpeed each frame and is clamped to the wall limit after
        // each step.
        Move( DamageMoveDir, DamageMoveSpeed );

        if ( DamageMoveDir == EnumList.DIR.Left )
        {
            if ( UnitPos.x < DamageMoveStopPosX[0] )
            {
                UnitPos.x = DamageMoveStopPosX[0];
            }
        }
        else if ( DamageMoveDir == EnumList.DIR.Right )
        {
            if ( UnitPos.x > DamageMoveStopPosX[1] )
            {
                UnitPos.x = DamageMoveStopPosX[1];
            }
        }
        

        // The slide ends after just over 0.15 s; MainState is not changed here.
        if ( DamageMoveTime > 0.15f )
        {
            bDamageMove = false;

            if ( Event_DamageMoveEnd != null )
            {
                Event_DamageMoveEnd();
                Event_DamageMoveEnd = null;
            }
        }
    }

    public void SetFloorState( EnumList.FLOORSTATE _state )
    {
        FloorState = _state;
    }

    public void ShowFx_FloorState( EnumList.UNITACTION _action )
    {
        // Returns early while SetFloorState has not set a floor state.
        if ( FloorState == EnumList.FLOORSTATE.None ) return;

        string _effName = string.Empty;

        switch ( FloorState )
        {
            case EnumList.FLOORSTATE.Water:
                switch ( _action )
                {
                    case EnumList.UNITACTION.idle:
                        break;
                    case EnumList.UNITACTION.jump:
                        break;
                    case EnumList.UNITACTION.run:
                        break;
                }
                break;
        }
    }

    public void MJ_StartCoroutine( IEnumerator _coroutine )
    {
        // Unity refuses to start coroutines on an inactive GameObject, so the call is skipped
        // instead.
        if ( !gameObject.activeSelf )
            return;

        StartCoroutine( _coroutine );
    }

    public void MJ_StopCoroutine( IEnumerator _coroutine )
    {
        // Stops are skipped while inactive; deactivation has already stopped the object's
        // coroutines.
        if ( !gameObject.activeSelf )
            return;

        StopCoroutine( _coroutine );
    }
}
