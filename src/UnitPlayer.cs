/*
 * Runs the player character each frame and turns input into movement, gunfire, hammer swings and
 * item use. When play is not stopped, Update does three things. It rebuilds left and right lists
 * of active zombies and enemy NPCs on the same floor, sorted nearest first. It advances jump, fall
 * and climb handling, floor tracking and height death. It ticks the armor heal, reload and speech
 * timers and moves the camera. The input entry points (Move, OnJump, Attack, OnHammer, OnItem,
 * TriggerItemAction) read those lists and cast rays to choose targets. They then pass damage,
 * effects and HUD updates to Manager, PoolManager, Sound and XInput. SetGunStat, SetHammerStat,
 * SetArmorStat and SetItemStat fill the values these paths read. Cooldowns are bool flags that
 * delayed coroutines started through MJ_StartCoroutine clear again.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using EnumList;

public class UnitPlayer : UnitBase {

	public	ChrInfo			ChrBaseInfo;
	public	ShowPlay		sc_ShowPlay;
	public	Transform		tm_AimPoint;

	public	bool			bBtnAttack;

	public	GameObject		go_fx_Move;

	// 해머
	protected	bool				ed;
	protected	IEnumerator			co_Hammer;
	protected	IEnumerator			co_HammerObjHit;

	// 아이템
	protected	bool				bItem;
	protected	IEnumerator			co_Item;

	// 스탯
	protected	int[]				Power_Min			= new int[]{0, 1};
	protected	int[]				Power_Max			= new int[]{0, 1};

	protected	int					CurrentMagazine;
	/// <summary>
	/// Gun number per button, 0 to 6. Attack uses it to pick the animation set, sound, impact
	/// effect and hit routine.
	/// </summary>
	protected	int[]				GunNum				= new int[]{0, 1};
	/// <summary>
	/// Seconds each shot holds the attack state. Bullet_Update also shows the load icon when this
	/// is above 0.5.
	/// </summary>
	protected	float[]				GunDelay			= new float[2];
	protected	float[]				GunStun				= new float[2];
	/// <summary>
	/// Full magazine size per button, the ceiling for CurrentBulletCount and the base for reload
	/// fractions.
	/// </summary>
	protected	int[]				BulletCount			= new int[2];
	[HideInInspector]
	public		int[]				CurrentBulletCount	= new int[2];

	protected	int					Magazine			= 1;
	protected	float				GunLoad				= 1.0f;
	/// <summary>
	/// Rounds taken per Attack. SetGunStat forces it and Magazine back to 1.
	/// </summary>
	protected	int					ShotCount			= 1;

	protected	HAMMERTYPE			HammerType;
	/// <summary>
	/// The hammer values come from SetHammerStat. HammerDelay and HammerExtent are reset to 1
	/// there.
	/// </summary>
	protected	int					HammerPower_Min		= 1;
	protected	int					HammerPower_Max		= 1;
	protected	int					HammerDoorPower		= 1;
	protected	float				HammerDelay			= 1.0f;
	/// <summary>
	/// Reach used when GetHammerAttack picks units out of the near lists by absolute GetDist.
	/// </summary>
	protected	float				HammerExtent		= 1.0f;
	protected	float				HammerStun			= 1.0f;
	/// <summary>
	/// For a Heal hammer it is the HP restored per hit. For a Bullet hammer it is the reload
	/// percentage.
	/// </summary>
	protected	int					HammerEtcPower;
	/// <summary>
	/// Counts Bullet-type hammer hits. It is reset to 0 once it passes Info.HammerGunLoadAmount.
	/// </summary>
	protected	int					HammerBulletAmount;

	[HideInInspector]
				public		int					Def					= 1;

	protected	ARMORTYPE			ArmorType;
	/// <summary>
	/// HP restored per tick by run_AutoHeal, used only while ArmorType is AutoHeal.
	/// </summary>
	protected	int					AutoHeal			= 100;
	/// <summary>
	/// Fraction of BulletCount that run_AutoGunReload refills per tick when ArmorType is
	/// AutoReload.
	/// </summary>
	protected	float				AutoGunReloadValue;

				EnumList.ITEMTYPE	ItemType			= EnumList.ITEMTYPE.None;
	/// <summary>
	/// For item numbers 0 and 1 these are fractions. Otherwise they are raw values. See
	/// SetItemStat.
	/// </summary>
	protected	float				ItemPower_Min		= 1f;
	protected	float				ItemPower_Max		= 1f;
	/// <summary>
	/// Seconds that OnItem stays locked after a use.
	/// </summary>
	protected	float				ItemTime			= 20f;
	protected	int					ItemEtc				= 1;

	// enemy
	protected	List<UnitZombie>			ZombieLNearList			= new List<UnitZombie>();
	protected	List<UnitZombie>			ZombieRNearList			= new List<UnitZombie>();
	/// <summary>
	/// Scratch buffer that the sort writes into before copying back into the list.
	/// </summary>
	protected	List<UnitZombie>			ZombieNearCheckList		= new List<UnitZombie>();
	protected	List<UnitNpc>				NpcEnemyLNearList		= new List<UnitNpc>();
	protected	List<UnitNpc>				NpcEnemyRNearList		= new List<UnitNpc>();
	/// <summary>
	/// Same scratch role for the NPC list sort.
	/// </summary>
	protected	List<UnitNpc>				NpcEnemyNearCheckList	= new List<UnitNpc>();

	/// <summary>
	/// Chooses which collider tags, "Enemy", "Human" or both, the gun direction and front checks
	/// accept.
	/// </summary>
	protected	NPCTYPE						TargetTag				= NPCTYPE.Enemy;

				/// <summary>
				/// Impact effect pool names indexed by gun number. The seven entries cover guns 0
				/// to 6.
				/// </summary>
				string[]					ShowFx_attack_w			= new string[]{"fx_weapon0_hit", "fx_weapon0_hit", "fx_weapon0_hit",
																	"fx_weapon0_hit", "fx_weapon0_hit", "fx_weapon0_hit", "fx_ElectricDamage_01"};

	/// <summary>
	/// Set by Front_Check when it detects a pushable block ahead. Read by Push to get the push
	/// speed.
	/// </summary>
	protected	PushObj						sc_PushObj;

	// 점프
	protected	float						ClimbUpHeight		= 0.5f;

	// Speech
	protected	bool						bSpeech;
	/// <summary>
	/// Seconds since OnSpeech. run_Speech clears bSpeech after 3.
	/// </summary>
	protected	float						SpeechTime;

	// Run_Show_Info
	public		Info_ShowInfo				ShowInfo_Run;

				/// <summary>
				/// These timers add up Time.deltaTime until they pass their Info thresholds.
				/// </summary>
				float						AutoHealTime;
				float						AutoGunReloadTime;
				/// <summary>
				/// Reload fraction shared with Event_GunReload_0 and Event_GunReload_1. The
				/// callbacks read whatever value was written last before they run.
				/// </summary>
				float						EventGunReloadValue;

	//////////////////////////////////////////////////
	// 상속 시작
		void Start() {
			base.Start( );

			// Falls back to a named hand bone when no aim transform was set in the inspector.
			AimPoint_Init( );
		}

		protected virtual void Update() {
			// A player stop freezes the whole update. When the game is not in play, only
			// StageComplete carries on: it walks the player right every frame and then runs the
			// rest of Update.
			if( Manager.Instance.isPlayerStop( ) ) return;
			if( !Manager.Instance.isGamePlay( ) ) {
				// 클리어
				if( Manager.Instance.GetMode( ) == MENU.StageComplete ) {
					Move( DIR.Right );
				} else {
					return;
				}
			}

			// A dead player skips all logic and sinks at 1 unit per second while still above the
			// background point hit by a 10-unit ray cast down from half a unit above the feet.
			if( MainState == UNITACTION.death ) {
				Vector2 startPos = Tm.position;
				startPos.y += 0.5f;
				if( Physics.Raycast( startPos, new Vector3( 0f,-1f,0f ), out RayHit3D, 10f, Info.CollType_Bg ) ) {
					if( Tm.position.y > RayHit3D.point.y ) {
						Tm.Translate( 0f, -1f * Time.deltaTime, 0f );
					}
				}
				return;
			}

			// The near-unit lists are rebuilt first, so movement checks and any attack input
			// handled later see this frame's targets. PositionUpdate runs after the jump, fall and
			// climb steps and before FloorNum_Update and the height-death check.
			PlayerStartTime		+= Time.deltaTime;

			// Zombie Player Check
			run_Zombie_PlayerPosCheck( );
			// NpcEnemy Player Check
			run_NpcEnemy_PlayerPosCheck( );
			// jump
			run_Jump( );
			// Fall
			run_Fall( );
			// run_Raycheck
			run_RayCheckTime( );
			// Floor Check
			run_Floor_Check( );
			// ClimbUp
			run_ClimbUp( );
			// ClimbEnd
			run_ClimbEnd( );
			// Sync Pos Calter
			PositionUpdate( );
			// FloorNum
			FloorNum_Update( );
			// Height Death
			run_HeightDeath_Check( );
			// AutoHeal
			run_AutoHeal( );
			// AutoGunReload
			run_AutoGunReload( );
			
			// Speech
			run_Speech( );
			// End FloorNum Posx
			run_SetPlayerFoorEndPosX( );
			// Run_Show
			if( MainState == UNITACTION.run ) {
				// The move effect is shown only while MainState is run.
				go_fx_Move.SetActive(true);
			} else {
				go_fx_Move.SetActive(false);
			}

			// Camera Move
			if( !Info.AutoMove ) {
				// The camera follows here only when Info.AutoMove is off.
				// run_IngameCameraPosUpdate itself also skips the running state.
				run_IngameCameraPosUpdate( );
			}
		}
	// 상속 끝
	//////////////////////////////////////////////////

	public void Init() {
		// Stops pending hammer, object-hit and item coroutines and clears their flags, so a reused
		// unit starts with no cooldowns.
		base.Init( );

		OnStopCoroutine( co_Hammer );
		OnStopCoroutine( co_HammerObjHit );
		OnStopCoroutine( co_Item );

		ed					= false;
		bItem				= false;
		bSpeech				= false;
	}

	// 풀링을 위한 비활성화 처리..
	void OnDisable() {
		// Resets the transform to the origin whenever the object is disabled.
		Tm.position = new Vector3( 0, 0, 0);
	}

	void run_HeightDeath_Check() {
		if( MainState == UNITACTION.death ) return;

		// Falling below y = -2 kills the player. The death check at the top returns first, so
		// Death runs only once.
		if( Tm.position.y < -2f ) {
			Death( );
		}
	}

	void run_SetPlayerFoorEndPosX() {
		// Reports this floor and x to Manager every frame.
		Manager.Instance.SetPlayerFoorEndPosX( FloorNum, UnitPos.x );
	}

	// 스텟 호출 해서 세팅 해 줌
	public void SetGunStat( int _weaponBtnNum, int _gunNum, float[]  _stat ) {
		// The stat layout is [0] min power, [1] max power, [2] delay, [3] magazine size, [4] stun.
		// Integer slots are truncated, so 12.9 becomes 12. Ammo is refilled to the new magazine
		// size.
		GunNum[_weaponBtnNum]				= _gunNum;
		Power_Min[_weaponBtnNum]			= (int)_stat[0];
		Power_Max[_weaponBtnNum]			= (int)_stat[1];

		GunDelay[_weaponBtnNum]				= _stat[2];

		BulletCount[_weaponBtnNum]			= (int)_stat[3];
		CurrentBulletCount[_weaponBtnNum]	= BulletCount[_weaponBtnNum];

		GunStun[_weaponBtnNum]				= _stat[4];

		ShotCount							= 1;
		Magazine							= 1;
		CurrentMagazine						= Magazine;
		
		// HUD counters are touched only for the Player unit type.
		if( (int)Type == (int)UNITTYPE.Player ) {
			Manager.Instance.SetBulletCount_Init( _weaponBtnNum, BulletCount[_weaponBtnNum] );
			Manager.Instance.Bullet_Init( _weaponBtnNum, CurrentBulletCount[_weaponBtnNum] );
			Manager.Instance.Magazine_Update( 0, 0 );
		}
	}
	// 해머
	public void SetHammerStat( int _hammerNum, float[]  _stat ) {
		// The stat layout is [0] min power, [1] max power, [2] extra power, [3] stun, [4] door
		// power. _hammerNum is cast straight to HAMMERTYPE.
		HammerPower_Min			= (int)_stat[0];
		HammerPower_Max			= (int)_stat[1];
		HammerDelay				= 1f;
		HammerEtcPower			= (int)_stat[2];
		HammerExtent			= 1f;
		HammerStun				= _stat[3];
		HammerDoorPower			= (int)_stat[4];

		HammerType				= (HAMMERTYPE)_hammerNum;

		if( (int)Type == (int)UNITTYPE.Player ) {
			// The hammer load meter is switched on only for the Bullet hammer.
			if( HammerType == HAMMERTYPE.Bullet ) {
				Manager.Instance.SetHammerGunLoad_Init( true );
			} else {
				Manager.Instance.SetHammerGunLoad_Init( false );
			}
		}

		switch( HammerType ) {
			case HAMMERTYPE.Base:	break;
			case HAMMERTYPE.Fire:	break;
			case HAMMERTYPE.Heal:	break;
			case HAMMERTYPE.Light:	break;
			case HAMMERTYPE.Bullet:	break;
		}
	}
	// 아머
	public virtual void SetArmorStat( int _armorNum, float[]  _stat ) {
		// The stat layout is [0] max HP, [1] defense, [2] a slot shared by AutoHeal and the reload
		// fraction. Current HP is refilled to the new maximum.
		Hp						= (int)_stat[0];
		Def						= (int)_stat[1];
		AutoHeal				= (int)_stat[2];
		// A zero in slot 2 falls back to a 0.1 reload fraction.
		AutoGunReloadValue		= _stat[2] == 0 ? 0.1f : _stat[2];

		CurrentHp				= Hp;

		Manager.Instance.Hp_Init( Hp );

		ArmorType				= (ARMORTYPE)_armorNum;

		switch( ArmorType ) {
			case ARMORTYPE.Base: break;
			case ARMORTYPE.AutoHeal:	break;
		}
	}
	// 아이템
	public virtual void SetItemStat( int _itemNum, float[]  _stat ) {
		// Item numbers 0 and 1 give their powers as percentages, so 30 becomes 0.3. Other items
		// keep the raw numbers.
		if( _itemNum == 0 || _itemNum == 1 ) {
			ItemPower_Min		= _stat[0] * 0.01f;
			ItemPower_Max		= _stat[1] * 0.01f;
		} else {
			ItemPower_Min		= _stat[0];
			ItemPower_Max		= _stat[1];
		}

		ItemTime				= _stat[2];
		// ItemEtc is passed on to the mine by the Boom item.
		ItemEtc					= (int)_stat[3];
		ItemType				= (EnumList.ITEMTYPE)_itemNum;
	}


	// Bullet_Update
	bool Bullet_Update(int _weaponBtnNum, int _useBulletCount) {
		// Spends _useBulletCount rounds from the given button. It returns false without spending
		// when the magazine is already empty. Count icons are not drawn while speech is active.
		if( !isSpeech( ) ) {
			Manager.Instance.ShowIconBulletCount( Tm, Size.y, CurrentBulletCount[_weaponBtnNum], _weaponBtnNum );
			if( HammerType == HAMMERTYPE.Bullet ) {
				Manager.Instance.SetHammerGunLoad( HammerBulletAmount );
			}
		}

		// An empty trigger still enters the attack state for GunDelay, the same as a real shot,
		// and then reports failure to Attack.
		if( CurrentBulletCount[_weaponBtnNum] <= 0) {
			// 공격속도 만큼 공격상태를 유지하도록 한다..
			SetAttackState( true, 0f);
			co_Attack		= IE_AttackState( false, 0f, GunDelay[_weaponBtnNum] );
			MJ_StartCoroutine( co_Attack );

			return false;
		} else {
			// The check happens before the subtraction, so a shot that needs more rounds than
			// remain still fires and the count is clamped to 0.
			CurrentBulletCount[_weaponBtnNum]	-= _useBulletCount;

			if( CurrentBulletCount[_weaponBtnNum] < 0 ) {
				CurrentBulletCount[_weaponBtnNum]	= 0;
			}
			// The reload icon is shown only for slow guns, those with a delay over 0.5 seconds.
			if( GunDelay[_weaponBtnNum] > 0.5f ) {
				Manager.Instance.ShowIconGunLoad( Tm, Size.y, CurrentBulletCount[_weaponBtnNum], _weaponBtnNum, GunDelay[_weaponBtnNum]);
			}

			// HUD ammo is updated only for the Player unit type.
			if( (int)Type == (int)UNITTYPE.Player ) {
				Manager.Instance.Bullet_Update( _weaponBtnNum, CurrentBulletCount[_weaponBtnNum] );
			}
		}
		return true;
	}



	public void OnItem() {
		// One use per ItemTime. The flag is cleared by IE_ItemState, or by Init.
		if( bItem ) {
			return;
		}
		bItem				= true;

		OnStopCoroutine( co_Item );
		co_Item				= IE_ItemState( false, ItemTime );
		MJ_StartCoroutine( co_Item );

		// The float overload of Random.Range includes both ends. The roll is used by the Heal and
		// Bullet items only.
		float itemPower		= UnityEngine.Random.Range( ItemPower_Min, ItemPower_Max );

		switch( ItemType ) {
			case EnumList.ITEMTYPE.None:	break;
			case EnumList.ITEMTYPE.Heal: {
				// Hp is the maximum HP, so Hp 200 with power 0.3 heals 60. The heal effect is
				// forced to show.
				Heal( (int)(Hp * itemPower), true );
			}break;
			case EnumList.ITEMTYPE.Bullet: {
				Vector3 tm_pos		= Manager.Instance.tm_PosList[0].position;
				// The reload events scale each magazine by this fraction. For example, BulletCount
				// 30 at 0.5 gives 15 rounds.
				EventGunReloadValue	= itemPower;
				Manager.Instance.ShowIconBullet( tm_pos, 0, Event_GunReload_0);
				Manager.Instance.ShowIconBullet( tm_pos, 1, Event_GunReload_1);
			}break;
			case EnumList.ITEMTYPE.Boom: {
				// The mine gets the integer-truncated min and max powers, not the rolled value.
				GameObject go = PoolManager.Instance.Show_ObjectPool_Go("Item_Mine_0", Tm.position );
				go.GetComponent<Item_Mine>().ShowMine( (int)ItemPower_Min, (int)ItemPower_Max, ItemEtc, Tm.position );
			}break;
		}

		Manager.Instance.ui_OnItemTimer( );
	}
	/// <summary>
	/// Clears a gate after _delay seconds. If the object was inactive by then, the flag is left as
	/// it was until Init resets it.
	/// </summary>
	protected IEnumerator IE_ItemState( bool _state, float _delay ) {
		yield return new WaitForSeconds( _delay );
		if( gameObject.activeSelf ) {
			bItem				= _state;
		}
	}
	// 해머
	public void OnHammer() {
		// Blocks repeat swings until IE_HammerState clears the flag after the hammer delay.
		if( ed ) {
			return;
		}

		// Swings are accepted only from none, idle, run and walk, so jumping, climbing, stopped or
		// dead players cannot swing.
		if( MainState == UNITACTION.none || 
			MainState == UNITACTION.idle || MainState == UNITACTION.run || MainState == UNITACTION.walk ) {
			ed					= true;

			OnStopCoroutine(co_Hammer);
			// The cooldown comes from the equipped hammer's stats, not from HammerDelay.
			float hammerDelay = Stat.GetHammerDelay( Manager.Instance.GetItemEquipInfo( EnumList.EQUIPWEAPON.Hammer ) );
			co_Hammer			= IE_HammerState( false, hammerDelay );
			MJ_StartCoroutine( co_Hammer );

			// Priority order: finish off a nearby finish-mode zombie, then hit enemies beside the
			// player, then act on a door or object, and only then play an empty swing.
			if( GetFinishAction( ) ) {
				// After a finishing kill, a normal hammer hit on neighbours follows 0.5 seconds
				// later.
				GetHammerAttack( 0.5f );
			} else if( GetHammerAttack( ) ) {
				Sound.Instance.Play( Sound.SOUNDMENU.Door_Hit_Tree );
				HammerAttack( );
				if( (int)Type == (int)UNITTYPE.Player ) {
					// 타격 카메라 흔들림
					Manager.Instance.OnCameraShake( CAMERASHAKE.weak, true );
				} 
			} else {
				// 문 앞 뒤 오브젝트 타격
				if( HammerAction( ) ) {

				} else {
					// Reached only when no enemy was hit and no LifeObj lay behind the aim point.
					Sound.Instance.Play( Sound.SOUNDMENU.HammerAttack );
					HammerAttack( );
				}
			}

			// The UI hammer timer starts on every accepted swing, whichever branch ran.
			Manager.Instance.ui_OnHammerTimer( );
		}
		return;
	}

	/// <summary>
	/// Searches both near lists for the finish-mode zombie with the smallest absolute distance. It
	/// kills it only if that distance is under 1.
	/// </summary>
	bool GetFinishAction() {
		DIR dir				= DIR.None;

		float dist			= 1000;
		int number			= -1;

		for( int i = 0, max = ZombieLNearList.Count; i < max; i++ ) {
			if( ZombieLNearList[i].isFinishMode( ) ) {
				if( Mathf.Abs( ZombieLNearList[i].GetDist( UnitPos.x ) ) < dist ) {
					dir			= DIR.Left;
					number		= i;
					dist		= Mathf.Abs( ZombieLNearList[i].GetDist( UnitPos.x ) );
				}
			}
		}

		for( int i = 0, max = ZombieRNearList.Count; i < max; i++ ) {
			if( ZombieRNearList[i].isFinishMode( ) ) {
				if( Mathf.Abs( ZombieRNearList[i].GetDist( UnitPos.x ) ) < dist ) {
					dir			= DIR.Right;
					number		= i;
					dist		= Mathf.Abs( ZombieRNearList[i].GetDist( UnitPos.x ) );
				}
			}
		}

		// Example: finish-mode zombies at 0.8 on the left and 0.6 on the right. The right one wins
		// with 0.6, which is under 1, so it is killed. If none are in finish mode, dist stays 1000
		// and nothing happens.
		if( dist < 1 ) {
			switch( dir ) {
				case DIR.Right:		ZombieRNearList[number].DamageKill( 0.5f ); break;
				case DIR.Left:		ZombieLNearList[number].DamageKill( 0.5f ); break;
			}

			// Locks the player in stop for 1.5 seconds while the finishing animation plays, then
			// returns to idle.
			MainStateChange( UNITACTION.stop, ANIMATIONLIST.baseAni );
			co_MainChange = IE_MainStateChange( UNITACTION.idle, 1.5f );
			MJ_StartCoroutine( co_MainChange );
			sc_UnitAnimation.Play(ANIMATIONLIST.hammer02, 0, 0);
			
			SetDIr( dir );
			// Turns the body toward the killed zombie.
			Tm.localRotation	= Info.GetRotationDir( Dir );
			return true;
		}
		return false;
	}

	
	// 해머를 이용한 공격
	bool GetHammerAttack() {
		// Two probes per side, at FrontRayList[2] and FrontRayList[4], reach 2 units. A side
		// counts only if one of them hits an "Enemy" tag. Every zombie and enemy NPC on that side
		// within HammerExtent is then hit.
		bool attack				= false;

		int[] dirInt			= new int[]{ -1, 1};
		float[] stunOffset		= new float[]{ 0.1f, -0.1f};
		int[] testHeight		= new int[]{2, 4};
		bool[] check			= new bool[2];

		for( int i = 0; i < 2; i++ ) {
			for( int j = 0; j < testHeight.Length; j++ ) {
				// Side 0 casts left from 0.1 to the right of the body. Side 1 casts right from 0.1
				// to the left.
				Vector3 rayStartPos		= Tm.position + new Vector3( stunOffset[i], FrontRayList[testHeight[j]], 0f );
				if( Physics.Raycast( rayStartPos, new Vector3( dirInt[i], 0f, 0f ), out RayHit3D, 2f ) ) {
					if( RayHit3D.transform.CompareTag( "Enemy" ) ) {
						check[i]	= true;
						break;
					}
				}
			}
		}

		if( check[0] ) {
			for( int i = 0, max = ZombieLNearList.Count; i < max; i++ ) {
				// Each unit gets its own roll. The integer Random.Range excludes its upper bound,
				// hence the + 1.
				int power		= UnityEngine.Random.Range( HammerPower_Min, HammerPower_Max + 1 );
				if( Mathf.Abs( ZombieLNearList[i].GetDist( UnitPos.x ) ) < HammerExtent ) {
					HammerAttack( ZombieLNearList[i], power );
					HammerEtc( ZombieLNearList[i], HammerType, power );
					attack	= true;
				}
			}
			for( int i = 0, max = NpcEnemyLNearList.Count; i < max; i++ ) {
				int power		= UnityEngine.Random.Range( HammerPower_Min, HammerPower_Max + 1 );
				if( Mathf.Abs( NpcEnemyLNearList[i].GetDist( UnitPos.x ) ) < HammerExtent ) {
					HammerAttack( NpcEnemyLNearList[i], power );
					HammerEtc( NpcEnemyLNearList[i], HammerType, power );
					attack	= true;
				}
			}
		}
		if( check[1] ) {
			for( int i = 0, max = ZombieRNearList.Count; i < max; i++ ) {
				int power		= UnityEngine.Random.Range( HammerPower_Min, HammerPower_Max + 1 );
				if( Mathf.Abs( ZombieRNearList[i].GetDist( UnitPos.x ) ) < HammerExtent ) {
					HammerAttack( ZombieRNearList[i], power );
					HammerEtc( ZombieRNearList[i], HammerType, power );
					attack	= true;
				}
			}
			for( int i = 0, max = NpcEnemyRNearList.Count; i < max; i++ ) {
				int power		= UnityEngine.Random.Range( HammerPower_Min, HammerPower_Max + 1 );
				if( Mathf.Abs( NpcEnemyRNearList[i].GetDist( UnitPos.x ) ) < HammerExtent ) {
					HammerAttack( NpcEnemyRNearList[i], power );
					HammerEtc( NpcEnemyRNearList[i], HammerType, power );
					attack	= true;
				}
			}
		}
		
		return attack;
	}
	/// <summary>
	/// Starts a delayed, non-stoppable hammer hit. The coroutine is not stored, so Init cannot
	/// cancel it.
	/// </summary>
	void GetHammerAttack(float _time) {
		MJ_StartCoroutine( IE_GetHammerAttack( _time ) );
	}
	protected IEnumerator IE_GetHammerAttack( float _delay ) {
		yield return new WaitForSeconds( _delay );
		if( gameObject.activeSelf ) {
			GetHammerAttack( );
		}
	}

	/// <summary>
	/// Applies the hammer type's extra effect per hit. A Heal hammer heals the player once for
	/// every unit struck.
	/// </summary>
	void HammerEtc( UnitZombie _unit, HAMMERTYPE _type, int _power ) {
		switch( _type ) {
			case HAMMERTYPE.Heal:	Heal(HammerEtcPower);													break;
			case HAMMERTYPE.Fire:	_unit.OnFireDamage( _power, 0.5f );										break;
			case HAMMERTYPE.Light:	_unit.OnLightingDamage( _power, 0.4f, 1.0f );							break;
			case HAMMERTYPE.Bullet: {
				// A Bullet hammer counts hits toward a reload of both guns.
				HammerBulletAmount++;

				if( !isSpeech() ) {
					Manager.Instance.ShowIconBulletCount( Tm, Size.y, CurrentBulletCount[Manager.Instance.GetSelectGunNum()], Manager.Instance.GetSelectGunNum() );
					Manager.Instance.SetHammerGunLoad( HammerBulletAmount );
				}
				
				// The count must pass the threshold, not just reach it. With a threshold of 5, the
				// 6th hit triggers the reload and resets the count.
				if( HammerBulletAmount > Info.HammerGunLoadAmount ) {
					HammerBulletAmount		= 0;

					// HammerEtcPower is a percentage, so 20 gives 0.2 of each magazine. Zero falls
					// back to 0.1.
					EventGunReloadValue		= HammerEtcPower == 0 ? 0.1f : HammerEtcPower * 0.01f;
					Manager.Instance.ShowIconBullet( Tm_StunPos.position, 0, Event_GunReload_0 );
					Manager.Instance.ShowIconBullet( Tm_StunPos.position, 1, Event_GunReload_1 );
				}
			}break;
		}
	}
	/// <summary>
	/// The NPC variant has no Light or Bullet effect.
	/// </summary>
	void HammerEtc( UnitNpc _npc, HAMMERTYPE _type, int _power ) {
		switch( _type ) {
			case HAMMERTYPE.Heal:	Heal( HammerEtcPower);													break;
			case HAMMERTYPE.Fire:	_npc.OnFireDamage( _power, 0.5f );										break;
			case HAMMERTYPE.Light:	break;
		}
	}

	/// <summary>
	/// Casts 10 units along +z from hand height on the trigger layer to find a LifeObj on the hit's
	/// parent. It returns true when one is found, which tells OnHammer not to play the empty swing.
	/// </summary>
	bool HammerAction( ) {
		float rayStartX			= Dir == DIR.Right ? -0.1f : 0.1f;
		Vector3 rayStartPos		= Tm.position + new Vector3( rayStartX, FrontRayList[4],0f );
		rayStartPos.y			= tm_AimPoint.position.y;

		// 손 높이에 맞추기
		int openHammerNum		= 0;

		// RayHit3D.transform.parent is dereferenced directly, so trigger colliders reached here
		// sit under a parent object.
		if( Physics.Raycast( rayStartPos, new Vector3( 0f ,0f,1f ), out RayHit3D, 10f, Info.CollType_Trigger ) ) {
			LifeObj lifeObj		= RayHit3D.transform.parent.GetComponent<LifeObj>( );
			bool open			= true;

			if( lifeObj != null ) {
				// Faces the side of the object relative to the player's x, for front-facing doors.
				DIR dir			= (lifeObj.GetPosX() > Manager.Instance.GetPlayerPosX() ) ? DIR.Right : DIR.Left;
				switch( lifeObj.Type ) {
                    case LIFEOBJTYPE.Door:
					case LIFEOBJTYPE.HammerFront: {
						SetDIr(dir);
						sc_UnitAnimation.Play(ANIMATIONLIST.hammer01, 0, 0);
					} break;
					
					case LIFEOBJTYPE.HammerUp:
						sc_UnitAnimation.Play(ANIMATIONLIST.hammer01, 0, 0);
						Tm.rotation	= Info.GetRotationDir( DIR.Up );
					break;
					case LIFEOBJTYPE.HammerDown:
						sc_UnitAnimation.Play(ANIMATIONLIST.hammer02, 0, 0);
						Tm.localRotation	= Info.GetRotationDir( DIR.Down );
					break;
				}
				// Holds the stop state for 1 second, then returns to idle.
				MainStateChange( UNITACTION.stop, ANIMATIONLIST.baseAni );
				co_MainChange			= IE_MainStateChange( UNITACTION.idle, 1.0f );
				MJ_StartCoroutine( co_MainChange );

				if( open ) {
					// The object takes door power after HammerObjHit's fixed delay, not at once.
					HammerObjHit( lifeObj, HammerDoorPower, openHammerNum );
				}

				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Uses the same hand-height +z probe as HammerAction, but reacts only to Key objects.
	/// </summary>
	public void TriggerItemAction() {
		float rayStartX			= Dir == DIR.Right ? -0.1f : 0.1f;
		Vector3 rayStartPos		= Tm.position + new Vector3( rayStartX, FrontRayList[4],0f );
		rayStartPos.y			= tm_AimPoint.position.y;

		if( Physics.Raycast( rayStartPos, new Vector3( 0f ,0f,1f ), out RayHit3D, 10f, Info.CollType_Trigger ) ) {
			LifeObj lifeObj		= RayHit3D.transform.parent.GetComponent<LifeObj>( );

			if( lifeObj != null ) {
				switch( lifeObj.Type ) {
                    case LIFEOBJTYPE.Key:
                        ec = false;

                        // The object opens only if its key check passes. Stopping, facing up and
                        // hiding the key button happen either way.
                        if(lifeObj.ItemKeyCheck())
                        {
                            lifeObj.Open();
                        }
                        MoveStop();

                        Tm.rotation = Info.GetRotationDir(DIR.Up);
                        Manager.Instance.sc_Ui_InGameInfo.HideBtnKey();
                        break;
                    default :
                        break;
                }
			}
		}
		return;
	}

	protected IEnumerator IE_HammerAction( DIR _dir, int _power, float _delay ) {
		yield return new WaitForSeconds( _delay );
		if( gameObject.activeSelf ) {
		}
	}
	/// <summary>
	/// Plays the swing. From idle it uses the full-body idle_hammer01 clip. From other states it
	/// plays hammer03 through the attack layer.
	/// </summary>
	void HammerAttack() {
		// idle_hammer01;
		if( MainState == UNITACTION.idle ) {
			SetLayerWeight( 0.0f );
			sc_UnitAnimation.Play(ANIMATIONLIST.idle_hammer01, 0, 0);
		} else {
			SetLayerWeight(1.0f);
			SetLayerWeight(0.0f, 0.4f);
			sc_UnitAnimation.PlayAttack( "hammer03" );
		}
		Manager.Instance.Show_Fx("ShowFx_hammer03", Tm);
	}
	/// <summary>
	/// Damages and stuns the zombie, then sets its direction from its x relative to the player.
	/// </summary>
	public virtual void HammerAttack(UnitZombie _zombie, int _power) {
		if( _zombie != null ) {
			// 타격
			_zombie.Damage( UnitPos.x, _power, HammerStun );
			_zombie.SetDIr( Tm.position.x > _zombie.Tm.position.x ? DIR.Right : DIR.Left );
			// 달려들어 팰수 있도록...
			if( _zombie.FinishMode_Check( ) ) {
				// A zombie that just qualified for finish mode is knocked back 3 with
				// OnFinishModeStart as the callback. One already in finish mode is not knocked
				// back.
				_zombie.OnDamageMove( UnitPos.x, 3.0f, _zombie.OnFinishModeStart );
			} else if( !_zombie.isFinishMode( ) ) {
				_zombie.OnDamageMove( UnitPos.x, 3.0f );
			}

			// Hit and stun effects spawn only if the zombie survived. The stun effect is parented
			// to the zombie so it follows it.
			if( _zombie.isLife( ) ) {
				GameObject go				= PoolManager.Instance.Show_Object( "fx_damage01", _zombie.Tm.position );
				if( Tm.position.x < _zombie.Tm.position.x ) {
					go.transform.localRotation	= Info.GetRotationDir( DIR.Left );
				}

			}
			if( _zombie.isLife( ) ) {
				GameObject go				= PoolManager.Instance.Show_Object( "fx_stun01", _zombie.Tm_StunPos.position );
				go.transform.parent			= _zombie.Tm_StunPos;
			}
		}
	}
	/// <summary>
	/// NPC hits also play the swing through HammerAttack(), so hitting several NPCs replays it once
	/// per NPC.
	/// </summary>
	void HammerAttack(UnitNpc _npc, int _power) {
		HammerAttack( );
		if( _npc != null ) {
			_npc.Damage( _power, 0.1f );
			_npc.OnDamageMove( UnitPos.x, 2f );

			if( _npc.isLife( ) ) {
				Manager.Instance.Show_Fx( "ShowFx_stun", _npc.Tm_StunPos );
			}
		}
	}


	/// <summary>
	/// Clears the hammer gate after the cooldown if the object is still active.
	/// </summary>
	protected IEnumerator IE_HammerState( bool _state, float _delay ) {
		yield return new WaitForSeconds( _delay );
		if( gameObject.activeSelf ) {
			ed				= _state;
		}
	}
	// 해머로 발판 건들때 처리..
	void HammerObjHit( LifeObj _lifeObj, int _power, int _hammerNum ) {
		// Fixed 0.5 second lag so the object reacts in step with the swing animation.
		float delay			= 0.5f;

		co_HammerObjHit		= IE_HammerObjHit( _lifeObj, _power, delay );
		MJ_StartCoroutine( co_HammerObjHit );
	}
	/// <summary>
	/// After the delay, damages the object and shakes the camera. If the hit opened it, nearby
	/// zombies are pushed.
	/// </summary>
	protected IEnumerator IE_HammerObjHit( LifeObj _lifeObj, int _power, float _delay ) {
		yield return new WaitForSeconds( _delay );

		if( gameObject.activeSelf ) {
			_lifeObj.Damage( _power );

			Manager.Instance.OnCameraShake( CAMERASHAKE.middle, true );

			if( _lifeObj.isOpen( ) ) {
				NearZomibePush( );
			}
		}
	}

	/// <summary>
	/// One power roll is shared by every zombie within 1.5 units on either side. Each is damaged
	/// with 0.5 stun and knocked back 3.
	/// </summary>
	void NearZomibePush() {
		int lCount			= ZombieLNearList.Count;
		int power			= UnityEngine.Random.Range( HammerPower_Min, HammerPower_Max + 1 );

		for( int i = 0; i < lCount; i++ ) {
			if( Mathf.Abs( ZombieLNearList[i].GetDist( UnitPos.x ) ) < 1.5f ) {
				ZombieLNearList[i].Damage( UnitPos.x, power, 0.5f );
				ZombieLNearList[i].OnDamageMove( UnitPos.x, 3f );
			}
		}

		lCount				= ZombieRNearList.Count;

		for( int i = 0; i < lCount; i++ ) {
			if( Mathf.Abs( ZombieRNearList[i].GetDist( UnitPos.x ) ) < 1.5f ) {
				ZombieRNearList[i].Damage( UnitPos.x, power, 0.5f );
				ZombieRNearList[i].OnDamageMove( UnitPos.x, 3f );
			}
		}
	}


		/// <summary>
		/// Deals enough to kill through defense. For example, CurrentHp 40 and Def 5 give 46, which
		/// is 41 after Def, leaving -1 HP. Damage's own early returns still apply.
		/// </summary>
		public void DamageKill() {
			Damage( CurrentHp + Def + 1, DIR.None );
		}
		/// <summary>
		/// Ignored while the player is stopped, dead or the stage is complete. Otherwise it rumbles
		/// the pad and plays the hurt sound before any HP change.
		/// </summary>
		public virtual void Damage(int _damage, DIR _targetDir) {
			if( Manager.Instance.isPlayerStop( ) )		return;
			if( MainState == UNITACTION.death )				return;
			if( Manager.Instance.GetMode() == MENU.StageComplete )		return;

			XInput.Instance.OnVibration( EnumList.DIR.Left, 0.2f, 0.5f);
			Sound.Instance.Play( Sound.SOUNDMENU.Damage_Pc );

			// Defense is subtracted and then a floor applies: 10 on stage level 1, 5 elsewhere.
			// For example, 8 damage against Def 5 gives 3, which is raised to 5.
			int damage				= _damage - Def;

			if( Manager.Instance.GetStageLv( ) == 1 ) {
				if( damage < 10 ) damage	= 10;
			} else {
				if( damage < 5 ) damage		= 5;
			}

			CurrentHp				-= damage;

			// Lethal damage goes straight to Death, skipping the damage effect and HP update here,
			// since Death updates the HUD itself.
			if( CurrentHp <= 0 ) {
				Death();
				return;
			}
			ShowDamageFx(_targetDir);

			Manager.Instance.ShowDamageBg();
			Manager.Instance.OnHpShake();
			Manager.Instance.OnCameraShake( CAMERASHAKE.middle, true );

			Manager.Instance.Hp_Update( CurrentHp );
		}

		/// <summary>
		/// Zeroes HP, notifies Manager, refreshes the HUD and then runs the base death handling.
		/// </summary>
		public void Death() {
			XInput.Instance.OnVibration( EnumList.DIR.Left, 0.7f, 0.5f);
			Sound.Instance.Play( Sound.SOUNDMENU.Death_Pc );

			CurrentHp				= 0;
			Manager.Instance.YouDie();

			Manager.Instance.Hp_Update( CurrentHp );
			Manager.Instance.OnHpShake();
			Manager.Instance.OnCameraShake( CAMERASHAKE.middle, true );
			
			base.Death();
		}

		protected	void ShowDamageFx(EnumList.DIR _dir) {
			// Any direction other than Right, including None, uses the second effect.
			int dirNum					= (_dir == EnumList.DIR.Right ? (int)EnumList.DIR.Right : (int)EnumList.DIR.Left);
			if(dirNum == (int)EnumList.DIR.Right ) {
				PoolManager.Instance.Show_Object("fx_ChrDamage_01", Tm.position );
			} else {
				PoolManager.Instance.Show_Object("fx_ChrDamage_02", Tm.position );
			}
		}

	// 공격 대상자 설정 Zombie, human, All
	public void SetAttackTag( NPCTYPE _type ) {
		// Sets the tag filter used by GetAttackDir and Attack_Check.
		TargetTag	= _type;
	}
	public string GetAttackTagString() {
		// All matches the first test, so it returns "Enemy".
		if( TargetTag == NPCTYPE.Enemy || TargetTag == NPCTYPE.All )		return "Enemy";
		if( TargetTag == NPCTYPE.Human || TargetTag == NPCTYPE.All )		return "Human";

		return "Enemy";
	}
	/// <summary>
	/// Casts 5 units left and right from every FrontRayList height and keeps the first matching hit
	/// per side. It picks the nearer side and returns false when that side's hit is farther than 5
	/// or there was no hit.
	/// </summary>
	bool GetAttackDir( out DIR _dir ) {
		// Defaults of -10 and 10 stand for no hit. After the left value is flipped, both read as
		// 10, which is over 5, so the result is Right and false.
		float[] dist			= { -10, 10 };
		int[] dirInt			= new int[]{ -1, 1 };

		for( int i = 0; i < 2; i++ ) {
			for( int j = 0; j < FrontRayList.Length; j++) {
				Vector3 rayStartPos		= Tm.position + new Vector3( 0, FrontRayList[j], 0f );
				if( Physics.Raycast( rayStartPos, new Vector3( dirInt[i], 0f, 0f ), out RayHit3D, 5f ) ) {
					if( TargetTag == NPCTYPE.Enemy || TargetTag == NPCTYPE.All ) {
						if( RayHit3D.transform.CompareTag( "Enemy" ) ) {
							dist[i]		= RayHit3D.point.x - UnitPos.x;
							break;
						}
					}
					if( TargetTag == NPCTYPE.Human || TargetTag == NPCTYPE.All ) {
						if( RayHit3D.transform.CompareTag( "Human" ) ) {
							dist[i]		= RayHit3D.point.x - UnitPos.x;
							break;
						}
					}
				}
			}
		}
		// Left distances are negative, so they are flipped to compare magnitudes.
		dist[0]			= dist[0] * -1f;

		// Example: an enemy 2 to the left gives 2, and no right hit gives 10. The result is Left
		// and true. Equal distances choose Right.
		if( dist[0] < dist[1] ) {
			_dir				= DIR.Left;
			if( dist[0] > 5 )		return false;
		} else {
			_dir				= DIR.Right;
			if( dist[1] > 5 )		return false;
		}
		return true;
	}
	// 앞쪽에만 한해서 테스트 한다..
	bool Attack_Check(DIR _dir) {
		// Casts only toward _dir, from every front ray height, up to 5 units. It returns true on
		// the first hit that matches TargetTag.
		int dirInt				= Info.GetRaydirInt( _dir, false );

		for( int i = 0; i < FrontRayList.Length; i++) {
			Vector3 rayStartPos		= Tm.position + new Vector3( 0, FrontRayList[i], 0f );

			if( Physics.Raycast( rayStartPos, new Vector3( dirInt, 0f, 0f ), out RayHit3D, 5f ) ) {
				if( TargetTag == NPCTYPE.Enemy || TargetTag == NPCTYPE.All ) {
					if( RayHit3D.transform.CompareTag( "Enemy" ) ) {
						return true;
					}
				}
				if( TargetTag == NPCTYPE.Human || TargetTag == NPCTYPE.All ) {
					if( RayHit3D.transform.CompareTag( "Human" ) ) {
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Pad rumble for dry firing. Gun 1 and gun 5 rumble harder. Unknown gun numbers do nothing.
	/// </summary>
	void VibrationBulletZero( int _gunNum ) {
		switch( _gunNum ) {
			case 0:		XInput.Instance.OnVibration( EnumList.DIR.Right, 0.2f, 0.5f); break;
			case 1:		XInput.Instance.OnVibration( EnumList.DIR.Right, 0.3f, 0.5f); break;
			case 2:		XInput.Instance.OnVibration( EnumList.DIR.Right, 0.2f, 0.5f); break;
			case 3:		XInput.Instance.OnVibration( EnumList.DIR.Right, 0.2f, 0.5f); break;
			case 4:		XInput.Instance.OnVibration( EnumList.DIR.Right, 0.2f, 0.5f); break;
			case 5:		XInput.Instance.OnVibration( EnumList.DIR.Right, 0.4f, 0.5f); break;
			case 6:		XInput.Instance.OnVibration( EnumList.DIR.Right, 0.2f, 0.5f); break;
		}
	}

	
	// player 와 연관 AI는 따로 구분하자..
	public void Attack( int _weaponBtnNum, DIR _dir = DIR.None ) {
		// Fires only from none, idle, run or walk, and not while the attack state is active.
		if( MainState == UNITACTION.none || 
			MainState == UNITACTION.idle || MainState == UNITACTION.run || MainState == UNITACTION.walk ) {
			if( isAttack( ) ) {
				return;
			}

			// An empty magazine gives feedback and stops the attack. The wait from Bullet_Update
			// still runs.
			if( !Bullet_Update( _weaponBtnNum, ShotCount ) ) {
				if( (int)Type == (int)UNITTYPE.Player ) {
					VibrationBulletZero( GunNum[_weaponBtnNum] );

					Manager.Instance.OnBulletShake();
				}
				return;
			}

			// Replaces the running attack-state timer so the new GunDelay counts from this shot.
			if( co_Attack != null ) {
				OnStopCoroutine(co_Attack);
			}
			
			string backAni			= "01";
			bool attack				= false;
			DIR attackDir			= _dir;

			// With no direction given, it aims at the nearer target. With a direction, it only
			// checks that direction. In both cases attackDir keeps its value for firing even when
			// no target is found.
			if( _dir == EnumList.DIR.None ) {
				attack		= GetAttackDir( out attackDir );
			} else {
				attack		= Attack_Check( _dir );
			}

			// From idle, it plays the idle fire clip and turns the body to face the shot.
			if( MainState == UNITACTION.idle ) {
				SetAttackState(true, 0f);
				ShowAttackFx( DIR.Right, GunNum[_weaponBtnNum] + "_idle" );
				PlayGunAttackAnimation( GUNATTACKTYPE.Idle, GunNum[_weaponBtnNum] );

				Tm.rotation				= Info.GetRotationDir( attackDir );
				SetDIr( attackDir );
			} else {
				// While moving, attackType is relative to facing when AutoMove is off. Facing Left
				// and firing Left gives Right, which means the front clip. Firing behind gives the
				// back clip.
				DIR attackType	= attackDir;
				if( !Info.AutoMove ) {
				if( Dir == DIR.Left ) {
					attackType		= (attackDir == DIR.Left ? DIR.Right : DIR.Left) ;
				}
				}
				SetAttackState(true, 1f);
				ShowAttackFx( attackType, GunNum[_weaponBtnNum].ToString() );
				if( attackType == DIR.Right ) {
					PlayGunAttackAnimation( GUNATTACKTYPE.Front, GunNum[_weaponBtnNum] );
				} else {
					PlayGunAttackAnimation( GUNATTACKTYPE.Back, GunNum[_weaponBtnNum] );
				}
			}

			// Gun sounds occupy consecutive SOUNDMENU values starting at 20, so gun 3 plays value
			// 23.
			Sound.Instance.Play( (Sound.SOUNDMENU)(20 + GunNum[_weaponBtnNum]) );

			// Guns 0 and 2 hit one target. Guns 1, 3, 4 and 6 hit every near unit on that side.
			// Gun 5 fires a launcher projectile. Other numbers do nothing.
			switch( GunNum[_weaponBtnNum] ) {
				case 0:
				case 2:			OneHit( attack, 1, attackDir, _weaponBtnNum, GunNum[_weaponBtnNum] );			break;
				case 1:
				case 3:
				case 4:
				case 6:			MultiHit( attack, attackDir, _weaponBtnNum, GunNum[_weaponBtnNum] );			break;
				case 5:			ShowLauncher( attackDir, _weaponBtnNum );										break;
			}
			
			// Clears the attack state after GunDelay seconds.
			co_Attack		= IE_AttackState( false, 0f, GunDelay[_weaponBtnNum] );
			MJ_StartCoroutine( co_Attack );
		}

		return;
	}

	/// <summary>
	/// Guns 2 and 3 use the 01 clips. Guns 0, 1, 4, 5 and 6 use the 02 clips. Both sets share
	/// attackback01.
	/// </summary>
	void PlayGunAttackAnimation( GUNATTACKTYPE _type, int _gunNum ) {
		switch( _gunNum ) {
			case 2:
			case 3:
				if( _type == GUNATTACKTYPE.Idle ) {
					sc_UnitAnimation.Play(ANIMATIONLIST.idle_attack01, 0, 0);
				} else if( _type == GUNATTACKTYPE.Front ) {
					sc_UnitAnimation.PlayAttack( "attack01" );
				} else if( _type == GUNATTACKTYPE.Back ) {
					sc_UnitAnimation.PlayAttack( "attackback01" );
				}
				break;
			case 0:
			case 1:
			case 4:
			case 5:
			case 6:
				if( _type == GUNATTACKTYPE.Idle ) {
					sc_UnitAnimation.Play(ANIMATIONLIST.idle_attack02, 0, 0);
				} else if( _type == GUNATTACKTYPE.Front ) {
					sc_UnitAnimation.PlayAttack( "attack02" );
				} else if( _type == GUNATTACKTYPE.Back ) {
					sc_UnitAnimation.PlayAttack( "attackback01" );
				}
				break;
		}
	}
	/// <summary>
	/// Spawns a pooled projectile at the aim point. Damage is left to Item_Boom, using this
	/// button's power range.
	/// </summary>
	void ShowLauncher( DIR _attackDir, int _weaponBtnNum ) {
		GameObject go			= PoolManager.Instance.Show_ObjectPool_Go( "Item_Boom_1", tm_AimPoint.position );
		go.GetComponent<Item_Boom>().ShowBoom( _attackDir, Power_Min[_weaponBtnNum], Power_Max[_weaponBtnNum], GetFrontRayPos( Dir, 4), true );
	}

	// 공격 FX
	public void ShowAttackFx(DIR _dir, string _gunNum) {
		// Builds a Resources path from direction and gun. For example, gun 2 from idle facing
		// right loads "Prefab/ShowFx/ShowFx_attack_w2_idle", and gun 2 firing back loads
		// "..._w_b2". The prefab is instantiated fresh each shot and parented to the player.
		string fxPath			= "Prefab/ShowFx/ShowFx_attack_w" + ( _dir == DIR.Right ? _gunNum : "_b"+_gunNum);
		GameObject go			= (GameObject)Instantiate(Resources.Load( fxPath ), Tm.position, Quaternion.identity) as GameObject;
		go.SetActive(true);
		go.transform.parent		= Tm;
		go.transform.localPosition	= Vector3.zero;
		go.transform.localRotation	= Info.GetRotationDir( _dir );
		go.transform.localScale		= Vector3.one;
	}


	//
	// 이동 및 낮기
	//

	// 걷기
	public float Move(DIR _dir) {
		// Returns the speed actually applied, or 0 when blocked. While climbing, input only picks
		// the climb animation: ing01 toward the wall, ing02 away from it.
		if( isClimb( ) ) {
			if( MainState == UNITACTION.climb_ing ) {
				if( Dir == _dir ) {
					sc_UnitAnimation.Play(ANIMATIONLIST.climb_ing01, 0, 0.1f );
				} else {
					sc_UnitAnimation.Play(ANIMATIONLIST.climb_ing02, 0, 0.1f );
				}
			}
			return 0f;
		}
		if( MainState == UNITACTION.down ) {
			return 0f;
		}
		if( MainState == UNITACTION.stop ) {
			return 0f;
		}
		if( MainState == UNITACTION.death ) {
			return 0f;
		}

		// Faces the requested direction even when the move is then blocked.
		float moveSpeed			= MoveSpeed_Run;
		SetDIr(_dir);

		// Front_Check may itself start a climb, in which case it returns stop.
		UNITACTION checkMove	= Front_Check( _dir );
		
		if( checkMove == UNITACTION.run ) {
			// Running equips the currently selected gun, unless the hammer gate is still set.
			if( !ed ) {
				if( Manager.Instance.GetSelectGunNum() == 0 ) {
					Manager.Instance.SetWeaponEquip(EnumList.EQUIPWEAPON.Gun_0);
				} else {
					Manager.Instance.SetWeaponEquip(EnumList.EQUIPWEAPON.Gun_1);
				}
			}

			MainStateChange( UNITACTION.run, ANIMATIONLIST.baseAni );
			Move(_dir, moveSpeed);
		} else if( checkMove == UNITACTION.push ) {
			MainStateChange( UNITACTION.push, ANIMATIONLIST.baseAni );
			// The push speed comes from the block ahead, 0 if none is cached.
			moveSpeed			= Push( );
			Move( _dir, moveSpeed );
		} else {
			// A blocked run drops to MoveStop. Other states just return 0.
			if( MainState == UNITACTION.run ) {
				MoveStop();
			}
			return 0f;
		}
		return moveSpeed;
	}

	/// <summary>
	/// Fires OneHit twice, 0.1 seconds apart, as independent coroutines.
	/// </summary>
	void TwoHit(bool _findEnemy, DIR _dir, int _weaponBtnNum, int _gunNum) {
		for( int i = 0; i < 2; i++ ) {
			MJ_StartCoroutine( IE_TwoHit( _findEnemy, _dir, _weaponBtnNum, _gunNum, i * 0.1f) );
		}
	}
	protected IEnumerator IE_TwoHit(bool _findEnemy, DIR _dir, int _weaponBtnNum, int _gunNum, float _delay ) {
		yield return new WaitForSeconds( _delay );
		if( gameObject.activeSelf ) {
			OneHit( _findEnemy, 1, _dir, _weaponBtnNum, _gunNum );
		}
	}

	/// <summary>
	/// Damages up to _attackCount of the nearest units on the _dir side within the gun's range and
	/// on the same block number. It then casts rays to place an impact effect, which appears even
	/// when nothing was damaged.
	/// </summary>
	public void OneHit(bool _findEnemy, int _attackCount, DIR _dir, int _weaponBtnNum, int _gunNum) {
		int raydirInt			= Info.GetRaydirInt( _dir, false );
		Vector3 rayStartPos		= Tm.position;
		rayStartPos.y			= tm_AimPoint.position.y;

		float attackDist		= Stat.GetGunDist(_gunNum, _dir);
		
		bool checkHitEffect		= true;

		if( _findEnemy ) {
			bool and			= (_attackCount == 1 ? true : false);
			bool attackCheck	= false;

			// Caps the loop at the zombies available. For example, _attackCount 1 with 3 zombies
			// gives 1, and _attackCount 4 with 2 zombies gives 2.
			int maxCount		= (_dir == DIR.Left ? ZombieLNearList.Count : ZombieRNearList.Count);
			if( _attackCount < maxCount ) maxCount	= _attackCount;

			for( int i = 0; i < maxCount; i++) {
				int damage			= UnityEngine.Random.Range( Power_Min[_weaponBtnNum], Power_Max[_weaponBtnNum] + 1 );

				// Index i walks the sorted list nearest first. GetNearZombie returns null past the
				// range, so farther units are skipped.
				UnitZombie zombie	= GetNearZombie( _dir, attackDist, i );
				if( zombie != null && zombie.BlockNum == BlockNum ) {
					// Sets the zombie's direction from the side the shot came from.
					zombie.SetDIr( raydirInt == 1 ? DIR.Left : DIR.Right );

					zombie.Damage( UnitPos.x, damage, GunStun[_weaponBtnNum] );

					// Per-gun extras: guns 1 and 2 knock back 1. Gun 4 adds burning at 30% of the
					// hit, so 10 becomes 3. Gun 5 knocks back. Gun 6 has no extra.
					switch( _gunNum ) {
						case 1:
						case 2:			zombie.OnDamageMove( UnitPos.x, 1f );	break;
						case 4:			checkHitEffect		= false;
										zombie.OnFireDamage( (int)(damage * 0.3f), 0.5f );		break;
						case 5:			checkHitEffect		= false;
										zombie.OnDamageMove( UnitPos.x, 1f );	break;
						case 6:			checkHitEffect		= false;	break;
					}
				}
			}

			// NPCs get their own rolls. Gun 4 burns them with the full damage.
			maxCount			= _dir == DIR.Left ? NpcEnemyLNearList.Count : NpcEnemyRNearList.Count;
			if( _attackCount < maxCount ) maxCount	= _attackCount;

			for( int i = 0; i < _attackCount; i++) {
				int damage			= UnityEngine.Random.Range( Power_Min[_weaponBtnNum], Power_Max[_weaponBtnNum] + 1 );

				UnitNpc npc			= GetNearNpcEnergy( _dir, attackDist, i );
				if( npc != null && npc.BlockNum == BlockNum ) {
					npc.SetDIr( raydirInt == 1 ? DIR.Left : DIR.Right );
					npc.Damage( damage, npc.Dir );
					
					switch( _gunNum ) {
						case 2:			npc.OnDamageMove( UnitPos.x, 1f );		break;
						case 4:			checkHitEffect		= false;
										npc.OnFireDamage( damage, 0.5f );		break;
						case 5:			checkHitEffect		= false;
										npc.OnDamageMove( UnitPos.x, 1f );		break;
						case 6:			checkHitEffect		= false;	break;
					}
				}
			}
		}

		// 공격 거리가 아닐때도 타격 이펙트가 나오도록..
		if( !_findEnemy ) {
			raydirInt			= Info.GetRaydirInt( _dir, false );
		}
		// raycast ray 타격 이펙트를 트리거 쪽에서는 제외 시킨다..
		int layerMask			= 1 << LayerMask.NameToLayer( "Trigger" );
		layerMask				= ~layerMask;

		Vector3 checkHitPos		= Vector3.zero;
		Vector3 hitPos			= Vector3.zero;
		bool check				= false;

		// Bg 레이어 먼저 구하기
		if( Physics.Raycast( rayStartPos, new Vector3( raydirInt, 0f, 0f ), out RayHit3D, attackDist ) ) {
			checkHitPos		= RayHit3D.point;
			hitPos			= checkHitPos;
			check			= true;
		}

		// Bg, Trigger 레이어 먼저 구하기
		if( Physics.Raycast( rayStartPos, new Vector3( raydirInt, 0f, 0f ), out RayHit3D, attackDist, layerMask ) ) {
			check					= true;
			
			// Bg 보다 Trigger 레이어가 앞에 이으면( 트리거 이펙트 타격시 트리거 쪽 이펙트 타격하도록.. )
			bool checkMinusPos		= false;
			if( _dir == DIR.Left ) {
				if( checkHitPos.x < RayHit3D.point.x ) {
					checkMinusPos		= true;
				}
			} else if( _dir == DIR.Right ) {
				if( checkHitPos.x > RayHit3D.point.x ) {
					checkMinusPos		= true;
				}
			}

			hitPos					= checkMinusPos ? new Vector3( RayHit3D.point.x, RayHit3D.point.y, 0f ) : RayHit3D.point;
		}

		// The effect spawns only when a ray hit something within the gun range. It is rotated by
		// the player's facing Dir, not by _dir.
		if( check ) {
			float hitDist			= Tm.position.x - hitPos.x;
			if( hitDist < 0 ) hitDist *= -1f;

			GameObject go			= PoolManager.Instance.Show_Object( ShowFx_attack_w[_gunNum], hitPos );
			go.SetActive( true );
			go.transform.localScale		= Vector3.one;
			go.transform.localRotation	= Info.GetRotationDir( Dir );
		}
	}

	void HitEffect(int _dir) {
	}

	void MultiHit(bool _findEnemy, DIR _dir, int _weaponBtnNum, int _gunNum) {
		// Uses the larger side count so every near unit can be hit. For example, 3 zombies and 1
		// NPC on the left give 3, and OneHit caps each loop again.
		int attackCount			= Mathf.Max( GetNearZombieCount( _dir ), _dir == DIR.Left ? NpcEnemyLNearList.Count : NpcEnemyRNearList.Count );
		
		OneHit( _findEnemy, attackCount, _dir, _weaponBtnNum, _gunNum);
	}

		//////////////////////////////////////////////////
		// 상속 행동 변환 체크
		UNITACTION Front_Check(DIR _dir) {
			// Decides whether a move toward _dir may run, must stop, pushes or starts a climb. It
			// probes five front rays of length Size.x against the background, skipping rays at or
			// above the ceiling.
			if( MainState == UNITACTION.idle || MainState == UNITACTION.run || MainState == UNITACTION.jump || MainState == UNITACTION.fall || isClimb() ) {
				int climbBlockCount				= 0;
				float climb_x					= 0f;
				bool[] climbCheck				= new bool[5];
				int testBlockNum				= -1;
				float ceiling					= GetCeilingPos();

				for( int i = 0; i < 5; i++) {
					Vector3 rayStartPos			= GetFrontRayPos( _dir, i );
					if( ceiling <= rayStartPos.y )				continue;

					// A CLIMB hit marks that ray. Any other hit is tested in this order: ignored
					// if ray 0 was a climb hit, stop while falling, ignored on ray 0, stop unless
					// the tag is BG_COLL_PUSH.
					if( Physics.Raycast( rayStartPos, new Vector3( Info.GetRaydirInt( _dir, false ), 0f, 0f ), out RayHit3D, Size.x, Info.CollType_Bg ) ) {
						if( RayHit3D.transform.CompareTag("CLIMB") ) {
							climbBlockCount++;
							climb_x				= RayHit3D.point.x;
							climbCheck[i]		= true;
						} else {
							// 이미 위에가 맵공간이라면 패스~
							if( climbCheck[0] )				continue;
							// 낙하중에는 무조건 멈춤
							if( MainState == UNITACTION.fall )		return UNITACTION.stop;

							if( i == 0 )					continue;

							if( !RayHit3D.transform.CompareTag("BG_COLL_PUSH") ) {
								return UNITACTION.stop;
							} else if( i == 1 ) {	// 발 쪽이 PUSHTAG 이면 처리
								if( MainState == UNITACTION.idle || MainState == UNITACTION.run ) {
									// 푸쉬다!!!
									if(  RayHit3D.transform.CompareTag("BG_COLL_PUSH") ) {
										// Caches the block for Push. It reads the parent, so push
										// colliders sit under a PushObj.
										sc_PushObj	= RayHit3D.transform.parent.GetComponent<PushObj>();
										return UNITACTION.push;
									}
								}
							}
						}
					}
				}

				// 여러 상황을 체크해서 클라임 전방 행동으로 변경 해 준다..
				if( climbBlockCount > 0 ) {
					// Any climb hit hands over to SetClimbState, which changes MainState. The
					// caller gets stop, so it does not also walk.
					SetClimbState( climbCheck, climbBlockCount, climb_x );
					return UNITACTION.stop;
				}	// 위에 코드를 걸리지 않으면 패스해서

				return UNITACTION.run;
			} else if( MainState == UNITACTION.push ) {
				// While pushing, only ray 1 is checked. Losing the push tag falls back to the base
				// check.
				Vector3 rayStartPos			= GetFrontRayPos( _dir, 1 );
				if( Physics.Raycast( rayStartPos, new Vector3( Info.GetRaydirInt( _dir, false ), 0f, 0f ), out RayHit3D, Size.x, Info.CollType_Bg ) ) {
					if( RayHit3D.transform.CompareTag("BG_COLL_PUSH") ) {
						return UNITACTION.push;
					}
				}
				return base.Front_Check( _dir );
			} else {
				return base.Front_Check( _dir );
			}
		}
		// Aimpoint
		void AimPoint_Init() {
			// Searches the player transform for the left finger bone by name.
			if( tm_AimPoint == null ) {
				tm_AimPoint			= Info.GetFindTm( "Bip001 L Finger0", Tm );
			}
		}
		/// <summary>
		/// Returns 0 unless in the push state with a cached block. Otherwise the block decides the
		/// speed for Dir.
		/// </summary>
		float Push() {
			if( MainState != UNITACTION.push ) {
				return 0f;
			}
			if( sc_PushObj == null ) {
				return 0f;
			}
			return sc_PushObj.MoveCheck( Dir );
		}

		// 점프
		public void OnJump( DIR _dir ) {
			float ceiling					= GetCeilingPos();

			// No jump when the head ray height would reach the ceiling.
			if( Tm.position.y + FrontRayList[3] >= ceiling ) {			return;		}
			if( isClimb( ) ) {
				if( MainState == UNITACTION.climb_ing || MainState == UNITACTION.dangle ) {
					// 방향이 다르면.. 반대 벽잡기 상태를 만들어 준다..
					if( _dir != Dir ) {
						// Jumping away from the wall steps 0.1 off it, turns and restarts a normal
						// jump.
						UnitPos.x			+= Info.GetRaydirInt( _dir, false ) * 0.1f;
						PositionUpdate( );
						SetDIr( _dir );
						MainStateChange( UNITACTION.jump, ANIMATIONLIST.baseAni );
						JumpTime			= 0f;
					} else {
						Sound.Instance.Play( Sound.SOUNDMENU.Jump );

						float c_y			= 0f;
						// Jumping toward the wall climbs. climb_up rises by a step, and climb_end
						// pulls the player over the top.
						UNITACTION climbState	= ClimbUp_Check( out c_y );
						if( climbState == UNITACTION.climb_up ) {
							OnClimbUp( c_y );
						} else if( climbState == UNITACTION.climb_end ) {
							OnClimbEnd( c_y, 2f, 0.1f );
						}
					}
				}
			} else { // 점프 가능 지형...
				// Ground jumps are not repeated mid-air.
				if( MainState == UNITACTION.jump || MainState == UNITACTION.fall )		return;
				
				if( ec ) {
					SetLayerWeight( 0.0f );
				}

				Sound.Instance.Play( Sound.SOUNDMENU.Jump );
				MainStateChange( UNITACTION.jump, ANIMATIONLIST.baseAni );
				// JumpTime is reset so run_Jump reads JumpCurve from its start.
				JumpTime			= 0f;
			}
		}
		public void run_Jump() {
			if( MainState != UNITACTION.jump )		return;

			// After 0.2 seconds, a curve value at or below 0 ends the jump in idle. The delay
			// stops the curve's starting value from ending it at once.
			if( JumpTime > 0.2f && JumpHeight <= 0 ) {
				MainStateChange( UNITACTION.idle, ANIMATIONLIST.baseAni );
				return;
			}

			JumpTime			+= Time.deltaTime;
			// Hitting a ceiling switches to falling and stops the rise.
			if( Up_Check( ) != UNITACTION.stop ) {
				JumpHeight		= JumpCurve.Evaluate( JumpTime );
			} else {
				MainStateChange( UNITACTION.fall, ANIMATIONLIST.baseAni );
			}
		}

		/// <summary>
		/// Probes toward the facing wall from 0.3 behind the body, starting above the head. When
		/// there is wall above, it returns climb_up with either the ceiling height or -1. When
		/// there is a ledge, _y is the top of the ledge, and the result is climb_end when even the
		/// lower ray is clear.
		/// </summary>
		UNITACTION ClimbUp_Check(out float _y) {
			if( MainState == UNITACTION.jump || MainState == UNITACTION.fall || isClimb( ) ) {
				bool maxStop		= false;
				int dirInt			= 1;
				float testX			= 0.5f;
				if( Dir == DIR.Left ) {
					dirInt			= -1;
				}

				float offset		= ClimbUpHeight;
				if( MainState == UNITACTION.dangle ) {
					// Dangling hangs lower, so the probe is raised by the top ray offset.
					offset			+= FrontRayList[3];
				}

				float ceiling		= GetCeilingPos();
				float newpos_x		= ( Dir == DIR.Left ? 0.3f : -0.3f );

				Vector3 rayStartPos	= Tm.position + new Vector3( newpos_x, offset + FrontRayList[2], 0 );

				// Probes are clamped to the ceiling. A wall hit at the clamped height then climbs
				// up to the ceiling.
				if( rayStartPos.y >= ceiling ) {
					maxStop			= true;
					rayStartPos.y	= ceiling;
				}

				// 머리 위에 공간이 있는지 체크..
				if( Physics.Raycast( rayStartPos, new Vector3( dirInt, 0f, 0f ), out RayHit3D, testX, Info.CollType_Bg ) ) {
					if( maxStop ) {
						_y = ceiling;
						return UNITACTION.climb_up;
					}

					// -1 tells OnClimbUp to rise by ClimbUpHeight alone.
					_y			= -1f;
					rayStartPos		= Tm.position + new Vector3( newpos_x, offset + FrontRayList[3], 0 );

					if( rayStartPos.y >= ceiling ) {
						rayStartPos.y	= ceiling;
					}

					if( Physics.Raycast( rayStartPos, new Vector3( dirInt, 0f, 0f ), out RayHit3D, testX, Info.CollType_Bg ) ) {
						return UNITACTION.climb_up;
					} else {
						// When the wall ends between the two heights, it climbs to the ledge top
						// found by GetClimbEndY.
						_y					= GetClimbEndY( AXISTYPE.World, rayStartPos.y );
						return UNITACTION.climb_up;
					}
				} else {
					_y		= GetClimbEndY( AXISTYPE.World, rayStartPos.y );
				
					rayStartPos	= Tm.position + new Vector3( newpos_x, offset + FrontRayList[1], 0 );

					if( Physics.Raycast( rayStartPos, new Vector3( dirInt, 0f, 0f ), out RayHit3D, testX, Info.CollType_Bg ) ) {
						return UNITACTION.climb_up;
					} else {
						// If the lower probe is also clear, the wall top is within reach, so the
						// player climbs over it.
						return UNITACTION.climb_end;
					}
				}
			} else {
				// Outside jump, fall or climb, it returns climb_up with -1, a default step.
				_y			= -1f;
				return UNITACTION.climb_up;
			}
		}
		/// <summary>
		/// Maps which front rays hit climbable wall to a state. Only ray 0, or rays 0 and 1, means
		/// a low edge to pull over. Rays 0 to 2 or more means wall climbing. Any other pattern
		/// dangles.
		/// </summary>
		UNITACTION SetClimbState(bool[] _check, int _checkCount, float _collX) {
			UNITACTION state				= UNITACTION.none;
			// Example: hits on rays 1 and 2 only give a count of 2 without ray 0, which means
			// dangle.
			if( _check[0] && _checkCount == 1 ) {
				state				= UNITACTION.climb_end;
			} else if( _check[0] && _check[1] && _checkCount == 2 ) {
				state				= UNITACTION.climb_end;
			} else if( _check[0] && _check[1] && _check[2] && _checkCount >= 3 ) {
				state				= UNITACTION.climb_ing;
			} else {
				state				= UNITACTION.dangle;
			}

			switch( state ) {
				case UNITACTION.climb_end: {
					// climb_ing is set first because OnClimbEnd does nothing unless the state is
					// climb_ing or dangle.
					MainStateChange( UNITACTION.climb_ing, ANIMATIONLIST.None );
					PosX_Attach( _collX );
					OnClimbEnd( GetClimbEndY( AXISTYPE.Local, FrontRayList[3] ), 2f, 0.1f );
				}break;

				case UNITACTION.climb_ing:
					UnitPos.y			= Tm.position.y;
					JumpHeight			= 0f;
					PosX_Attach( _collX );
					MainStateChange( UNITACTION.climb_ing, ANIMATIONLIST.baseAni );
				break;
				
				case UNITACTION.dangle:
					JumpHeight			= 0f;
					for( int i = 0; i < _check.Length; i++ ) {
						if( _check[i] ) {
							// Hangs so the first hit ray lines up with the top ray. For example, a
							// first hit on ray 2 lowers UnitPos.y by FrontRayList[4] -
							// FrontRayList[2].
							UnitPos.y	= Tm.position.y - (FrontRayList[4] - FrontRayList[i]);
							break;
						}
					}
					PosX_Attach( _collX );
					MainStateChange( UNITACTION.dangle, ANIMATIONLIST.baseAni );
				break;
			}
			return state;
		}

		// 내부적으로 작동해야 함
		public void run_ClimbUp() {
			if( MainState != UNITACTION.climb_up )		return;

			// Doubling the time makes the lerp finish in 0.5 seconds. Lerp clamps its factor, so
			// the overshoot past 1 is harmless.
			ClimbTime		+= Time.deltaTime * 2f;
			UnitPos.y		= Mathf.Lerp( ClimbUp_StartY, ClimbUp_EndY, ClimbTime );
			
			if( ClimbTime >= 1 ) {
				// When the step ends, the wall is checked again. This may continue climbing,
				// dangle, pull over or leave the state as it is.
				Front_Check( Dir );
			}
		}
		public void OnClimbUp(float _y) {
			ClimbTime			= 0f;
			JumpHeight			= 0f;
			
			UnitPos.y			= Tm.position.y;
			ClimbUp_StartY		= UnitPos.y;
			// Example: start 2.0 with _y = -1 ends at 2.5. A given _y of 4.0 ends at 4.0 -
			// FrontRayList[2].
			ClimbUp_EndY		= (_y == -1 ? UnitPos.y + ClimbUpHeight : _y - FrontRayList[2] );

			MainStateChange( UNITACTION.climb_up, ANIMATIONLIST.baseAni );
		}

		void OnClimbEnd(float _y, float _timeSpeed, float _moveX) {
			// Ignored unless the player is climbing or dangling. The pull-over starts
			// FrontRayList[2] below _y and ends at _y.
			if( MainState != UNITACTION.climb_ing && MainState != UNITACTION.dangle )		return;

			float startY		= _y - FrontRayList[2];
			float endY			= _y;

			OnClimbEnd( startY, endY, _timeSpeed, _moveX );
		}

		/// <summary>
		/// Casts up 10 units from both tm_Ray points. A hit below the top of the body (Tm.y +
		/// Size.y) means blocked.
		/// </summary>
		protected UNITACTION Up_Check() {
			for( int i = 0; i < 2; i++ ) {
				if( Physics.Raycast( tm_Ray[i].transform.position, new Vector3( 0f, 1f, 0f ), out RayHit3D, 10f, Info.CollType_Bg ) ) {
					if( RayHit3D.point.y < Tm.position.y + Size.y) {
						return UNITACTION.stop;
					}
				}
			}
			return UNITACTION.run;
		}

		// 착지
		public void OnDown() {
			MainStateChange( UNITACTION.down, ANIMATIONLIST.baseAni );

			// Lands 0.1 back from the facing side.
			PosX_Attach( Tm.position.x + (Dir == DIR.Right ? -0.1f : 0.1f) );
		}

		//////////////////////////////////////////////////
		// AlarmingMap 만들기 처리
		// NormalZombie_Player
		public void run_Zombie_PlayerPosCheck(  ) {
			// Keeps only active zombies on the player's FloorNum. Zombies on other floors are
			// never targeted.
			ZombieLNearList.Clear( );
			ZombieRNearList.Clear( );

			for( int i = 0, max = Manager.Instance.GetZombieCount(); i < max; i++ ) {
				if( Manager.Instance.ZombieList[i].gameObject.activeSelf ) {
					float dist		= Manager.Instance.ZombieList[i].GetDist( UnitPos.x );
					if( Manager.Instance.ZombieList[i].FloorNum == FloorNum ) {
						// player와 같은 높이일때 거리 체크
						SetZombieNearList( i, dist );
					}
				}
			}
			// 각 쪽 리스트 정렬
			ZombieNearSort( );
		}
		// 주변 에너미 리스트 세팅
		void SetZombieNearList(int _zombieNum, float _dist) {
			// A negative distance puts the unit on the left. Zero counts as right.
			if( _dist < 0 ) {
				ZombieLNearList.Add( Manager.Instance.ZombieList[_zombieNum] );
			} else {
				ZombieRNearList.Add( Manager.Instance.ZombieList[_zombieNum] );
			}
		}
		/// <summary>
		/// Rank sort: each unit's slot is the number of units that come before it. Ties go to the
		/// lower original index, so slots are unique and the copy back is a permutation.
		/// </summary>
		void ZombieNearSort() {
			// 왼쪽
			if( ZombieLNearList.Count > 0 ) {
				ZombieNearCheckList.Clear( );
				for( int i = 0; i < ZombieLNearList.Count; i++ ) {
					ZombieNearCheckList.Add( ZombieLNearList[i] );
				}
				
				for( int i = 0; i < ZombieLNearList.Count; i++ ) {
					float targetDist			= ZombieLNearList[i].GetDist( UnitPos.x );
					int number					= 0;

					for( int j = 0; j < ZombieLNearList.Count; j++ ) {
						if( i == j ) continue;
						float otherDist			= ZombieLNearList[j].GetDist( UnitPos.x );

						// Left distances are negative, so larger is nearer. For example, -1 and -3
						// sort as [-1, -3].
						if( targetDist < otherDist || ( targetDist == otherDist && j < i ) ) {
							number++;
						}
					}

					ZombieNearCheckList[number]		= ZombieLNearList[i];
				}

				for( int i = 0; i < ZombieLNearList.Count; i++ ) {
					ZombieLNearList[i]				= ZombieNearCheckList[i];
				}
			}

			// 오른쪽
			if( ZombieRNearList.Count > 0 ) {
				ZombieNearCheckList.Clear( );
				for( int i = 0; i < ZombieRNearList.Count; i++ ) {
					ZombieNearCheckList.Add( ZombieRNearList[i] );
				}
				
				for( int i = 0; i < ZombieRNearList.Count; i++ ) {
					float targetDist			= ZombieRNearList[i].GetDist( UnitPos.x );
					int number					= 0;

					for( int j = 0; j < ZombieRNearList.Count; j++ ) {
						if( i == j ) continue;
						float otherDist			= ZombieRNearList[j].GetDist( UnitPos.x );

						// On the right, smaller is nearer. For example, 3 and 1 sort as [1, 3].
						if( targetDist > otherDist || ( targetDist == otherDist && j < i ) ) {
							number++;
						}
					}

					ZombieNearCheckList[number]		= ZombieRNearList[i];
				}

				for( int i = 0; i < ZombieRNearList.Count; i++ ) {
					ZombieRNearList[i]				= ZombieNearCheckList[i];
				}
			}
		}
		// 주변 적 카운트
		int GetNearZombieCount(DIR _dir) {
			// Counts only zombies. NPCs use GetNearNpcEnergyCount.
			if( _dir == DIR.Left ) {
				return ZombieLNearList.Count;
			} else {
				return ZombieRNearList.Count;
			}
		}
		/// <summary>
		/// Returns the _num-th nearest zombie on that side if it lies within _dist, otherwise null.
		/// Left distances are negated before comparing.
		/// </summary>
		public UnitZombie GetNearZombie(DIR _dir, float _dist, int _num) {
			if( _dir == DIR.Left ) {
				if( _num >= ZombieLNearList.Count ) {
					return null;
				} else {
					if( ZombieLNearList[_num] == null ) {
						Debug.Log( "ZombieLNearList Null" );
						return null;
					}
					if( ZombieLNearList[_num].GetDist( UnitPos.x ) * -1f < _dist ) {
						return ZombieLNearList[_num];
					}
				}
			} else {
				if( _num >= ZombieRNearList.Count ) {
					return null;
				} else {
					if( ZombieRNearList[_num] == null ) {
						Debug.Log( "ZombieRNearList Null" );
						return null;
					}
					if( ZombieRNearList[_num].GetDist( UnitPos.x ) < _dist ) {
						return ZombieRNearList[_num];
					}
				}
			}
			return null;
		}

		// NormalNpc_Player
		public void run_NpcEnemy_PlayerPosCheck(  ) {
			// Only the Player unit type tracks enemy NPCs. Other types keep whatever lists they
			// already have.
			if( Type != UNITTYPE.Player ) {
				return;
			}

			NpcEnemyLNearList.Clear( );
			NpcEnemyRNearList.Clear( );

			for( int i = 0, max = Manager.Instance.GetNpcCount( NPCTYPE.Enemy ); i < max; i++ ) {
				if( Manager.Instance.GetNpc( NPCTYPE.Enemy, i).gameObject.activeSelf ) {
					float dist		= Manager.Instance.GetNpc( NPCTYPE.Enemy, i).GetDist( UnitPos.x );
					if( Manager.Instance.GetNpc( NPCTYPE.Enemy, i).FloorNum == FloorNum ) {
						// player와 같은 높이일때 거리 체크
						SetNpcEnemyNearList( i, dist );
					}
				}
			}
			// 각 쪽 리스트 정렬
			NpcEnemyNearSort( );
		}
		// 주변 npc 리스트 세팅
		void SetNpcEnemyNearList(int _npcNum, float _dist) {
			if( _dist < 0 ) {
				NpcEnemyLNearList.Add( Manager.Instance.GetNpc( NPCTYPE.Enemy, _npcNum) );
			} else {
				NpcEnemyRNearList.Add( Manager.Instance.GetNpc( NPCTYPE.Enemy, _npcNum )  );
			}
		}
		/// <summary>
		/// Same rank sort as ZombieNearSort, nearest first on each side.
		/// </summary>
		void NpcEnemyNearSort() {
			// 왼쪽
			if( NpcEnemyLNearList.Count > 0 ) {
				NpcEnemyNearCheckList.Clear( );
				for( int i = 0; i < NpcEnemyLNearList.Count; i++ ) {
					NpcEnemyNearCheckList.Add( NpcEnemyLNearList[i] );
				}
				
				for( int i = 0; i < NpcEnemyLNearList.Count; i++ ) {
					float targetDist			= NpcEnemyLNearList[i].GetDist( UnitPos.x );
					int number					= 0;

					for( int j = 0; j < NpcEnemyLNearList.Count; j++ ) {
						if( i == j ) continue;
						float otherDist			= NpcEnemyLNearList[j].GetDist( UnitPos.x );

						if( targetDist < otherDist || ( targetDist == otherDist && j < i ) ) {
							number++;
						}
					}

					NpcEnemyNearCheckList[number]		= NpcEnemyLNearList[i];
				}

				for( int i = 0; i < NpcEnemyLNearList.Count; i++ ) {
					NpcEnemyLNearList[i]				= NpcEnemyNearCheckList[i];
				}
			}

			// 오른쪽
			if( NpcEnemyRNearList.Count > 0 ) {
				NpcEnemyNearCheckList.Clear( );
				for( int i = 0; i < NpcEnemyRNearList.Count; i++ ) {
					NpcEnemyNearCheckList.Add( NpcEnemyRNearList[i] );
				}
				
				for( int i = 0; i < NpcEnemyRNearList.Count; i++ ) {
					float targetDist			= NpcEnemyRNearList[i].GetDist( UnitPos.x );
					int number					= 0;

					for( int j = 0; j < NpcEnemyRNearList.Count; j++ ) {
						if( i == j ) continue;
						float otherDist			= NpcEnemyRNearList[j].GetDist( UnitPos.x );

						if( targetDist > otherDist || ( targetDist == otherDist && j < i ) ) {
							number++;
						}
					}

					NpcEnemyNearCheckList[number]		= NpcEnemyRNearList[i];
				}

				for( int i = 0; i < NpcEnemyRNearList.Count; i++ ) {
					NpcEnemyRNearList[i]				= NpcEnemyNearCheckList[i];
				}
			}
		}
		/// <summary>
		/// NPC version of GetNearZombie, with the same indexing, range test and null handling.
		/// </summary>
		public UnitNpc GetNearNpcEnergy(DIR _dir, float _dist, int _num) {
			if( _dir == DIR.Left ) {
				if( _num >= NpcEnemyLNearList.Count ) {
					return null;
				} else {
					if( NpcEnemyLNearList[_num] == null ) {
						Debug.Log( "NpcEnemyLNearList Null" );
						return null;
					}
					if( NpcEnemyLNearList[_num].GetDist( UnitPos.x ) * -1f < _dist ) {
						return NpcEnemyLNearList[_num];
					}
				}
			} else {
				if( _num >= NpcEnemyRNearList.Count ) {
					return null;
				} else {
					if( NpcEnemyRNearList[_num] == null ) {
						Debug.Log( "NpcEnemyRNearList Null" );
						return null;
					}
					if( NpcEnemyRNearList[_num].GetDist( UnitPos.x ) < _dist ) {
						return NpcEnemyRNearList[_num];
					}
				}
			}
			return null;
		}
		// 주변 enemyNpc 카운트
		public int GetNearNpcEnergyCount(DIR _dir) {
			if( _dir == DIR.Left ) {
				return NpcEnemyLNearList.Count;
			} else {
				return NpcEnemyRNearList.Count;
			}
		}

		// Armor Auto
		void run_AutoHeal() {
			// Heals AutoHeal HP each time the timer passes Info.AutoHealTime, then restarts it.
			if( ArmorType != ARMORTYPE.AutoHeal ) {
				return;
			}

			AutoHealTime		+= Time.deltaTime;
			if( AutoHealTime > Info.AutoHealTime ) {
				AutoHealTime		= 0;
				Heal( AutoHeal );
			}
		}

		void run_AutoGunReload() {
			if( ArmorType != ARMORTYPE.AutoReload ) {
				return;
			}

			AutoGunReloadTime		+= Time.deltaTime;
			// Every Info.ArmorGunLoadTime seconds, it offers both guns a refill by the armor's
			// fraction through bullet icons.
			if( AutoGunReloadTime > Info.ArmorGunLoadTime ) {
				AutoGunReloadTime		= 0;
				EventGunReloadValue	= AutoGunReloadValue;

				Manager.Instance.ShowIconBullet( Tm_StunPos.position, 0, Event_GunReload_0 );
				Manager.Instance.ShowIconBullet( Tm_StunPos.position, 1, Event_GunReload_1 );
			}
		}

		// 그냥 처리..
		void Event_GunReload_0() {
			// Refills a fraction of the magazine with at least one round and caps at full. For
			// example, 30 at 0.1 gives 3, and 5 at 0.1 gives 0.5, which becomes 0 and is raised to
			// 1.
			int gunLoadAmount			= (int)(BulletCount[0] * EventGunReloadValue);
			if( gunLoadAmount < 1 ) {				gunLoadAmount		= 1;			}
			CurrentBulletCount[0]		+= gunLoadAmount;

			if( CurrentBulletCount[0] > BulletCount[0] ) {
				CurrentBulletCount[0]		= BulletCount[0];
			}
			Manager.Instance.Bullet_Update( 0, CurrentBulletCount[0] );
		}
		void Event_GunReload_1() {
			int gunLoadAmount			= (int)(BulletCount[1] * EventGunReloadValue);
			if( gunLoadAmount < 1 ) {				gunLoadAmount		= 1;			}
			CurrentBulletCount[1]		+= gunLoadAmount;

			if( CurrentBulletCount[1] > BulletCount[1] ) {
				CurrentBulletCount[1]		= BulletCount[1];
			}
			Manager.Instance.Bullet_Update( 1, CurrentBulletCount[1] );
		}

		public void Heal(int _value, bool _fx = false) {
			CurrentHp			+= _value;

			// HP never exceeds the maximum Hp.
			if( CurrentHp > Hp ) {
				CurrentHp	= Hp;
			}
			Manager.Instance.Hp_Update( CurrentHp );

			// The integer Range gives 0 to 3, so sound and effect play on about one heal in four
			// unless _fx forces them.
			int rand			= UnityEngine.Random.Range( 0, 4 );
			if( rand == 0 || _fx ) {
				Sound.Instance.Play( Sound.SOUNDMENU.Heal );

				GameObject go	= PoolManager.Instance.Show_Object("fx_Heal01", Tm.position );
				go.transform.parent		= Tm;
			}
		}

	////////////////////////////////////////////////////////////////////////////////
	// Camera Move
		public void run_IngameCameraPosUpdate() {
			// Only the Player moves the camera, and not while running.
			if( Type != UNITTYPE.Player ) {
				return;
			}
			if( MainState == UNITACTION.run ) {
				return;
			}
			Manager.Instance.IngameCameraPosUpdate();
		}

	////////////////////////////////////////////////////////////////////////////////
	// Event
	//
		public void OnSpeech() {
			// Restarts the 3-second speech window and hides the gun-load icon. While it is open,
			// ammo and hammer-load icons are not drawn.
			SpeechTime			= 0f;
			bSpeech				= true;
			Manager.Instance.HideIconGunLoad( );
		}
		public bool isSpeech() {
			return bSpeech;
		}
		void run_Speech() {
			if( !bSpeech ) {
				return;
			}
			SpeechTime			+= Time.deltaTime;

			// The window closes once more than 3 seconds have passed since OnSpeech.
			if( SpeechTime > 3.0f ) {
				SpeechTime		= 0f;
				bSpeech			= false;
			}
		}
}
