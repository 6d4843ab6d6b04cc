using UnityEngine;

/// <summary>
/// Mission progress, kept per mission type in the saved data.
/// </summary>
public class Mission
{
	public static void AddProgressToMissions(MissionType type, float amount)
	{
		PlayerPrefs.SetFloat("Mission" + type, PlayerPrefs.GetFloat("Mission" + type) + amount);
	}
}
