// The host's part (Unity's): registers the scenes, builds the one named on the command line, runs frames and turns
// typed lines into key presses. One command a line; end of input quits.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static int Main(string[] args)
	{
		string dataPath = Environment.GetEnvironmentVariable("GAME_DATA");
		Engine.DataPath = string.IsNullOrEmpty(dataPath) ? Path.Combine(Directory.GetCurrentDirectory(), "GameData") : dataPath;
		Scenes.Register();
		string scene = args.Length > 0 ? args[0] : "Stage";
		Commands.Start(scene);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string result = Commands.Run(line.Trim());
			if (result != null)
				Console.WriteLine(result);
			if (Engine.QuitRequested)
				break;
		}
		return 0;
	}
}
