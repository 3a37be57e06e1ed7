using UnityEngine;
using System.Collections;

public class UnitNpc : UnitPlayer
{
    // 엔피씨 인공지능 업데이트 및 외곽라인 표시.
    private bool bUpdate = false;
    public bool bEnemy = false;

    // 시야 범위
    public float Sight = 1.0f;

    // 이동 타입
    public EnumList.DIR MoveType = EnumList.DIR.Right;

    // 엔피씨 초기 설정
    private bool bNpcInit = false;
    private bool bAttack = true;
    private bool bHammer = true;
    private bool bJump = true;
    private bool bClimb = true;

    // 출현 거리 범위
    public float StopDist = 5.0f;
    private float RandomAttackDist = 1.0f;
    
    // 체력-------------------------------------
    private ui_HpBar sc_HpBar;
    private float HpAmount = 0f;

    // 이전 프레임 x 좌표
    private float OldPosX = 0f;

    /// <summary>
    /// Order matters: terrain, jump and attack checks run only while running or idle, and
    /// base.Update is reached only when NPCs are active and this unit is in range.
    /// </summary>
    protected override void Update()
    {
        // 몹 활성화 상태가 아니면 이동 멈춤.
        if (Manager.Instance.GetNpcActive() == false)
        {
            // While NPCs are globally inactive the unit is stopped and even base.Update is
            // skipped.
            MoveStop();
            return;
        }

        // 업데이트 활성화 여부확인
        run_UpdateActive_Check();

        // 이동 여부 체크
        if (bUpdate == false)
            return;

        // Defaults to run so a unit that is jumping, climbing or attacking still reaches the
        // movement branch; only the front wall check can set stop.
        EnumList.UNITACTION Check = EnumList.UNITACTION.run;

        // 이동 체크
        if (MainState == EnumList.UNITACTION.run
            || MainState == EnumList.UNITACTION.idle)
        {   
            // 이동할 수 없는 지형 체크.
            Check = run_NpcFront_Check();

            // 점프 타입 체크
            run_NpcJump_Check();

            // 공격 체크
            run_Attack();
        }

        // 사다리 타입 체크
        run_NpcClimb_Check();

        // A blocking wall returns stop, which skips both movement and the attack stop for this
        // frame.
        if (Check != EnumList.UNITACTION.stop)
        {
            // 공격중이면 이동 하지 않음
            if (isAttack() == false)
            {
                if (bEnemy == true)
                {
                    // 적 이동 타입
                    EnemyMove();
                }
                else
                {
                    // 아군 이동 타입
                    NpcMove();
                }
            }
            else
            {
                MoveStop();
            }
        }

        // 데미지 발생 체크
        run_DamageMove();

        base.Update();
    }

    private float NpcMove()
    {
        float dist = 0f;
        if (MoveType == EnumList.DIR.Follow)
        {
            // 플레이어 따라가기
            float playerX = Manager.Instance.GetPlayerPosX();
           float posX = Tm.position.x;

            float distance = Info.Distance(playerX, posX);
            // Follow mode keeps a 1 unit gap to the player, but while jumping or falling it keeps
            // steering toward the player even inside that gap.
            if (distance > 1f || (MainState == EnumList.UNITACTION.jump||
                MainState == EnumList.UNITACTION.fall))
            {
                // 플레이어 방향으로 이동.
                dist = Move((playerX - posX) > 0? EnumList.DIR.Right : EnumList.DIR.Left);
            }
            else
            {
                MoveStop();
            }
        }
        else
        {
            dist = Move(MoveType);
        }

        return dist;
    }

    /// <summary>
    /// Targets the nearest unit on this floor: the player if on this floor, replaced by any Human
    /// NPC on this floor that is closer. With no target it falls back to MoveType, where None means
    /// standing still.
    /// </summary>
    private float EnemyMove()
    {
        float dist = 0f;

        //-----------------------------------------------
        // 가장 가까운 플레이어 혹은 아군 체크.

        // 대상의 x 좌표.
        float targetPosX = 0f;

        // 타겟 발견 여부 플래그.
        bool PosFlag = false;

        // 플레이어와 같은 층일 경우
        if (Manager.Instance.GetPlayerFloorNum() == FloorNum)
        {
            // 플레이어 위치를 비교 좌표로.
            targetPosX = Manager.Instance.GetPlayerPosX();
            PosFlag = true;
        }
        else
        { 
            // 플레이어 위치가 아니면
            // 비교 좌표 0으로 세팅.
            targetPosX = 0f;
        }

        // 아군 엔피씨가 타겟임.
        EnumList.NPCTYPE CheckType = EnumList.NPCTYPE.Human;

        // 아군 엔피씨 갯수만큼.
        int Count = Manager.Instance.GetNpcCount(CheckType);

        for (int i = 0; i < Count; i++)
        {
            // 아군이 현재 엔피씨와 같은 층에있을 때.
            if (Manager.Instance.GetNpcFloorNum(CheckType, i) == FloorNum)
            {
                // 아직 타겟이 없을 때.
                if (PosFlag == false)
                {
                    // 타겟 x 값을 저장.
                    targetPosX = Manager.Instance.GetNpcPosX(CheckType, i);
                    PosFlag = true;
                }
                else
                {   
                    // 아군과 나의 거리가 현재 타겟과의 거리보다 더 작으면.
                    if (Mathf.Abs(Tm.position.x - Manager.Instance.GetNpcPosX(CheckType, i))
                        < Mathf.Abs(Tm.position.x - targetPosX))
                    {
                        // 타겟의 x 좌표를 해당 아군의 x 좌표로.
                        targetPosX = Manager.Instance.GetNpcPosX(CheckType, i);
                        PosFlag = true;
                    }
                }
            }
        }

        // 가장 가까운 타겟으로 이동.
        if (PosFlag == true)
        {
            // 타겟과 나의 거리가
            // 0.5보다 가까우면 stop
            if (Info.Distance(targetPosX, Tm.position.x) < 0.5f)
            {
                // Within 0.5 units of the target it stops instead of moving.
                MoveStop();
            }
            else
            {
                // 오른쪽으로 이동
                if (targetPosX > Tm.position.x)
                {
                    dist = Move(EnumList.DIR.Right);
                }
                else
                {
                    // 왼쪽으로 이동
                    dist = Move(EnumList.DIR.Left);
                }
            }
        }
        else
        {
            // 타입이 없으면
            if (MoveType == EnumList.DIR.None)
            {
                // 정지
                MoveStop();
            }
            else
            {
                // 해당 타입으로 이동
                dist = Move(MoveType);
            }
        }
        
        return dist;
    }

    private void OnEnable()
    {// 매니져가 없으면 리턴
        // Without a manager nothing is registered and nothing below is reset.
        if (Manager.instance_ == null)
            return;

        // 몹 갯수 추가
        if (bEnemy == true)
        {   // 몹 추가
            // Enemy NPCs may hit any type; friendly NPCs only hit Enemy.
            Manager.Instance.AddNpc(EnumList.NPCTYPE.Enemy, this);

            // 어태치 한정, 타겟 설정 초기화
            SetAttackTag(EnumList.NPCTYPE.All);
        }
        else
        { 
            // 플레이어 추가
            Manager.Instance.AddNpc(EnumList.NPCTYPE.Human, this);

            // 어태치 한정, 타겟 설정 초기화
            SetAttackTag(EnumList.NPCTYPE.Enemy);
        }

        // 랜덤 거리 공격 설정
        RandomAttackDist = Random.Range(0.1f, 1f);

        // 엔피씨 초기 무기 설정.
        if (bNpcInit == false)
        {
            // Set before the setup so the weapon is attached once per object, not on every
            // re-enable.
            bNpcInit = true;

            ItemAttach sc_ItemAttach = GetComponent<ItemAttach>();

            sc_ItemAttach.Init(0, 2, 1, 1);

            // 엔피씨 무장 세팅
            sc_ItemAttach.SetDummyGunEquip(EnumList.EQUIPWEAPON.Gun_0, 2);
        }

        // 엔피씨 불 데미지 코루틴 종료
        OnStopCoroutine(co_FIreDamage);

        // 생성된 위치로.
        SetUnitPos(Tm.position);

        // 초기화
        Init();
    }

    /// <summary>
    /// Mirrors OnEnable, so bEnemy must not change while the unit is enabled, or it is removed from
    /// a different list than the one it was added to.
    /// </summary>
    private void OnDisable()
    {
        if (Manager.instance_ != null)
        {
            // 몹 갯수 감소
            if (bEnemy == true)
            {   // 몹 감소
                Manager.Instance.DelNpc(EnumList.NPCTYPE.Enemy, this);
            }
            else
            {   // 플레이어 감소
                Manager.Instance.DelNpc(EnumList.NPCTYPE.Human, this);
            }
        }
    }

    /// <summary>
    /// Ignored out of update range, while NPCs are inactive, or after death. Def is subtracted and
    /// floored at 0, e.g. 12 damage against Def 5 takes 7; a hit below Def takes nothing but still
    /// refreshes the bar and plays the effect.
    /// </summary>
    public override void Damage(int _damage, EnumList.DIR _targetDir)
    {
        // 몹 활성화 여부 체크
        if (bUpdate == false) // 활성화 상태가 아니면 데미지 없음.
            return;

        if (Manager.Instance.GetNpcActive() == false) // 추적 상태가 아니면 너것도 Return.
            return;

        // 죽은 상태면 더이상 데미지 없음.
        if (MainState == EnumList.UNITACTION.death)
            return;

        // 방어력
        int defDamage = _damage - Def;
        if (defDamage < 0)
            defDamage = 0;

        CurrentHp -= defDamage;

        // hp 바 갱신
        ui_HpUpdate();

        // 체력이 닳았으면 죽이기.
        if (CurrentHp <= 0)
        {
            Death();
            return;
        }

        // 피격 이펙트 출력.
        ShowDamageFx(_targetDir);
    }

    #region 몹 상태 체크

    /// <summary>
    /// Two forward rays of 0.4: the high one blocks and returns stop unless the hit is tagged CLIMB
    /// and climbing is allowed, in which case it jumps; the low one only triggers a jump.
    /// </summary>
    private EnumList.UNITACTION run_NpcFront_Check()
    {
        //-------------------------지형 체크
        // 레이캐스트 방향
        int Raydir = Info.GetRaydirInt(Dir, false);

        float Dist = 0.4f;

        // 앞쪽 높은 위치에서 레이 발사
        Vector3 _RayStart = GetFrontRayPos(Dir, 4);

        if (Physics.Raycast(_RayStart, new Vector3(Raydir, 0, 0),
            out RayHit3D, Dist, Info.CollType_Bg))
        {
            if (bClimb == true && RayHit3D.transform.CompareTag("CLIMB"))
            {
                OnJump(Dir);
            }
            else
            {
                // 멈추기
                MoveStop();
                return EnumList.UNITACTION.stop;
            }
        }

        // 1유닛 바닥에서 레이저 슈웅
        _RayStart = GetFrontRayPos(Dir, 1);

        if (Physics.Raycast(_RayStart, new Vector3(Raydir, 0, 0),
            out RayHit3D, Dist, Info.CollType_Bg))
        {
            // 점프
            OnJump(Dir);
        }

        return EnumList.UNITACTION.run;
    }

    /// <summary>
    /// Runs whatever the main state, so a climbing unit requests a jump in its facing direction
    /// every frame.
    /// </summary>
    private void run_NpcClimb_Check()
    {
        if (MainState != EnumList.UNITACTION.climb_ing)
            return;

        OnJump(Dir);
    }

    /// <summary>
    /// Probes 0.3 down from 0.2 ahead and 0.1 up; no ground ahead means a gap, so it jumps when
    /// bJump is set and stops otherwise. Skipped while x has not changed since the last check.
    /// </summary>
    private void run_NpcJump_Check()
    {
        // 움직이지 못하면 아무것도 안함.
        if (OldPosX == Tm.position.x)
            return;

        OldPosX = Tm.position.x;

        //이동하는 방향 체크.
        // 레이캐스트 방향
        int Raydir = Info.GetRaydirInt(Dir, false);

        // 앞방향 구덩이 체크
        // 아래 방향 검출
        Vector3 _RayStart = Tm.position;
        float Dist = 0.3f;
        _RayStart.x += 0.2f * Info.GetRaydirInt(Dir, false);
        _RayStart.y += 0.1f;

        // 앞에 땅이 검출되지 않으면
        if (Physics.Raycast(_RayStart, new Vector3(0, -1f, 0),
            out RayHit3D, Dist, Info.CollType_Bg))
        {
            // 땅이 있을 때는 정상적인 이동
        }
        else
        {
            // 땅이 없을 때 점프 엔피씨 체크
            if (bJump == true)
            {
                // 점프
                OnJump(Dir);
            }
            else
            {
                // 멈추기.
                MoveStop();
            }
        }
    }

    #endregion

    //-------------------------------------
    #region 몹 타입 체크

    // 공격 타입 체크
    // 몹 타입 체크
    private void run_Attack()
    {   // 레이 방향
        int[] Raydir = { -1, 1 };
        // 공격 거리
        GunNum[0] = 2;
        // The range is always read for gun 2, since GunNum[0] is forced to 2 first.
        float Dist = Stat.GetGunDist(GunNum[0], EnumList.DIR.Right);
        // 최소 거리 계산
        float MinDist = 10f;

        // 최소 거리에 몹타입.
        EnumList.UNITTYPE CheckType = EnumList.UNITTYPE.Zombie;

        EnumList.DIR MinDir = EnumList.DIR.Left;

        // 상반신쪽에서 레이캐스트, 몹 타입인식.
        Vector3 _RayStart = GetFrontRayPos(Dir, 2);

        // Casts both ways and keeps the nearest hit under 10 units. The unmasked ray only counts
        // Enemy tags; the second, for enemy NPCs only, uses the IgnoreRay mask and only counts
        // Human.
        for(int i = 0; i < Raydir.Length; i++)
        {
            // 몹 타입 체크
            if (Physics.Raycast(_RayStart, new Vector3(Raydir[i], 0, 0),
                        out RayHit3D, Dist))
            {
                // 적일 때.
                if (RayHit3D.collider.CompareTag("Enemy"))
                {
                    // 좀비가 만약 있으면
                    // 좀비와의 거리 비교.
                    float bBetDist = Mathf.Abs(RayHit3D.transform.position.x - Tm.position.x);
                    if (bBetDist < MinDist )
                    {
                        if (RayHit3D.transform.position.x > Tm.position.x)
                        {
                            MinDir = EnumList.DIR.Right;
                        }
                        else
                        {
                            MinDir = EnumList.DIR.Left;
                        }

                        MinDist = bBetDist;
                        CheckType = EnumList.UNITTYPE.Zombie;
                    }
                }
            }

            // 적 npc는 정상적인 인간도 공격.
            if (bEnemy == true)
            {
                // 몹 타입 체크
                if (Physics.Raycast(_RayStart, new Vector3(Raydir[i], 0, 0),
                            out RayHit3D, Dist, Info.CollType_IgnoreRay))
                {
                    if (RayHit3D.collider.CompareTag("Human"))
                    {// 대상과의 거리 비교. 
                        float bBetDist = Mathf.Abs(RayHit3D.transform.position.x - Tm.position.x);
                        if (bBetDist < MinDist)
                        {
                            if(RayHit3D.transform.position.x > Tm.position.x)
                            {
                                MinDir = EnumList.DIR.Right;
                            }
                            else
                            {
                                MinDir = EnumList.DIR.Left;
                            }

                            MinDist = bBetDist;
                            CheckType = EnumList.UNITTYPE.Player;
                        }
                    }
                }
            }
        }

        // 해머 공격 타입 체크
        if (bHammer == true)
        {
            // Checked before the gun, so a target under 0.4 always gets the hammer.
            Dist = 0.4f; // 해머 범위
            if(MinDist < Dist)
            {
                OnHammer();
                return;
            }
        }

        // 기본 공격
        if (bAttack == true)
        {
            // Range is 1.5 plus the 0.1 to 1 rolled on enable, e.g. 1.5 + 0.4 = 1.9, so NPCs open
            // fire at different distances.
            Dist = 1.5f + RandomAttackDist; // 기본 공격 범위
            if (MinDist < Dist)
            {
                // Zombies are hit through Attack; humans through NpcAttack toward MinDir.
                if (CheckType == EnumList.UNITTYPE.Zombie)
                {
                    // 찾은 몹 좀비에게 데미지.
                    Attack(0, EnumList.DIR.None);
                }
                else
                {
                    // 몹 플레이어 방향으로 공격.
                    NpcAttack(MinDir);
                }

                return;
            }
        }
    }

    /// <summary>
    /// 엔피씨 지정 방향으로 공격 시도함.
    /// </summary>
    /// <param name="_dir"></param>
    public void NpcAttack(EnumList.DIR _dir)
    {
        // 엔피씨 조건에 맞으면 공격
        if ((int)MainState <= (int)EnumList.UNITACTION.attack_ing
            || MainState == EnumList.UNITACTION.idle
            || MainState == EnumList.UNITACTION.walk
            || MainState == EnumList.UNITACTION.run)
        {
            // 공격 불가일 때 리턴
            if (isAttack() == true)
                return;

            // 어택딜레이 코루틴 종료
            if (co_Attack != null)
                OnStopCoroutine(co_Attack);
           
            //-----------------------------------------
            // 조준점 체크
            bool StartMove = false;
            // Idle fires in place with the effect fixed to the right and the body turned to
            // FireDir; other states fire on the move with the back animation when firing left.
            EnumList.DIR FireDir = _dir;
            //-----------------------------------------
            // 조준점 없이 기본 공격
            if (MainState == EnumList.UNITACTION.idle)
            {
                // 공격 상태 => (상태, 이동시간)
                SetAttackState(true, 0f);

                // 공격이펙트 출력 , 보는 방향에 영향을 받지않고 오른쪽
                ShowAttackFx(EnumList.DIR.Right, (int)GunNum[0] +"_"+ EnumList.GUNMOTION.idle);

                // 때릴 때 애니메이션 재생.
                sc_UnitAnimation.Play(EnumList.ANIMATIONLIST.idle_attack01, 0, 0f);

                // 몸체 방향 조정
                Tm.rotation = Info.GetRotationDir(FireDir);

            }
            else
            {
                // 공격 상태 => (상태, 이동시간)
                SetAttackState(true, 1f);

                // 공격이펙트 출력 , 총구 방향에 따른다.
                ShowAttackFx(FireDir, GunNum[0].ToString());

                // 때릴 때 애니메이션 재생.
                // 보는 방향에 따른 공격모션 
                if (FireDir == EnumList.DIR.Right)
                {
                    sc_UnitAnimation.PlayAttack(EnumList.ANIMATIONLIST.attack01.ToString());
                }
                else
                {
                    sc_UnitAnimation.PlayAttack(EnumList.ANIMATIONLIST.attackback01.ToString());
                }
            }

            // 무기 번호,
            // 애니메이션 재생. idle 공격, run 공격, 조준.
            switch (GunNum[0])
            {
            // Only guns 0 and 2 cast a hit ray; any other gun plays the attack without damage.
            case 0: OneHit(true, 1, FireDir, 0, (int)GunNum[0]);
                    break;

            case 2: OneHit(true, 1, FireDir, 0, (int)GunNum[0]);
                    break;
            }

            // 어택딜레이 코루틴 시작 => 공격 할 수 있는 상태..
            co_Attack = IE_AttackState(false, 0f, GunDelay[0]);
            MJ_StartCoroutine(co_Attack);
        }
    }

    public void OneHit(bool _findEnemy, int _zombieCount, EnumList.DIR _dir, int _weaponBtnNum, int _gunNum)
    {
        // 레이캐스트 방향
        int Raydir = Info.GetRaydirInt(_dir, false);

        // 유닛 상반신에서 총알 발사.
        Vector3 _RayStart = Tm.position;
        // Fires from the aim point's height, not the unit's pivot.
        _RayStart.y = tm_AimPoint.position.y;

        // 공격 사거리
        float Dist = Stat.GetGunDist(_gunNum, _dir);
         
        // 공격 감지 있으면, 피격처리.
        if (_findEnemy && gameObject.activeSelf && Physics.Raycast(_RayStart, new Vector3(Raydir, 0, 0), 
            out RayHit3D, Dist, Info.CollType_IgnoreRay))
        {   // 랜덤 공격력 계산
                // Integer Random.Range excludes the max, so damage runs from Power_Min[0] to
                // Power_Max[0] minus 1.
                int damage = Random.Range(Power_Min[0], Power_Max[0]);

            if (RayHit3D.collider.CompareTag("Human"))
            {
                // A Human with UnitNpc takes the hit itself; any other Human is damaged through
                // the manager.
                if (RayHit3D.transform.GetComponent<UnitNpc>() != null)
                {
                    RayHit3D.transform.GetComponent<UnitNpc>().Damage(damage, Dir);
                }
                else
                {
                    Manager.Instance.Damage(damage, Dir);
                }
            }
        }

        Physics.Raycast(_RayStart, new Vector3(Raydir, 0, 0),
                out RayHit3D, 2.5f);
    }
    #endregion
    //------------------------------
    #region 몹 업데이트 체크
    private void run_UpdateActive_Check()
    {
        // Active only while x is below the player's x plus StopDist, e.g. player at 10 with
        // StopDist 5 activates anything left of 15. Inactive units are stopped every frame.
        float PT = Manager.Instance.GetPlayerPosX();
        // 플레이어가 오른쪽에 있을 때.
        if ((PT + StopDist) > Tm.position.x)
        {
            // 업데이트 활성화
            bUpdate = true;
        }
        else
        {
            // 업데이트 비 활성화
            bUpdate = false;
            MoveStop();
           
            // 보이지 않는 범위에서 숨기기
            // 일정 거리 이상 떨어지면
            if (Tm.position.x + Info.ZombieHideDist < PT)
            {
                // Disabling the object also runs OnDisable, which removes it from the manager's
                // list.
                gameObject.SetActive(false);
            }
        }
    }
    #endregion
    //------------------------------
    #region 엔피씨 장비 관련 코드...
    public void SetNpcState(bool _attack, bool _hammer, bool _jump, bool _climb)
    {
        bAttack = _attack;
        bHammer = _hammer;
        bJump = _jump;
        bClimb = _climb;
    }

    /// <summary>
    /// Resets current Hp to the new max. HpAmount caches one over the int max so the bar fill is
    /// HpAmount * CurrentHp, e.g. 30 of 120 gives 0.25.
    /// </summary>
    public override void SetArmorStat(int _armorNum, float[] _stat)
    {
        // 최대 체력
        Hp = (int)_stat[0];
        // 방어력
        Def = (int)_stat[1];
        // 물약 효과
        AutoHeal = (int)_stat[2];
        
        // 현재 체력
        CurrentHp = Hp;

        // hp 비율 계산
        HpAmount = 1f / (int)_stat[0];
    }
    #endregion
    #region hp관련 및 데미지 체크
    protected void ui_HpUpdate()
    {
        // 플레이어와 거리가 먼 엔피씨는 ui 체력 표시 안함.
        if (Info.Distance(Manager.Instance.GetPlayerPosX(), Tm.position.x) > 3f)
            return;

        // The bar is created on first need, only within 3 units of the player; a negative index
        // means no bar now, and it retries on the next update.
        if (sc_HpBar == null)
        {
            int index = HpList.Instance.NpcHpInit(Tm, Size.y + 0.1f);

            if (index >= 0)
            {
                sc_HpBar = HpList.Instance.GetNpcHpBar(index);
            }
        }

        if (sc_HpBar != null)
        {
            // 현재 체력 비율로 Hp바 갱신
            sc_HpBar.HpUpdate(Tm, Size.y + 0.1f, HpAmount * CurrentHp);
        }
    }
    #endregion
    #region 몹 화염관련

    /// <summary>
    /// Holds the latest fire coroutine so OnEnable can stop it; each tick replaces it.
    /// </summary>
    IEnumerator co_FIreDamage;
    /// <summary>
    /// 지정한 간격마다 불 상태 데미지 및 이펙트 구현.
    /// </summary>
    /// <param name="_power">데미지</param>
    /// <param name="_delay"></param>
    public void OnFireDamage(int _power, float _delay)
    {
        co_FIreDamage = IE_FireDamage(_power, _delay);
        MJ_StartCoroutine(co_FIreDamage);
    }

    /// <summary>
    /// Each tick goes through Damage, so Def and the activity checks apply, then rearms while Hp is
    /// above 0. A disabled object ends the chain.
    /// </summary>
    IEnumerator IE_FireDamage(int _power, float _delay)
    {
        yield return new WaitForSeconds(_delay);

        if (gameObject.activeSelf == false) // 비활성화 되어 있으면 리턴
        {
            yield break;
        }

        Damage(_power, Dir);

        GameObject Obj = PoolManager.Instance.Show_Object("fx_FireDamage_01", Tm.position);
        Obj.SetActive(true);
        // Parented to the unit with a reset local transform so the effect follows it.
        Obj.transform.parent = Tm;
        Info.TransformLocalReset(Obj.transform);

        // 아직 체력이 남아있으면.
        if (CurrentHp > 0)
        {
            OnFireDamage(_power, _delay);
        }
    }
    #endregion
}
