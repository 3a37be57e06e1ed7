using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the engine stand-in afresh, with its own data folder (the save files and PlayerPrefs).
public abstract class GameTest : IDisposable
{
	protected string DataDir;

	protected GameTest()
	{
		DataDir = Path.Combine(Path.GetTempPath(), "zs_test_" + Guid.NewGuid().ToString("N"));
		Engine.DataPath = DataDir;
		Engine.Reset();
		XInputDotNetPure.GamePad.HostReset();
	}

	public void Dispose()
	{
		Engine.Reset();
		Directory.Delete(DataDir, true);
	}
}
