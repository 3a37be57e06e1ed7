// The scenes and prefabs the host knows by name, built the way the scene and prefab files would lay them out.
using UnityEngine.SceneManagement;

public static class Scenes
{
	public static void Register()
	{
		SceneManager.Register("Stage", StageScene.Build);
		SceneManager.Register("Map", MapScene.Build);
		SceneManager.Register("Upgread", UpgreadScene.Build);
		Prefabs.Register();
		UpgreadScene.RegisterPrefabs();
	}
}
