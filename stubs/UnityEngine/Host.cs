// The engine's side of the stand-in, for the program that starts the scripts (example/) and for the
// tests: it loads scenes, runs frames, presses keys and sends focus, as the engine would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		internal static bool s_Loading;
		internal static AsyncOperation s_LevelLoad;
		internal static HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();

		/// <summary>Builds the named scene's objects; set by the program that starts the scripts.</summary>
		public static Action<string> SceneBuilder;
		public static bool QuitRequested;

		/// <summary>Forgets every object and all of the engine's state, saved preferences included.</summary>
		public static void Reset()
		{
			foreach (GameObject go in GameObject.s_Scene.ToArray())
				go.DestroyTree();
			GameObject.s_Scene.Clear();
			s_LevelLoad = null;
			s_Keys.Clear();
			QuitRequested = false;
			Time.time = 0;
			PlayerPrefs.Clear();
		}

		/// <summary>Removes the scene's objects, then builds a new one and wakes it, as a scene load does.</summary>
		public static void LoadScene(string sceneName)
		{
			foreach (GameObject go in GameObject.s_Scene.ToArray())
				go.DestroyTree();
			s_Loading = true;
			try
			{
				SceneBuilder(sceneName);
			}
			finally
			{
				s_Loading = false;
			}
			foreach (GameObject go in GameObject.s_Scene.ToArray())
			{
				if (go.transform.parent == null && go.activeInHierarchy)
					go.AwakeTree();
			}
		}

		public static void PressKey(KeyCode key)
		{
			s_Keys.Add(key);
		}

		public static void SendFocus(bool focus)
		{
			foreach (MonoBehaviour behaviour in ActiveBehaviours())
				behaviour.Message("OnApplicationFocus", focus);
		}

		/// <summary>One frame: Start for new scripts, Update, coroutines, then a finished level load.</summary>
		public static void Frame()
		{
			Time.frameCount++;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in ActiveBehaviours())
			{
				if (!behaviour.m_Started && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.m_Started = true;
					behaviour.Message("Start");
				}
			}
			foreach (MonoBehaviour behaviour in ActiveBehaviours())
			{
				if (behaviour.m_Started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
					behaviour.Message("Update");
			}
			foreach (MonoBehaviour behaviour in ActiveBehaviours())
			{
				foreach (Coroutine coroutine in behaviour.m_Coroutines.ToArray())
				{
					if (behaviour.gameObject.activeInHierarchy)
						coroutine.Step();
					if (coroutine.m_Done)
						behaviour.m_Coroutines.Remove(coroutine);
				}
			}
			s_Keys.Clear();
			if (s_LevelLoad != null && s_LevelLoad.Advance())
			{
				string level = s_LevelLoad.m_Level;
				s_LevelLoad = null;
				LoadScene(level);
			}
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
				Frame();
		}

		private static List<MonoBehaviour> ActiveBehaviours()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.s_Scene.ToArray())
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component component in go.m_Components.ToArray())
				{
					if (component is MonoBehaviour)
						found.Add((MonoBehaviour)component);
				}
			}
			return found;
		}
	}
}
