// Starts the scripts as the engine would: builds the loading scene (the web loader with "web"), runs
// frames of 1/60 s until the menu scene has started, then takes commands from standard input.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		bool web = args.Length > 0 && args[0] == "web";
		Host.SceneBuilder = Scenes.Build;
		Host.LoadScene(web ? Scenes.WebLoading : Scenes.Loading);
		Host.Frame();
		Print();
		for (int frame = 0; frame < 100000 && !Started(); frame++)
			Host.Frame();
		Print();

		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			try
			{
				if (!Run(words))
					break;
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
			Print();
		}
		PlayerPrefs.Save();
		return 0;
	}

	private static bool Started()
	{
		return NMenuManager.Manager != null && NMenuManager.Manager.MenuStack.Count > 0;
	}

	// One command, then one frame; false for quit.
	private static bool Run(string[] words)
	{
		string argument = words.Length > 1 ? words[1] : string.Empty;
		switch (words[0])
		{
		case "click":
			Click(argument);
			break;
		case "key":
			Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), argument));
			break;
		case "wait":
			Host.Run(float.Parse(argument, CultureInfo.InvariantCulture));
			return true;
		case "focus":
			Host.SendFocus(argument == "on");
			break;
		case "call":
			Call(argument, words);
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine("commands: click NAME, key NAME, wait SECONDS, focus on|off, call [TYPE.]METHOD [ARGS], quit");
			return true;
		}
		Host.Frame();
		return true;
	}

	private static void Click(string name)
	{
		foreach (tk2dUIItem item in UnityEngine.Object.FindObjectsOfType(typeof(tk2dUIItem)))
		{
			if (item.gameObject.name == name)
			{
				item.Click();
				return;
			}
		}
		foreach (ButtonEventHandler button in UnityEngine.Object.FindObjectsOfType(typeof(ButtonEventHandler)))
		{
			if (button.gameObject.name == name)
			{
				button.gameObject.SendMessage("OnClick");
				return;
			}
		}
		Console.WriteLine("no active button " + name);
	}

	// Calls a public method of the menu manager, or with TYPE.METHOD one of that class (a game or an
	// engine class) or of its object in the scene, each argument read as its parameter's type; prints
	// what the method returns.
	private static void Call(string name, string[] words)
	{
		int dot = name.LastIndexOf('.');
		string typeName = dot < 0 ? null : name.Substring(0, dot);
		Type type = dot < 0 ? typeof(NMenuManager) : typeof(NMenuManager).Assembly.GetType(typeName) ?? typeof(Application).Assembly.GetType("UnityEngine." + typeName, true);
		string method = name.Substring(dot + 1);
		foreach (MethodInfo info in type.GetMethods())
		{
			ParameterInfo[] parameters = info.GetParameters();
			if (info.Name != method || parameters.Length != words.Length - 2)
				continue;
			object[] args = new object[parameters.Length];
			for (int i = 0; i < args.Length; i++)
			{
				Type parameter = parameters[i].ParameterType;
				args[i] = parameter.IsEnum ? Enum.Parse(parameter, words[i + 2]) : Convert.ChangeType(words[i + 2], parameter, CultureInfo.InvariantCulture);
			}
			object result = info.Invoke(info.IsStatic ? null : UnityEngine.Object.FindObjectOfType(type), args);
			if (info.ReturnType != typeof(void))
				Console.WriteLine(result ?? "null");
			return;
		}
		Console.WriteLine("no method " + method + " with " + (words.Length - 2) + " arguments");
	}

	// The screen on top of the menu stack, and the text of each active text mesh.
	private static void Print()
	{
		bool menu = NMenuManager.Manager != null && NMenuManager.Manager.gameObject.activeInHierarchy;
		Console.WriteLine("screen: " + (!menu ? "loading" : NMenuManager.Manager.MenuStack.Count > 0 ? NMenuManager.Manager.MenuStack.Peek().GetType().Name : "none"));
		foreach (tk2dTextMesh mesh in UnityEngine.Object.FindObjectsOfType(typeof(tk2dTextMesh)))
		{
			if (mesh.text != string.Empty)
				Console.WriteLine("  " + mesh.gameObject.name + ": " + mesh.text);
		}
	}
}
