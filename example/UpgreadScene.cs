// The "Upgread" scene.
using UnityEngine;

public static class UpgreadScene
{
	public static void Build()
	{
		Manager manager = Manager.Instance;
	}
}
