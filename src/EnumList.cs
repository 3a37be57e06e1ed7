namespace EnumList
{
	public enum ANIMATIONLIST
	{
		None,
		baseAni,
		idle,
		walk,
		walk_back,
		runLoop,
		land,
		fall,
		damage,
		down01,
		death01,
		push01_move,
		climb_start01,
		climb_ing01,
		climb_ing02,
		climb_end01,
		climb_up01,
		dangle01,
		attack01,
		attackback01,
		idle_attack01,
		idle_attack02,
		idle_hammer01,
		hammer01,
		hammer02,
		finish01_start
	}

	// 스탯 배열 번호.
	public enum ARMORSTAT
	{
		HP,
		Def,
		EtcStat
	}

	// 방어구 번호.
	public enum ARMORTYPE
	{
		Base,
		AutoHeal,
		AutoReload
	}

	// Vector3 성분 번호.
	public enum AXIS
	{
		X,
		Y,
		Z
	}

	public enum AXISTYPE
	{
		World,
		Local
	}

	// BaseInfo 배열 번호.
	public enum BASEINFOTYPE
	{
		Money_0,
		CashCount
	}

	public enum BTNLIST
	{
		btn_Push
	}

	public enum CAMERASHAKE
	{
		weak,
		middle,
		strong,
		verystrong
	}

	// 0 : 없음, 1 : 왼쪽(-1), 2 : 오른쪽(+1), 3 : 위, 4 : 아래.
	public enum DIR
	{
		None,
		Left,
		Right,
		Up,
		Down,
		Follow
	}

	// 장착 정보 배열 번호 = 인벤 타입 번호.
	public enum EQUIPWEAPON
	{
		None = -1,
		Gun_0 = 0,
		Gun_1 = 1,
		Armor = 2,
		Suit = 2,
		Hammer = 3,
		Item = 4
	}

	public enum EVENTLIST
	{
		None,
		Sound
	}

	public enum EVENTSTATE
	{
		Ready,
		Play,
		Hit,
		End
	}

	public enum EVENTTRIGGER
	{
		Speed,
		Start
	}

	public enum FLOORSTATE
	{
		None,
		Water
	}

	public enum FOLLOWTYPE
	{
		Pos,
		Target,
		UiPos
	}

	public enum GUNATTACKTYPE
	{
		Idle,
		Front,
		Back
	}

	public enum GUNMOTION
	{
		idle
	}

	// 스탯 배열 번호.
	public enum GUNSTAT
	{
		Power,
		PowerPlus,
		Speed,
		BulletCount,
		Stun
	}

	// 스탯 배열 번호.
	public enum HAMMERSTAT
	{
		Power,
		PowerPlus,
		EtcPower,
		Stun,
		DoorPower
	}

	// 망치 번호.
	public enum HAMMERTYPE
	{
		Base,
		Fire,
		Heal,
		Light,
		Bullet
	}

	// 인벤 정보 배열 번호. 0 : 강화, 1 : 경험치.
	public enum INVENPART
	{
		Lv_Strong,
		Lv_Exp
	}

	// 0 : 무기 소형, 1 : 무기 대형, 2 : 방어구, 3 : 망치, 4 : 아이템.
	public enum INVENTYPE
	{
		Weapon_0,
		Weapon_1,
		Armor,
		Hammer,
		Item
	}

	public enum ITEMLIST
	{
		ITEMNULL,
		Siren
	}

	// 스탯 배열 번호.
	public enum ITEMSTAT
	{
		Power,
		Power_Plus,
		Time,
		EtcStat
	}

	// 아이템 번호. 0 : 장전(%), 1 : 체력 회복(%), 2 : 폭탄.
	public enum ITEMTYPE
	{
		None = -1,
		Bullet = 0,
		Heal = 1,
		Boom = 2
	}

	public enum LIFEOBJTYPE
	{
		Door,
		HammerFront,
		HammerUp,
		HammerDown,
		Key
	}

	public enum MAPSELECTSTATE
	{
		Idle,
		Start,
		End
	}

	public enum MENU
	{
		Stage,
		Cutscene,
		GamePlay,
		GamePlay_Pause,
		StageComplete
	}

	// 0, 1 : 엔피씨 리스트 번호.
	public enum NPCTYPE
	{
		Enemy,
		Human,
		All
	}

	public enum SPEECHBUBBLETYPE
	{
		None
	}

	// 말풍선 이미지 번호.
	public enum TALK
	{
		None
	}

	// 아이템 키 배열 번호.
	public enum TRIGGERITEMKEY
	{
		Key_0,
		Key_1,
		Key_2,
		Key_3,
		Key_4
	}

	// 튜토 파일 번호 (0~9 : TutoInfo0, 10~19 : TutoInfo1).
	public enum TUTOLIST
	{
		GunChange,
		CashBox,
		Upgread_End,
		Reset,
		Review
	}

	// attack_ing 이하는 공격 가능 상태.
	public enum UNITACTION
	{
		none,
		attack,
		attack_ing,
		idle,
		walk,
		run,
		runLoop,
		stop,
		jump,
		fall,
		land,
		down,
		push,
		climb_start,
		climb_ing,
		climb_end,
		climb_up,
		dangle,
		damage,
		damageMove,
		damageMoveFall,
		death,
		OrderMove
	}

	// User : 조작하는 플레이어 (Player 와 같은 값).
	public enum UNITTYPE
	{
		Player = 0,
		User = 0,
		Npc = 1,
		Zombie = 2
	}

	public enum UNITYSTATESUB
	{
		None
	}

	public enum ZOMBIEATTACK
	{
		Hand,
		Boom,
		Run,
		Jump,
		JumpCutter
	}

	public enum ZOMBIETYPE
	{
		Hp_0_1,
		Hp_1_0,
		Hp_1_5,
		Hp_2_0,
		Hp_3_0,
		Power_0_5,
		Power_1_0,
		Power_1_5,
		Power_2_0,
		Power_3_0,
		Speed_1_0,
		Speed_2_0,
		Speed_3_0,
		Sight_1_0,
		Sight_2_0,
		Sight_3_0,
		Sight_4_0,
		WeakPoint_Hammer_0,
		WeakPoint_Hammer_1,
		FinshMode_0,
		FinshMode_1,
		Power_5per,
		Power_7per,
		Power_10per
	}
}
