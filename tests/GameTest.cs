using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the engine stand-in afresh, with its own data folder (the save files and PlayerPrefs).
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// Engine, pad host and scenes are static, which is why the assembly turns off parallel tests.
	/// </summary>
	protected string DataDir;

	protected GameTest()
	{
		DataDir = Path.Combine(Path.GetTempPath(), "zs_test_" + Guid.NewGuid().ToString("N"));
		// DataPath is set before Reset, so the restart uses this test's empty folder.
		Engine.DataPath = DataDir;
		Engine.Reset();
		XInputDotNetPure.GamePad.HostReset();
		Scenes.Register();
	}

	// Equips as the README's EQUIP does (the items owned, the equip info saved), then (re)starts the stage.
	protected static void StartStage(string _equip)
	{
		StageScene.Equip(_equip);
		Manager.Instance.StageStart(0, 0);
		Engine.Run(2);
	}

	// Typed command lines, as the example reads them.
	protected static void Type(params string[] _lines)
	{
		for (int i = 0; i < _lines.Length; i++)
			Commands.Run(_lines[i]);
	}

	public void Dispose()
	{
		Engine.Reset();
		Directory.Delete(DataDir, true);
	}
}
