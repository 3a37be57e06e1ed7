// The "Stage" scene.
using UnityEngine;

public static class StageScene
{
	public static void Build()
	{
		Manager manager = Manager.Instance;
	}
}
