// The "Map" scene.
using UnityEngine;

public static class MapScene
{
	public static void Build()
	{
		Manager manager = Manager.Instance;
	}
}
