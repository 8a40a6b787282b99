using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean scene and empty PlayerPrefs and drives the game as the example
/// does: its scenes, its commands and the stand-in's frames.
/// </summary>
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		foreach (GameObject go in Frame.objects.ToArray())
			UnityEngine.Object.Destroy(go);
		PlayerPrefs.DeleteAll();
		Application.levelToLoad = null;
		Application.quit = false;
		GUI.held = null;
		Input.axes.Clear();
		Time.timeScale = 1;
		Screen.width = 1024;
		Screen.height = 768;
		// Script statics outlive scenes, as in the engine.
		GarageCar_Script.freezeCar = false;
		MainMenuController_Script.isFromGamePlay = false;
		PlayerCar_Script.disableControls = false;
		Console.SetOut(output);
		Frame.sceneBuilder = Scenes.Build;
	}

	protected string Printed { get { return output.ToString(); } }
	protected static string Drawn { get { return string.Join("\n", GUI.drawn); } }

	protected static void StartGame(params string[] commands)
	{
		Scenes.Build("startUpScene");
		Frame.Run();
		Do(commands);
	}

	protected static void StartRace(params string[] commands)
	{
		StartGame("load gamePlayScene 1", "frames 1");
		Do(commands);
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
	}

	protected static GameObject Find(string name)
	{
		return Frame.objects.Find(go => go.name == name);
	}

	protected static T Find<T>(string name) where T : Component
	{
		return Find(name).GetComponent<T>();
	}

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + ", was " + actual);
	}
}
