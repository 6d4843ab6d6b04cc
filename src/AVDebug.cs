using UnityEngine;

/// <summary>
/// Logging that only development builds print.
/// </summary>
public class AVDebug
{
	public static void Log(object message)
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log(message);
		}
	}
}
