using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the player does, with no saved progress and the launch values of the static
/// flags that the scenes share, and keeps what it prints.
/// </summary>
public abstract class PlayerTest
{
	protected readonly StringWriter output = new StringWriter();

	static PlayerTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "parking-tests-prefs.txt"));
	}

	protected PlayerTest()
	{
		PlayerPrefs.DeleteAll();
		MenuManager.ismainmenu = false;
		MenuManager.islevelSelection = false;
		MenuManager.isGarageSelection = false;
		GarageScript.vehicleCounter = 0;
		GameController.levelCount = 0;
		Movement.ismoving = false;
		Movement.ismoving2 = false;
		Console.SetOut(output);
	}

	protected void Launch(params string[] commands)
	{
		Player.Start();
		Run(commands);
	}

	/// <summary>Level n from the menu, past the intro, with button controls.</summary>
	protected void Level(int n, params string[] commands)
	{
		Launch("MenuManager.PlayLevel " + n, "MenuManager.Go", "wait 0.1", "GameController.Skip", "GameController.selectControls 0");
		Run(commands);
	}

	protected static GameController Controller => GameObject.Find("GameController").GetComponent<GameController>();

	protected void Run(params string[] commands)
	{
		foreach (var command in commands)
			Player.Command(command);
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name);
	}

	protected static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;
	}
}
