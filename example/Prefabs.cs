// The prefabs that carry the game's components, built under their Resources path as the prefab files would be.
using System.Collections.Generic;
using UnityEngine;
using EnumList;

public static class Prefabs
{
	public static void Register()
	{
		Resources.RegisterPrefab("Prefab/UI/ui_HpBar", HpBar);
		Resources.RegisterPrefab("Prefab/UI/ui_NpcHpBar", HpBar);
		Resources.RegisterPrefab("Prefab/Zombie_000", () => Zombie("Zombie_000", ZOMBIEATTACK.Hand));
		Resources.RegisterPrefab("Prefab/Zombie_001", () => Zombie("Zombie_001", ZOMBIEATTACK.Hand, ZOMBIETYPE.FinshMode_0));
		Resources.RegisterPrefab("Prefab/Zombie_002", () => Zombie("Zombie_002", ZOMBIEATTACK.Boom));
		Resources.RegisterPrefab("Prefab/Zombie_003", () => Zombie("Zombie_003", ZOMBIEATTACK.Jump));
		Resources.RegisterPrefab("Prefab/SkillMesh_ZombieBoom_01", () => ZombieBoom("SkillMesh_ZombieBoom_01", 2f));
		Resources.RegisterPrefab("Prefab/SkillMesh_ZombieBoom_02", () => ZombieBoom("SkillMesh_ZombieBoom_02", 3f));
		Resources.RegisterPrefab("Prefab/Item_Mine_0", Mine);
		Resources.RegisterPrefab("Prefab/Item_Boom_1", Boom);
		Resources.RegisterPrefab("Prefab/Star", Star);
		Resources.RegisterPrefab("Prefab/fx_boom01", BoomFx);
	}

	// A bar that follows its unit: the gauge sprite and the FollowText that places it.
	static GameObject HpBar()
	{
		GameObject go = new GameObject("ui_HpBar");
		ui_HpBar bar = go.AddComponent<ui_HpBar>();
		bar.sc_FollowText = go.AddComponent<FollowText>();
		bar.img_Hp = Parts.Make("img_Hp", go.transform, Vector3.zero).AddComponent<UISprite>();
		return go;
	}

	// Tagged Enemy on the Zombie layer, its box from the feet up; model front +z. The hips (Bip001) and neck
	// (the stun point), two foot rays, and the attack point in front whose box (only its size is read) gives the reach.
	static GameObject Zombie(string _name, ZOMBIEATTACK _attack, params ZOMBIETYPE[] _strong)
	{
		GameObject go = new GameObject(_name);
		go.tag = "Enemy";
		go.layer = LayerMask.NameToLayer("Zombie");
		BoxCollider coll = go.AddComponent<BoxCollider>();
		coll.center = new Vector3(0f, 0.6f, 0f);
		coll.size = new Vector3(0.4f, 1.2f, 0.4f);

		UnitZombie zombie = go.AddComponent<UnitZombie>();
		zombie.Type = UNITTYPE.Zombie;
		zombie.AttackType = _attack;
		zombie.EquipWeapon = EQUIPWEAPON.None;
		zombie.Size = new Vector2(0.4f, 1.2f);
		zombie.MoveSpeed_Run = 1f;
		zombie.MoveSpeed_Walk = 1f;
		zombie.ZombieStrong = new List<ZOMBIETYPE>(_strong);
		zombie.sc_UnitAnimation = go.AddComponent<UnitAnimation>();

		Transform tm = go.transform;
		Parts.Make("Bip001 Neck", Parts.Make("Bip001", tm, new Vector3(0f, 0.6f, 0f)).transform, new Vector3(0f, 0.45f, 0f));
		zombie.tm_Ray = Parts.FootRays(tm);
		GameObject attack = Parts.Make("tm_AttackPoint", tm, new Vector3(0f, 0.6f, 0.5f));
		attack.layer = LayerMask.NameToLayer("Ignore Raycast");
		attack.AddComponent<BoxCollider>().size = new Vector3(0.8f, 1f, 0.5f);
		zombie.tm_AttackPoint = attack.transform;
		return go;
	}

	// The blast a Boom zombie leaves: hits the player in its box once, then hides.
	static GameObject ZombieBoom(string _name, float _size)
	{
		GameObject go = new GameObject(_name);
		HideAfter(go, 1f);
		go.layer = LayerMask.NameToLayer("Ignore Raycast");
		go.AddComponent<BoxCollider>().size = new Vector3(_size, _size, 1f);
		go.AddComponent<DamageCollBox>().TargetType = UNITTYPE.Player;
		return go;
	}

	// The item mine: its box around it is the area a zombie's feet walk into; the mine count shows over it.
	static GameObject Mine()
	{
		GameObject go = new GameObject("Item_Mine_0");
		go.layer = LayerMask.NameToLayer("Ignore Raycast");
		BoxCollider coll = go.AddComponent<BoxCollider>();
		coll.size = new Vector3(0.6f, 1f, 1f);
		Item_Mine mine = go.AddComponent<Item_Mine>();
		mine.CollCheckBox = coll;
		mine.Fx_Boom = "fx_boom01";
		mine.tm_UiPos = Parts.Make("tm_UiPos", go.transform, new Vector3(0f, 0.6f, 0f)).transform;
		return go;
	}

	// The launcher's shell (gun 5).
	static GameObject Boom()
	{
		GameObject go = new GameObject("Item_Boom_1");
		go.AddComponent<Item_Boom>().fx_Boom = "fx_boom01";
		return go;
	}

	// A blast (the mine's, the shell's), turned and sized a little differently each time it is shown.
	static GameObject BoomFx()
	{
		GameObject go = new GameObject("fx_boom01");
		RandomRotation rot = go.AddComponent<RandomRotation>();
		rot.Z = true;
		rot.RotZ_Lmit = new Vector2(0f, 360f);
		RandomSize size = go.AddComponent<RandomSize>();
		size.StartSize = Vector3.one * 1.5f;
		size.Limit = new Vector2(-0.1f, 0.1f);
		return go;
	}

	// The star a zombie carries (PoolManager.go_SpawnStar).
	static GameObject Star()
	{
		GameObject go = new GameObject("Star");
		go.AddComponent<Star>();
		return go;
	}

	// Switched on, it goes off again after _time (Hide).
	internal static Hide HideAfter(GameObject _go, float _time)
	{
		Hide hide = _go.AddComponent<Hide>();
		hide.bStart = false;
		hide.bTime = true;
		hide.HideTime = _time;
		return hide;
	}
}
