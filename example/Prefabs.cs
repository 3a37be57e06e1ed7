// The prefabs that carry the game's components, built under their Resources path as the prefab files would be.
using UnityEngine;

public static class Prefabs
{
	public static void Register()
	{
		Resources.RegisterPrefab("Prefab/UI/ui_HpBar", HpBar);
		Resources.RegisterPrefab("Prefab/UI/ui_NpcHpBar", HpBar);
	}

	// A bar that follows its unit: the gauge sprite and the FollowText that places it.
	static GameObject HpBar()
	{
		GameObject go = new GameObject("ui_HpBar");
		ui_HpBar bar = go.AddComponent<ui_HpBar>();
		bar.sc_FollowText = go.AddComponent<FollowText>();
		GameObject gauge = new GameObject("img_Hp");
		gauge.transform.SetParent(go.transform, false);
		bar.img_Hp = gauge.AddComponent<UISprite>();
		return go;
	}
}
