/*
 * Drives one pooled enemy unit. Each frame it picks a target x from the player and from NPCs on
 * its floor, and decides whether it is awake. If awake, it follows an ordered move, walks toward
 * the target, or starts one of several attack styles. Stats come from a UnitInfo asset scaled by
 * stage level and then by the ZombieStrong modifiers; OnEnable and OnDisable reset this state so a
 * pooled object can be reused. Damage goes through Damage, which calls Death at zero hp; fire and
 * lightning damage repeat by restarting their own coroutines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UnitZombie : UnitBase {

	public ChrInfo			ChrBaseInfo;
	public EnumList.ZOMBIEATTACK	AttackType;
	
	
	/// <summary>
	/// Loaded in SetInfo; its Power and Hp arrays are indexed by half the load-scene number.
	/// </summary>
	private UnitInfo		ChrInfo;
	public Transform		tm_AttackPoint;

	/// <summary>
	/// Base sight. ZombieSight is reset to it in each SetInfo, raised to 10 by Damage, and
	/// overwritten by the Sight_* modifiers.
	/// </summary>
	private float			Sight 			= 2.0f;
	[HideInInspector]
	public float			ZombieSight		= 2.0f;
	public float			AttackDist 		= 1.0f;
	/// <summary>
	/// Half extents of the attack point's BoxCollider, filled in Start. IE_OnHit uses them to build
	/// an axis-aligned hit box centred on tm_AttackPoint.
	/// </summary>
	private Vector2			AttackBoxSize;
	/// <summary>
	/// -100 means no target. run_TargetX_Update treats any value at or below it as none and keeps
	/// the previous target instead.
	/// </summary>
	private float			TargetX			= -100.0f;
	/// <summary>
	/// Goal, unit direction and per-axis speed for the OrderMove state, all set together by
	/// SetOrderMove.
	/// </summary>
	private Vector3			OrderMovePos		= new Vector3(0,0,0);
	private Vector3			OrderMoveDir		= new Vector3(0,0,0);
	private Vector3			OrderMoveSpeed		= new Vector3(0,0,0);
	/// <summary>
	/// While set, SetItemSiren accepts a new target only if it is nearer to the unit than the
	/// current one.
	/// </summary>
	private bool			bItemSiren		= false;
	/// <summary>
	/// True while the unit is committed to walking toward TargetX. TowardPlyer re-checks attack and
	/// range only while it is false, and Damage sets it true.
	/// </summary>
	private bool			bMove			= false;

    //FinishMode°ü·Ã
	private bool			bFinishMode		= false;
	private int				FinishModeNum	= 0;				//FinishModeÁ¾·ù
	private bool			bFinishMode_Start=false;			//FinishModeµ¿ÀÛÁß
	private bool			bPlayerFind		= false;
	private EnumList.DIR	PlayerFindDir	= EnumList.DIR.Right;
	private float			bPlaerFind_LifeTime  = 0.0f;
	/// <summary>
	/// Hp at or below which finish mode can start: 50% or 40% of Hp, depending on the FinishMode
	/// modifier.
	/// </summary>
	private int				FinishModeStartHp = 0;
	private ui_HpBar		sc_HpBar = null;
	/// <summary>
	/// Reciprocal of Hp, so HpAmount * CurrentHp is the bar fill from 0 to 1; for example Hp 200
	/// and CurrentHp 50 give 0.25.
	/// </summary>
	float					HpAmount = 0.0f;
	/// <summary>
	/// Lunge state for jump attacks. While bAttackMove is set, run_AttackMove moves the unit until
	/// AttackMoveTime reaches AttackMoveStopTime.
	/// </summary>
	private bool			bAttackMove	= false;
	private float			AttackMoveTime = 0.0f;
	private float			AttackMoveStopTime = 0.0f;
	/// <summary>
	/// Coroutine handles. OnEnable stops all three so a reused object does not carry pending ticks
	/// from its previous life.
	/// </summary>
	private IEnumerator		co_ItemActive = null;
	private IEnumerator		co_FIreDamage = null;
	private IEnumerator		co_LightingDamage = null;
	/// <summary>
	/// Added to every hit taken through Damage. It is set to 10% of the current Hp by the WeakPoint
	/// modifiers and reset to 0 in SetInfo.
	/// </summary>
	private int				WeakPoint_Damage= 0;

	/// <summary>
	/// When false, Damage zeroes the stop delay, electric damage is ignored, and a damage move ends
	/// through NoStun_DamageMoveEvent.
	/// </summary>
	public bool				StunActive		= true;
	[HideInInspector]
	public float			MoveSpeed		= 1.0f;
	private float			TraceTime		= 0.0f;

	private bool			bNamed = false;
	[HideInInspector]
	public GameObject		go_Star = null;

	private int				UpdateJump		= 0;
	/// <summary>
	/// Callbacks run once by Death and then cleared; OnDisable also clears them.
	/// </summary>
	private List<Delegate_Void>	Event_Death = new List<Delegate_Void>();	
	private int				LightingDamageNum	= 0;
	/// <summary>
	/// Effects parented to this unit. HideLinkFx hands them back to the pool root.
	/// </summary>
	private List<GameObject> go_LinkFxList = new List<GameObject>();

	/// <summary>
	/// When true, a target only counts if it shares this unit's block; when false, anything on the
	/// same floor does.
	/// </summary>
	[HideInInspector]
	public bool				bBlockCheck		= true;

	/// <summary>
	/// Modifiers applied in list order by ZombieStrong_Init during SetInfo.
	/// </summary>
	public List<EnumList.ZOMBIETYPE>	ZombieStrong	= new List<EnumList.ZOMBIETYPE>();
	/// <summary>
	/// Suffix of the explosion pool name: 1 without a weapon and 2 with one, chosen in Start.
	/// </summary>
	private int				BoomNum			= 1;

	public bool				PlayerFind
	{
		get {return bPlayerFind;}
		set	{bPlayerFind = value;}
	}

	#region OnEvent
	public void Event_AddDeath(Delegate_Void _event)
	{
		Event_Death.Add(_event);
	}
	#endregion
	
	#region Base
	void Start () 
	{
		
		// The half extents are read before base.Start runs, and BoomNum is only set for the Boom
		// attack type.
		Vector3 size = tm_AttackPoint.GetComponent<BoxCollider>().size;
        AttackBoxSize.x = size.x * 0.5f;
        AttackBoxSize.y = size.y * 0.5f;

		base.Start();
        if (AttackType == EnumList.ZOMBIEATTACK.Boom)
        {
            if (EquipWeapon == EnumList.EQUIPWEAPON.None)
            {
                BoomNum = 1;
            }
            else
            {
                BoomNum = 2;
            }
        }
	}
	

	void OnDisable()
	{
		// Moves the unit off-screen to y -10 and resets target, named flag and hp bar, so the
		// pooled object starts clean on reuse.
		Tm.position = new Vector3(0,-10.0f,0);
		SetUnitPos(Tm.position);
		Event_Death.Clear();
		TargetX = -100.0f;
		bNamed = false;
		PlayerFind		= false;
		Down			= false;
		
		if(go_Star != null)
		{
			Destroy(go_Star);
		}

		if(sc_HpBar != null)
		{
			sc_HpBar.Hide();
			sc_HpBar = null;
		}

		// Unregistering is skipped when the manager's instance field is null.
		if (Manager.instance_ != null)
		{
		    Manager.Instance.DelZombie(this);
		}
	}

	void OnEnable()
	{	
		// Init runs before SetInfo, so the stats SetInfo computes are not overwritten by the base
		// reset.
		SetUnitPos(Tm.position);
		Tm.localRotation = Quaternion.EulerRotation(0,Random.Range(0,360),0);

		Init();
		SetInfo();
		bMove	= false;
		bFinishMode_Start	= false;
		bItemSiren			=false;
		Down				= false;
		// The block is looked up from the floor derived from the current height and the x
		// position.
		BlockNum			= Manager.Instance.GetBlockNum(Info.GetFloorNum(Tm.position.y),Tm.position.x);
		if(AttackType == EnumList.ZOMBIEATTACK.Jump)
		{
			// Jump attackers get a lunge speed drawn between walk speed minus 1 and walk speed.
			AttackMoveSpeed = Random.Range(MoveSpeed_Walk - 1.0f,MoveSpeed_Walk);
		}

		Manager.Instance.AddZombie(this);

		HideLinkFx();

		// Pending item, fire and lightning coroutines from a previous activation are stopped.
		OnStopCoroutine(co_ItemActive);
		OnStopCoroutine(co_FIreDamage);
		OnStopCoroutine(co_LightingDamage);
	}
	#endregion

	#region Update
	/// <summary>
	/// True means Update runs the full AI. That happens while climbing, when TargetX lies in [x -
	/// ZombieSight, x + 2 * ZombieSight], or when the target is to the left after the player was
	/// found. For example, at x 10 with sight 2, targets from 8 to 14 wake it. A unit left far
	/// enough behind the player is deactivated, but the checks below still run in that frame.
	/// </summary>
	bool UpdateStop_Check()
	{
		if(isClimb())
		{
			return true;
		}

		if(GetDist(Manager.Instance.GetPlayerPosX()) < -Info.ZombieHideDist)
		{
			gameObject.SetActive(false);
		}

		if(TargetX <= Tm.position.x + (ZombieSight * 2) &&
			TargetX >= Tm.position.x - ZombieSight)
		{
			return true;
		}

		if(TargetX < Tm.position.x && PlayerFind == true)
		{
			return true;
		}

		return false;
	}
	
	void Update () 
	{
		// Also runs on the stage-complete screen, not only during play.
		if(!Manager.Instance.isGamePlay() && Manager.Instance.GetMode() != EnumList.MENU.StageComplete)
		{
			return;
		}

		run_TargetX_Update();

		// A sleeping unit only falls and checks its floor when within 5 units of the player, then
		// updates its position and drops PlayerFind.
		if(!UpdateStop_Check())
		{
			if (Info.Distance (Tm.position.x, Manager.Instance.GetPlayerPosX ()) < 5.0f) {
				run_Fall ();
				run_Floor_Check ();
			}

			PositionUpdate ();
			PlayerFind = false;
			return;
		}

		PlayerFind = true;

		run_Fall();
		run_Floor_Check();

		// During an attack only the lunge and position advance, so no new chase or attack starts
		// until the attack state ends.
		if (isAttack()) 
		{
			run_AttackMove ();
			PositionUpdate ();
			return;
		} 
		else if (MainState == EnumList.UNITACTION.stop || MainState == EnumList.UNITACTION.death) 
		{
			PositionUpdate ();
			return;
		}
			
		if(MainState == EnumList.UNITACTION.OrderMove)
		{
			OrderMove();
		}
		else
		{
			TowardPlyer();
		}

		run_ClimbEnd();	
		run_DamageMove();
		
        PositionUpdate();
        run_HeightDeath_Check();
	}

	public void SetNamed()
	{
		bNamed = true;
		SetInfo();
	}

	void SetInfo()
	{
		// The level is doubled for the power and hp curves. The scene index is halved and
		// truncated, so a load-scene number of 5 reads entry 2.
		int StageLvNum		= Manager.Instance.GetStageLv() * 2;
		int LoadSceneNum	= (int)(Info.GetLoadSceneNum( Manager.Instance.GetCurrentStageNum())*0.5f);
        ChrInfo = Resources.Load("Info/Zombie_Easy") as UnitInfo;

        // If the asset is missing, the previous stats stay in place.
        if (ChrInfo == null)
        {
            return;
        }
		Power_Min	= Info.GetZombieLvPower(StageLvNum, (int)ChrInfo.Power[LoadSceneNum].x);
		Power_Max	= Info.GetZombieLvPower(StageLvNum, (int)ChrInfo.Power[LoadSceneNum].y);
		Hp			= Info.GetZombieLvHp(StageLvNum, ChrInfo.Hp[LoadSceneNum]);

		ZombieSight	= Sight;
		WeakPoint_Damage	= 0;
		CurrentHp	= Hp;
		HpAmount	= 1.0f / Hp;
		MoveSpeed	= MoveSpeed_Run+ Random.Range(-0.11f,0.11f);
		bFinishMode	= false;
        
		// Named units get +5 power, triple Hp (Hp_2_0 adds twice the current Hp) and a speed of 2
		// before the list modifiers run.
		if(bNamed == true)
		{
			SetZombieStrong(EnumList.ZOMBIETYPE.Power_0_5);
			SetZombieStrong(EnumList.ZOMBIETYPE.Hp_2_0);
			SetZombieStrong(EnumList.ZOMBIETYPE.Speed_2_0);
		}
		ZombieStrong_Init();
        
		if(Manager.Instance.GetStageLv() == 1)
		{
			ZombieSight += Random.Range(0.8f,1.3f);
		}

		// Power_Max is cut to 10% after all modifiers. For example, 120 becomes 12.
		Power_Max = (int)(Power_Max * 0.1f);
	}
	#endregion
	
	#region OrderMove
	public void SetOrderMove(Vector3 _startPos,Vector3 _targetPos,Vector3 _speed)
	{
		// The direction comes from the current transform position toward the goal, and speed is
		// applied per axis.
		OrderMoveDir	= Vector3.Normalize(_targetPos - Tm.position);
		OrderMoveSpeed	= _speed;
		OrderMovePos	= _targetPos;
		MainStateChange(EnumList.UNITACTION.OrderMove, EnumList.ANIMATIONLIST.baseAni);
	}

	public void OrderMove()
	{
		// Each axis moves on its own until it is within 0.05 of the goal. Only when all three are
		// done does the unit return to idle and drop bMove.
		bool[] FinishArray = new bool[3]{true,true,true};
		if(Mathf.Abs(UnitPos.x - OrderMovePos.x) > 0.05f)
		{
			UnitPos.x += OrderMoveDir.x * OrderMoveSpeed.x * Time.deltaTime;				
			FinishArray[0] = false;
		}
		
		if(Mathf.Abs(UnitPos.y - OrderMovePos.y) > 0.05f)
		{
			UnitPos.y += OrderMoveDir.y * OrderMoveSpeed.y * Time.deltaTime;				
			FinishArray[1] = false;
		}

		if(Mathf.Abs(UnitPos.z - OrderMovePos.z) > 0.05f)
		{
			UnitPos.z += OrderMoveDir.z * OrderMoveSpeed.z * Time.deltaTime;			
			FinishArray[2] = false;
		}

		if(FinishArray[0] && FinishArray[1] && FinishArray[2])
		{
			bMove = false;
			MainStateChange(EnumList.UNITACTION.idle,EnumList.ANIMATIONLIST.baseAni);
		}
	}
	#endregion
	
	#region Event
	
	// ¾ÆÀÌÅÛ ½Ãµå·Î´ö ÇÃ·¹ÀÌ¾î ±ÙÃ³·Î ¹Ì¼â¼ÕÀ» µÎ°³ ¹æÃâ½Ã ÇÃ·¹ÀÌ¾î Ä£ÇÏµµ°¡ ³ôÀº ÇÑ°³·Î ÆÇ´Ü ÈÄ TargetX¿¡ ¼³Á¤
	// TargetX °¡ 0 ÀÌÇÏ ¶Ç´Â °í·Á ´ë»ó±îÁö °¨¾ÈÇØ¼­ -50 ÀÌÇÏÀÎ °÷¿¡¸¸ ÃëÇÏµµ·Ï ¼¼ÆÃ
	public void SetItemSiren(float _x,float _time)
	{
		// The first siren is always accepted. A later one wins only if it is closer: a unit at 10
		// with its current target at 14 and a new x of 7 compares 4 with 3 and takes 7.
		bool check = false;
		if(bItemSiren == true)
		{
			float prev = Tm.position.x - TargetX;
			if(prev < 0) prev *= -1.0f;

			float next = Tm.position.x - _x;
			if(next < 0) next *= -1.0f;
			
			if(prev > next)
			{
				check = true;
			}
		}
		else
		{
			check = true;
		}

		if(check == true)
		{
			TargetX = _x;
			bItemSiren = true;
		}
	}

	public void SetItemSirenEnd()
	{
		bItemSiren = false;
	}
	#endregion
	
	#region Raycast
	protected EnumList.UNITACTION FrontZombie_Check()
	{
		// Casts 0.1 upward from the front ray position against the zombie layer; a hit means
		// another zombie is in front.
		int direction	= Info.GetRaydirInt(Dir, false);
		Vector3 frontRayPos = GetFrontRayPos(Dir,1);
		if(Physics.Raycast(frontRayPos,new Vector3(0,1,0),out RayHit3D,0.1f, Info.CollType_Zombie))
		{
			return EnumList.UNITACTION.stop;
		}

		return EnumList.UNITACTION.run;
	}
	#endregion
	
	#region AI
	void run_TargetX_Update()
	{
		// The previous target is kept so it can be restored if nothing is found this frame.
		float prevX = TargetX;
		float pX = -100.0f;
		
		//°°Àº ÃþÀÌ¸é
		if(Manager.Instance.GetPlayerFloorNum() == FloorNum)
		{
			// On the same floor, the player counts if the block matches or the player was already
			// found. PlayerFindDir records which side the player is on.
			if(bBlockCheck == true)
			{
				if(BlockNum == Manager.Instance.sc_Player.BlockNum || PlayerFind == true)
				{
					pX = Manager.Instance.GetPlayerPosX();
				}
			}
			else
			{
				pX = Manager.Instance.GetPlayerPosX();
			}
			
			if(UnitPos.x <= Manager.Instance.GetPlayerPosX()) 	PlayerFindDir = EnumList.DIR.Right;
			else												PlayerFindDir = EnumList.DIR.Left;
		}
		//²ûÀÎ ÃþÀÌµ¥ ÇÃ·¹ÀÌ¾î°¡ ¹Ù²ï °æ¿ì
		else if(PlayerFind == true && Manager.Instance.GetPlayerFloorNum() < FloorNum)
		{
			// If the player has moved to a lower floor after being found, the target is set 2
			// units ahead on the last known side, so the unit keeps walking that way.
			if(PlayerFindDir == EnumList.DIR.Right)	pX = UnitPos.x + 2.0f;
			else if(PlayerFindDir == EnumList.DIR.Left)	pX = UnitPos.x - 2.0f;
		}		
		
		TargetX = pX;
		
		// Checks NPC types 0 and 1. An NPC on this floor replaces the target if it is closer, but
		// one in another block only counts when bBlockCheck is off.
		for(int i = 0; i < 2; i++)
		{
			EnumList.NPCTYPE type = (EnumList.NPCTYPE)i;
			int npcCount	= Manager.Instance.GetNpcCount(type);
			
			for(int j = 0 ; j < npcCount; j++)
			{
				if(Manager.Instance.GetNpcFloorNum(type,j) == FloorNum)
				{
					if(Manager.Instance.GetNpcBlockNum(type,j) != BlockNum)
					{
						if(bBlockCheck == false)
						{
							if(Info.Distance(Tm.position.x,Manager.Instance.GetNpcPosX(type,j)) <
								Info.Distance(Tm.position.x,TargetX))
							{
								TargetX = Manager.Instance.GetNpcPosX(type,j);
							}
						}
					}
					else if(Info.Distance(Tm.position.x,Manager.Instance.GetNpcPosX(type,j)) <
								Info.Distance(Tm.position.x,TargetX))
					{
						TargetX = Manager.Instance.GetNpcPosX(type,j);
					}
				}
			}
		}
		if(TargetX <= -100.0f)
		{
			TargetX = prevX;
		}
	}

	/// <summary>
	/// True when the player or any NPC is on this unit's floor.
	/// </summary>
	bool run_TargetFloor_Update()
	{
		if(Manager.Instance.GetPlayerFloorNum() == FloorNum)
		{
			return true;
		}
		
		for(int i = 0; i < 2; i++)
		{
			EnumList.NPCTYPE type = (EnumList.NPCTYPE)i;
			int npcCount	= Manager.Instance.GetNpcCount(type);
			
			for(int j = 0 ; j < npcCount; j++)
			{
				if(Manager.Instance.GetNpcFloorNum(type,j) == FloorNum)
				{
					return true;
				}
			}
		}

		return false;
	}
	#endregion
	
	#region UI
	protected void ui_HpUpdate()
	{
		// The bar is only shown or updated within 4 units of the player.
		if(Info.Distance(Manager.Instance.GetPlayerPosX(),Tm.position.x) > 4.0f)
		{
			return;
		}

		if(sc_HpBar == null)
		{
			// The bar is taken from HpList on first use. A negative index means none was handed
			// out, and the next call tries again.
			int i = HpList.Instance.HpInit(Tm,Size.y + 0.1f);

			if(i >= 0)
			{
				sc_HpBar = HpList.Instance.GetHpBar(i);
			}
		}
		
		if(sc_HpBar != null)
		{
			sc_HpBar.HpUpdate(Tm,Size.y + 0.1f, HpAmount * CurrentHp);		
		}
	}
	#endregion
	
	#region Move,KeyFunction
	void TowardPlyer()
	{
		// No chasing while stopped, knocked back or falling.
		if(MainState == EnumList.UNITACTION.stop			||
			MainState == EnumList.UNITACTION.damageMove		||
			MainState == EnumList.UNITACTION.damageMoveFall	||
			MainState == EnumList.UNITACTION.fall)
		{
			return;
		}
		
		float		basePosX = Tm.position.x;

		// Attack and range decisions are only made while not already committed to moving.
		if(bMove == false)
		{
			//¾îµò°¡¿¡ ÇÃ·¹ÀÌ¾î º¸°í Àû¿¡°³
			if(!PlayerFind)
			{
				bool			check = true;
				if(FloorNum == Manager.Instance.GetPlayerFloorNum())
				{
					check = false;
				}
				
				for(int i = 0; i < 2; i ++)
				{
					EnumList.NPCTYPE	type = (EnumList.NPCTYPE)i;
					int			Npccount = Manager.Instance.GetNpcCount(type);
					
					for(int j = 0 ; j < Npccount; j ++)
					{

						if(FloorNum == Manager.Instance.GetNpcFloorNum(type,j))
						{
							check = false;
							break;
						}
					}
				}
				if(check == true)
				{
					return;
				}
			}
			
			// Attacks are allowed when the unit shares a block and floor with the player, or a
			// block with any NPC.
			bool			AttackMode = false;
			if(BlockNum == Manager.Instance.sc_Player.BlockNum && 
				FloorNum == Manager.Instance.sc_Player.FloorNum)
			{
				AttackMode = true;
			}
			
			for(int i = 0; i < 2; i ++)
			{
				if(AttackMode == true)	break;
				EnumList.NPCTYPE	type = (EnumList.NPCTYPE)i;
				int			Npccount = Manager.Instance.GetNpcCount(type);
				for(int j = 0 ; j < Npccount; j ++)
				{
					if(BlockNum == Manager.Instance.GetNpcBlockNum(type,j))
					{
						AttackMode = true;
						break;
					}
				}
			}

			if(AttackMode == true)
			{
				// Each attack type fires only from run or idle and only when GetAttackDistEnter
				// says the target is in reach. The Run type never attacks here.
				if(MainState == EnumList.UNITACTION.run || MainState == EnumList.UNITACTION.idle)
				{
					switch(AttackType)
					{
					case EnumList.ZOMBIEATTACK.Hand:
						if(GetAttackDistEnter(TargetX,basePosX) == true)
						{
							if(Tm.position.x > TargetX)
							{
								SetDIr(EnumList.DIR.Left);
							}
							else
							{
								SetDIr(EnumList.DIR.Right);	
							}
							OnAttack_Hand();
							return;
						}
						break;
					case EnumList.ZOMBIEATTACK.Boom:
						if(GetAttackDistEnter(TargetX,basePosX) == true)				
						{
							OnAttack_Boom(EquipWeapon == EnumList.EQUIPWEAPON.None ? 0.30f : 0.20f);
							return;
						}
						break;
					case EnumList.ZOMBIEATTACK.Run:
						break;
					case EnumList.ZOMBIEATTACK.Jump:
						if(GetAttackDistEnter(TargetX,basePosX) == true)				
						{
							OnAttack_Jump();
							return;
						}
						break;
					case EnumList.ZOMBIEATTACK.JumpCutter:
						if(GetAttackDistEnter(TargetX,basePosX) == true)				
						{
							OnAttack_JumpCutter();
							return;
						}
						break;
					}
				}
			}
			
			
			// Starts walking when the target lies between ZombieSight behind and 6 units ahead;
			// otherwise it stops.
			if(TargetX <= basePosX + 6.0f &&
				TargetX >= basePosX - ZombieSight)
			{
				bMove = true;
			}
			else
			{
				bMove = false;
				MoveStop();
			}
		}
		
		if(bMove == true)
		{
			if(isClimb())	return;
			float		Distance = Tm.position.x - TargetX;
			// Within 90% of AttackDist (0.9 for a distance of 1) the unit drops bMove so the next
			// frame can decide to attack. If the player is on another floor, it halts here
			// instead.
			if(Mathf.Abs(Distance) < AttackDist	* 0.9f)
			{
				bMove	= false;
				if(FloorNum != Manager.Instance.GetPlayerFloorNum())	
				{
					MoveStop();
					return;
				}
			}
			MainStateChange(EnumList.UNITACTION.run,EnumList.ANIMATIONLIST.baseAni);
			if(Tm.position.x > TargetX)
			{
				SetDIr(EnumList.DIR.Left);
			}
			else
			{
				SetDIr(EnumList.DIR.Right);
			}
			// When blocked in front, the unit tries to climb over the obstacle instead of moving.
			if(Front_Check(Dir) == EnumList.UNITACTION.stop)
			{
				ClimbEnd_Check();
				return;
			}
			
			if(bFinishMode_Start == true)
			{
				bFinishMode_Start	= false;
			}
			
			Move(Dir,MoveSpeed);
		}
	}
	
	
	IEnumerator IE_ItemActive(EnumList.ITEMLIST _type,bool _state,float _delay)
	{
		// After the delay, only the Siren item type changes state, and only if the object is still
		// active.
		yield return new WaitForSeconds(_delay);
		
		if(gameObject.activeSelf == true)
		{
			if(_type == EnumList.ITEMLIST.Siren)
			{
				bItemSiren	= _state;
			}
		}
	}
	#endregion
	
	#region ClimbState
	bool ClimbEnd_Check()
	{
		int		direction	= Info.GetRaydirInt(Dir, false);
		float	height		= 0.0f;
		bool[]	RayArray	= new bool[3];
		// Fires three horizontal rays of length Size.x against the background. height keeps the x
		// of the last hit.
		for(int i = 0 ; i < 3 ; i ++)
		{
			Vector3		frontRayPos			= GetFrontRayPos(Dir,i);
			if(Physics.Raycast(frontRayPos,new Vector3(direction,0,0),out RayHit3D,Size.x, Info.CollType_Bg))
			{
				height = RayHit3D.point.x;
				RayArray[i] = true;
			}
		}
		
		// Ray 0 hits and ray 2 misses: the x position snaps to the wall and the climb targets the
		// end height. Both branches do the same thing.
		if(RayArray[0] == true && RayArray[2] == false)
		{
			if(RayArray[1] == true)
			{
				PosX_Attach(height);
				float endY = GetClimbEndY(EnumList.AXISTYPE.Local,FrontRayList[2]);
				OnClimbEnd(endY,1.0f,0.25f);
			}
			else
			{
				PosX_Attach(height);
				float endY = GetClimbEndY(EnumList.AXISTYPE.Local,FrontRayList[2]);
				OnClimbEnd(endY,1.0f,0.25f);
			}
			return true;
		}
		return false;
	}
	
	void OnClimbEnd(float _y,float _timeSpeed,float _moveX)
	{
		// The climb starts 0.25 below the target height; for example, a target of 3 climbs from
		// 2.75 to 3.
		float startY	= _y - 0.25f;
		float endY		= _y;
		OnClimbEnd( startY, endY, _timeSpeed, _moveX);
	}
	#endregion
	
	#region Strong
	void ZombieStrong_Init()
	{
		// Order matters. Hp boosts compound because each uses the current Hp: 100 becomes 200,
		// then 400, after two Hp_1_0 entries. Speed and sight overwrite, so the last entry wins.
		for(int i = 0; i < ZombieStrong.Count;i++)
		{
			SetZombieStrong(ZombieStrong[i]);
		}
	}
	
	void Hp_Add(float _mul)
	{
		// Adds a truncated fraction of the current Hp, then refills CurrentHp and recomputes the
		// bar factor.
		Hp += (int)(Hp * _mul);
		
		CurrentHp = Hp;
		HpAmount	= 1.0f / Hp;
	}
	
	void Power_Add(int _addPower)
	{
		Power_Min = Power_Min + _addPower;
		Power_Max = Power_Max + _addPower;
	}
	
	void SetZombieStrong(EnumList.ZOMBIETYPE _type)
	{
		switch(_type)
		{
		case EnumList.ZOMBIETYPE.Hp_0_1:
			if(bNamed == true)																//¹¦µ¿ÀÌ´Â 2ÃàÀÏ °æ¿ì
			{
				// Named units double Hp. At stage level 0 with AutoMove set, Hp and CurrentHp
				// become 1; otherwise Hp rises by half.
				Hp_Add(1.0f);
			}
			else if(Manager.Instance.GetStageLv() == 0)										//¹ÙÀÌ ±âÁØ ½Ã°£ ÀüÀÎ°æ¿ì
			{
				if(Info.AutoMove == true)		//ºòÀÔ½Ã°£±âÁØÀÏ°æ¿ì Á¶Á¤
				{
					Hp = 1;
					CurrentHp = Hp;
				}
				else
				{
					Hp_Add(0.5f);
				}
			}
			else
			{
				Hp_Add(0.5f);												//±×ÀÌ¿Ü ±âÁØ½Ã°£ÀÌ ¾Æ´Ñ°æ¿ì ÃÖ¼Ò 1.0f
			}
			break;
		case EnumList.ZOMBIETYPE.Hp_1_0:
			Hp_Add(1.0f);
			break;
		case EnumList.ZOMBIETYPE.Hp_1_5:
			Hp_Add(1.5f);
			break;
		case EnumList.ZOMBIETYPE.Hp_2_0:
			Hp_Add(2.0f);
			break;
		case EnumList.ZOMBIETYPE.Hp_3_0:
			Hp_Add(3.0f);
			break;
		case EnumList.ZOMBIETYPE.Power_0_5:
			Power_Add(5);
			break;
		case EnumList.ZOMBIETYPE.Power_1_0:
			Power_Add(10);
			break;
		case EnumList.ZOMBIETYPE.Power_1_5:
			Power_Add(15);
			break;
		case EnumList.ZOMBIETYPE.Power_2_0:
			Power_Add(20);
			break;
		case EnumList.ZOMBIETYPE.Power_3_0:
			Power_Add(30);
			break;
		case EnumList.ZOMBIETYPE.Speed_1_0:
			MoveSpeed = 1.0f;
			break;
		case EnumList.ZOMBIETYPE.Speed_2_0:
			MoveSpeed = 2.0f;
			break;
		case EnumList.ZOMBIETYPE.Speed_3_0:
			MoveSpeed = 3.0f;
			break;
		case EnumList.ZOMBIETYPE.Sight_1_0:
			ZombieSight = 1.0f;
			break;
		case EnumList.ZOMBIETYPE.Sight_2_0:
			ZombieSight = 2.0f;
			break;
		case EnumList.ZOMBIETYPE.Sight_3_0:
			ZombieSight = 3.0f;
			break;
		case EnumList.ZOMBIETYPE.Sight_4_0:
			ZombieSight = 4.0f;
			break;
		case EnumList.ZOMBIETYPE.WeakPoint_Hammer_0:
			// Uses the Hp at the time this entry is applied, so Hp modifiers listed earlier raise
			// it.
			WeakPoint_Damage = (int)(Hp * 0.1f);
			break;
		case EnumList.ZOMBIETYPE.WeakPoint_Hammer_1:
			WeakPoint_Damage = (int)(Hp * 0.1f);
			break;
		case EnumList.ZOMBIETYPE.FinshMode_0:
			FinishModeNum = 0;
			bFinishMode	= true;
			FinishModeStartHp = (int)(Hp * 0.5f);
			break;
		case EnumList.ZOMBIETYPE.FinshMode_1:
			FinishModeNum = 1;
			bFinishMode	= true;
			FinishModeStartHp = (int)(Hp * 0.4f);
			break;
		case EnumList.ZOMBIETYPE.Power_5per:
			// Raises both power bounds to at least 5% of the player's Hp plus the player's Def.
			// For example, Hp 500 and Def 10 give 35.
			int power_5_per = (int)(Manager.Instance.sc_Player.Hp * 0.05f) + Manager.Instance.sc_Player.Def;
			if(Power_Max < power_5_per)		Power_Max = power_5_per;
			if(Power_Min < power_5_per)		Power_Min = power_5_per;
			break;
		case EnumList.ZOMBIETYPE.Power_7per:
			int power_7_per = (int)(Manager.Instance.sc_Player.Hp * 0.07f) + Manager.Instance.sc_Player.Def;
			if(Power_Max < power_7_per)		Power_Max = power_7_per;
			if(Power_Min < power_7_per)		Power_Min = power_7_per;
			break;
		case EnumList.ZOMBIETYPE.Power_10per:
			int power_10_per = (int)(Manager.Instance.sc_Player.Hp * 0.10f) + Manager.Instance.sc_Player.Def;
			if(Power_Max < power_10_per)		Power_Max = power_10_per;
			if(Power_Min < power_10_per)		Power_Min = power_10_per;
			break;
		}
	}
	#endregion
	
	#region Spawn
	public void OnSpawn(float _delay, EnumList.ANIMATIONLIST _spawnAni)
	{
		// Faces right, holds the stop state while spawn01 plays from its start, then returns to
		// idle after the delay. The handle is kept in co_MainChange so finish mode can cancel it.
		Tm.localRotation	= Info.GetRotationDir(EnumList.DIR.Right); 
		MainStateChange(EnumList.UNITACTION.stop,_spawnAni);
		sc_UnitAnimation.Play("spawn01",0,0.0f);
		co_MainChange = IE_MainStateChange(EnumList.UNITACTION.idle,_delay);
		StartCoroutine(co_MainChange);
	}
	#endregion
	
	#region LinkFx
	void AddLinkFx(GameObject _go)
	{
		go_LinkFxList.Add(_go);
	}
	void HideLinkFx()
	{
		// Null entries are skipped. Each effect is hidden and reparented to the pool root before
		// the list is cleared.
		for(int i = 0; i < go_LinkFxList.Count; i ++)
		{
			if(go_LinkFxList[i] != null)
			{
				go_LinkFxList[i].SetActive(false);
				go_LinkFxList[i].transform.parent = PoolManager.Instance.tm_Unit;
			}
		}

		go_LinkFxList.Clear();
	}
	#endregion

	#region AttackMove
	void run_AttackMove()
	{
		if(bAttackMove == false)
		{
			return;
		}

		// A blocked front pauses the lunge without advancing its timer.
		if(Front_Check(Dir) == EnumList.UNITACTION.stop)
		{
			return;
		}

		AttackMoveTime += Time.deltaTime;
		Move(Dir,AttackMoveSpeed);

		if(AttackMoveTime >= AttackMoveStopTime)
		{			
			bAttackMove = false;
		}
	}

	void OnAttackMove(float _delay,float _stopTime)
	{
		// A second lunge request is ignored while one is already active.
		if(bAttackMove == true)
		{
			return;
		}
		StartCoroutine(IE_AttackMove(_delay,_stopTime));
	}

	IEnumerator IE_AttackMove(float _delay,float _stopTime)
	{
		yield return new WaitForSeconds(_delay);
		
		// The lunge only starts if the unit is still active after the delay.
		if(gameObject.activeSelf == true)
		{
			bAttackMove = true;
			AttackMoveTime	= 0.0f;
			AttackMoveStopTime = _stopTime;			
		}
	}
	#endregion

	#region Attack
	
	void OnAttack_Boom(float _power)
	{
		if(MainState == EnumList.UNITACTION.stop || MainState == EnumList.UNITACTION.death)
		{
			return;
		}

		if(isAttack() == true)
		{
			return;
		}
		
		// Damage equals a fraction of the player's max Hp plus the player's Def. With max Hp 1000,
		// a fraction of 0.3 and Def 5 that gives 305, rolled up to 315. The unit then kills
		// itself.
		GameObject go = PoolManager.Instance.Show_ObjectPool_Go("SkillMesh_ZombieBoom_0" + BoomNum,Tm.position);
        int power = (int)(Manager.Instance.GetPlayerHpMax() * _power) + Manager.Instance.sc_Player.Def;
		go.GetComponent<DamageCollBox> ().Set (0.1f, power, power + 10);
		DamageKill();
		Manager.Instance.OnCameraShake(EnumList.CAMERASHAKE.strong,true);
	}
	
	void OnAttack_Hand()
	{
		if(OnAttack() == true)
		{
			// A hand attack checks its hit box 0.1 s after the swing starts.
			OnHit(0.1f);
		}
	}

	void OnAttack_Jump()
	{
		if(OnAttack() == true)
		{
			// Jump lunges after 0.2 s for 0.4 s and checks the hit at 0.2 s; JumpCutter lunges and
			// checks at once for 0.2 s.
			OnAttackMove(0.2f,0.4f);
			OnHit(0.2f);
		}
	}	
	
	void OnAttack_JumpCutter()
	{
		if(OnAttack() == true)
		{
			OnAttackMove(0.0f,0.2f);
			OnHit(0.0f);
		}
	}
	
	bool OnAttack()
	{
		// Shared attack start. It is refused while stopped, dead or already attacking; otherwise
		// it cancels any lunge, restarts the attack-state coroutine and schedules a return to idle
		// after 1 s.
		if(MainState == EnumList.UNITACTION.stop || MainState == EnumList.UNITACTION.death)
		{
			return false;
		}

		if(isAttack() == true)
		{
			return false;
		}

		ec				= true;
		bAttackMove = false;
		if(co_Attack != null)
		{
			StopCoroutine(co_Attack);
		}
		sc_UnitAnimation.Play("attack01", 0, 0.0f);
		co_MainChange = IE_MainStateChange(EnumList.UNITACTION.idle,1.0f);
		StartCoroutine(co_MainChange);

		co_Attack = IE_AttackState(false,0.0f,1.0f);
		StartCoroutine(co_Attack);
		
		return true;
	}
	
	IEnumerator IE_OnHit(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		if(gameObject.activeSelf == true)
		{
			Vector2 AttackBoxMin = new Vector2(tm_AttackPoint.position.x - AttackBoxSize.x, 
												tm_AttackPoint.position.y - AttackBoxSize.y);
			Vector2 AttackBoxMax = new Vector2(tm_AttackPoint.position.x + AttackBoxSize.x, 
												tm_AttackPoint.position.y + AttackBoxSize.y);
			Vector4 CollSize = Manager.Instance.GetPlayerCollBoxSize();

			if (Info.GetBoxColl (
					AttackBoxMin,
					AttackBoxMax, 
					new Vector2 (CollSize.x, CollSize.y), 
					new Vector2 (CollSize.z, CollSize.w))) {
                // Integer Random.Range excludes its maximum, so the +1 makes Power_Max reachable.
                int power = Random.Range(Power_Min, Power_Max + 1);
                Manager.Instance.Damage(power,Dir);
			} 
			else if(AttackType == EnumList.ZOMBIEATTACK.Jump || AttackType == EnumList.ZOMBIEATTACK.JumpCutter) 
			{
				// A jump attack that misses while still lunging checks again 0.05 s later and ends
				// this pass, skipping the NPC checks.
				if(bAttackMove == true)
				{
					OnHit(0.05f);
					yield break;
				}
			}

			// Every NPC whose box overlaps the attack box takes its own damage roll.
			for(int i = 0 ; i < 2; i ++)
			{
				EnumList.NPCTYPE type = (EnumList.NPCTYPE)i;
				int Npccount = Manager.Instance.GetNpcCount(type);
				for(int j = 0 ; j < Npccount; j ++)
				{
					CollSize = Manager.Instance.GetCollBoxSize(type,j);
					
					if (Info.GetBoxColl (
						AttackBoxMin,
						AttackBoxMax, 
						new Vector2 (CollSize.x, CollSize.y), 
						new Vector2 (CollSize.z, CollSize.w))) 
					{
                        int power = Random.Range(Power_Min, Power_Max + 1);
                        Manager.Instance.NpcDamage(type, j, power,Dir);
					}
				}
			}
		}
	}
	
	void OnHit(float _delay)
	{
		StartCoroutine(IE_OnHit(_delay));
	}
	
	//Hand
	bool GetAttackDistEnter(float _targetX,float _currentX)
	{
		// Within 0.3 of the target counts as in range. Otherwise a 5-unit ray is cast from one
		// unit behind toward the target at the FrontRayList[1] height. If it hits anything, the
		// target must lie ahead in the facing direction within AttackDist.
		int direction	= _currentX < TargetX ? 1 : -1;
		Vector3 rayPos	= Tm.position + new Vector3(direction * -1,FrontRayList[1],0);
		
		if(Mathf.Abs((_currentX + 100.0f) - (TargetX + 100.0f)) < 0.3f)
		{
			return true;
		}
		
		if(Physics.Raycast(rayPos,new Vector3(direction,0,0),out RayHit3D,5.0f))
		{
			if(Dir == EnumList.DIR.Right)
			{
				if(_targetX >= _currentX && _targetX < _currentX + AttackDist)
				{
					return true;
				}
			}
			else if(Dir == EnumList.DIR.Left)
			{
				if(_targetX <= _currentX && _targetX >= _currentX - AttackDist)
				{
					return true;
				}
			}
		}
		
		return false;
	}
	#endregion

	#region DamageState
    public virtual void Damage(float _targetX,int _damage,float _stopDelay)
	{
		if(StunActive == false)
		{
			_stopDelay = 0.0f;
		}

		// Being hit widens sight to 10, so the unit reacts from much farther away.
		ZombieSight = 10.0f;
        // The weak-point bonus is added to the damage applied, but the damage icon below shows
        // only _damage.
        base.Damage(_damage + WeakPoint_Damage, _stopDelay);
		Vector3		iconPos = Tm.position;
		if(CurrentHp <= 0)
		{
			Death();
		}
		else
		{
			Manager.Instance.OnCameraShake(0.01f,0.3f,false);
			// Shows the finish hint once hp crosses the threshold while finish mode has not
			// started.
			if(bFinishMode == true && CurrentHp <= FinishModeStartHp && isFinishMode() == false)
			{
				Manager.Instance.ShowFinishHintIcon(Tm,Size.y,6.0f);
			}
		}
		ui_HpUpdate();
        Manager.Instance.ShowIconDamage(new Vector3(iconPos.x,iconPos.y + Size.y * 0.7f,iconPos.z), _damage);
		bMove = true;
		GameObject go = PoolManager.Instance.Show_Object("fx_damage01", Tm.position);
		go.SetActive(true);
		go.transform.localScale = Vector3.one;
		// The hit effect is turned left when the damage source is to the left of the unit.
		if(_targetX < UnitPos.x)
		{
			go.transform.localRotation = Info.GetRotationDir(EnumList.DIR.Left);
		}
	}
	
	
	public void OnElectricDamage(int _power,float _delay)
	{
		// Ignored while stopped or when the unit cannot be stunned.
		if(MainState == EnumList.UNITACTION.stop)
		{
			return;
		}

		if(StunActive == false)
		{
			return;
		}

		Vector3 pos = Tm.position;
		pos.y += Size.y * 0.5f;
		PoolManager.Instance.Show_Object("fx_ElectricDamage_01",Tm.position);

		if(StunActive == false)
		{
			_delay = 0.0f;
		}

        base.Damage(_power, _delay);
	}
	
	public void OnFireDamage(int _power, float _delay)
	{
		// A new fire source replaces the pending tick rather than stacking.
		if(co_FIreDamage != null)
		{
			MJ_StopCoroutine(co_FIreDamage);
		}
		co_FIreDamage = IE_FireDamage(_power,_delay);
		MJ_StartCoroutine(co_FIreDamage);
	}
	
	IEnumerator IE_FireDamage(int _power, float _delay)
	{
		yield return new WaitForSeconds(_delay);
		if(gameObject.activeSelf == true)
		{
			Damage(Manager.Instance.GetPlayerPosX(),_power,0.0f);

			GameObject go 		= PoolManager.Instance.Show_Object("fx_FireDamage_01",Tm.position);
			go.SetActive(true);
			go.transform.parent	= Tm;
			AddLinkFx(go);
			
			Info.TransformLocalReset(go.transform);
			// Re-arms itself every _delay while hp remains, so burning lasts until death or until
			// a new fire source replaces it.
			if(CurrentHp > 0)
			{
				OnFireDamage(_power,_delay);
			}
		}
	}
	
	public void OnLightingDamage(int _damage,float _delay,float _stun)
	{
		// The tick count is reset so each new lightning strike gets a full chain.
		LightingDamageNum = 0;
		LightingDamage (_damage, _delay, _stun);
	}
	
	void LightingDamage(int _damage,float _delay,float _stun)
	{
		if(co_LightingDamage != null)
		{
			MJ_StopCoroutine(co_LightingDamage);
		}

		co_LightingDamage = IE_LightingDamage(_damage,_delay,_stun);
		MJ_StartCoroutine(co_LightingDamage);
	}
	
	IEnumerator IE_LightingDamage(int _power,float _delay,float _stun)
	{
		yield return new WaitForSeconds(_delay);
		if(gameObject.activeSelf == true)
		{
			LightingDamageNum ++;
			GameObject go 		= PoolManager.Instance.Show_Object("fx_ElectricDamage_02",Tm.position);
			go.transform.parent	= Tm;
			AddLinkFx(go);

			Damage(Manager.Instance.GetPlayerPosX(),_power,_stun);

			// Continues while the count is 5 or less, so a chain deals 6 ticks: the 6th tick
			// raises the count to 6 and stops.
			if(LightingDamageNum <= 5)
			{
				LightingDamage(_power,_delay,_stun);
			}
		}
	}
	
	public void DamageKill()
	{
		if(MainState == EnumList.UNITACTION.death)
		{
			return;
		}

		// The two-argument base Damage drops hp below zero before Death runs.
		Damage(CurrentHp + 1,0.0f);
		Death();		
		
	}
	
	public void DamageKill(float _deley)
	{
		if(MainState == EnumList.UNITACTION.death)
		{
			return;
		}
		
		// A delayed kill that only happens if the unit is still active when the delay ends.
		MJ_StartCoroutine(IE_DamageKill(_deley));
	}
	
	IEnumerator IE_DamageKill(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		if(gameObject.activeSelf == true)
		{
			DamageKill();
		}
	}

	void Death()
	{
		Sound.Instance.Play(Sound.SOUNDMENU.Death_Zombie_0);
		// Callbacks run once and are cleared, so a later Death call cannot repeat them.
		for(int i = 0 ; i < Event_Death.Count; i ++)
		{
			if(Event_Death[i] != null)
			{
				Event_Death[i]();
			}
		}
		Event_Death.Clear();
		EnumList.DIR dir = (EnumList.DIR)(Dir == EnumList.DIR.Left ? 2 :1);
		int money = 1;
		
		// Finish-mode kills pay 7 or 20 depending on FinishModeNum; other kills pay 1.
		if(isFinishMode() == true)
		{
			if(FinishModeNum == 0)
			{
				money	= 7;
			}
			else if(FinishModeNum == 1)
			{
				money =	20;
			}
		}

		Manager.Instance.ShowIconMoney(new Vector3(Tm.position.x,Tm.position.y + Size.y * 0.7f,Tm.position.z),money);
		OnStopCoroutine(co_Death);
		string deathFx = "fx_death01";

		if(isFinishMode() == true)
		{
			// A finish-mode kill resets the time scale to 1 and uses the second death effect.
			Time.timeScale = 1;
			deathFx = "fx_death02";
			bFinishMode_Start = false;
		}

		GameObject go = PoolManager.Instance.Show_Object(deathFx, Tm.position);
		go.SetActive(true);
		go.transform.rotation = Info.GetRotationDir(dir);

		// Deactivating runs OnDisable right away, which unregisters the unit and moves it to y -10
		// before base.Death runs. The effect was already placed at the death position.
		gameObject.SetActive(false);
		Manager.Instance.OnCameraShake(0.03f,0.3f,true);
		Manager.Instance.Add_Ahm_ZombieKillCount();
		base.Death();
	}
	#endregion
	#region FinishMode
	
	void run_HeightDeath_Check()
	{
		if(MainState == EnumList.UNITACTION.death)
		{
			return;
		}

		// Falling below y -2 only deactivates the unit, with no Death, callbacks or money.
		if(Tm.position.y < -2.0f)
		{
			gameObject.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// True only when finish mode is enabled, has not started, and hp is at or below the threshold.
	/// </summary>
	public bool FinishMode_Check()
	{
		if(bFinishMode == false)					//ÇÇ´Ï½Ã ¸ðµå°¡ ¾Æ´Ô
		{
			return false;
		}

		if(bFinishMode_Start == true)					//ÀÌ¹Ì ÇÇ´Ï½Ã ¸ðµå ½ÇÇàÁß
		{
			return false;
		}
		
		if(CurrentHp <= FinishModeStartHp)			//ÇÇ´Ï½Ã¸ðµå ÀÏ°æ¿ì
		{
			return true;
		}

		return false;
	}
	
	public bool isFinishMode()
	{
		return bFinishMode_Start;
	}
	
	public void OnFinishModeStart()
	{
		bFinishMode_Start = true;
		// Cancels any pending return to idle, holds the finish animation and icon for 5 s, then
		// returns to idle unless the unit is killed first.
		OnStopCoroutine(co_MainChange);
		MainStateChange(EnumList.UNITACTION.stop,EnumList.ANIMATIONLIST.finish01_start);
		Manager.Instance.ShowFinishIcon(Tm,Size.y,5.0f);
		co_MainChange = IE_MainStateChange(EnumList.UNITACTION.idle,5.0f);
		MJ_StartCoroutine(co_MainChange);
	}
	#endregion

	public void NoStun_DamageMoveEvent()
	{
		// Used as the damage-move end callback for units that cannot be stunned, returning them
		// straight to idle.
		MainStateChange(EnumList.UNITACTION.idle, EnumList.ANIMATIONLIST.baseAni);
	}

	public void OnDamageMove(float _targetPosX, float _speed)
	{
		// Non-stunnable units pass an end callback so they go back to idle when the knockback
		// ends.
		if (!StunActive) {
			 base.OnDamageMove (_targetPosX, _speed, NoStun_DamageMoveEvent);
		} else {

			base.OnDamageMove (_targetPosX,_speed);
		}
	}

	public void OnDamageMove(float _targetPosX, float _speed, Delegate_Void _endEvent)
	{
		base.OnDamageMove (_targetPosX, _speed, _endEvent);
	}
}
