using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class TestScene
{
	// Starts the menu scene as the program does after loading, with no saved progress, and runs its
	// first frame.
	public static NMenuManager StartMenu()
	{
		Host.Reset();
		GameData.GameState = GameState.MainMenu;
		REMain.IsInTestingMode = false;
		Host.SceneBuilder = Scenes.Build;
		Host.LoadScene("main");
		Host.Frame();
		return NMenuManager.Manager;
	}

	public static T Find<T>() where T : UnityEngine.Object
	{
		return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	}

	// Whatever the action prints.
	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
