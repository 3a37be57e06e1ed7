// The prefabs that carry the game's components, built under their Resources path as the prefab files would be.
using UnityEngine;

public static class Prefabs
{
	public static void Register()
	{
	}
}
