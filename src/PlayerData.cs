/*
 * Wraps PlayerPrefs. Each property reads and writes one key: missing ints read as 0, and
 * Sensitivity, Sound and Music read as 1. SaveAll calls PlayerPrefs.Save to write out what has
 * been set. The Secure methods are plain PlayerPrefs calls on the key they are given.
 */
using UnityEngine;

/// <summary>
/// The player's saved data, kept through PlayerPrefs; SaveAll writes it out.
/// </summary>
public class PlayerData
{
	public static int Gems
	{
		// A key that was never set reads as 0.
		get { return PlayerPrefs.GetInt("Gems"); }
		set { PlayerPrefs.SetInt("Gems", value); }
	}

	public static int Coins
	{
		get { return PlayerPrefs.GetInt("Coins"); }
		set { PlayerPrefs.SetInt("Coins", value); }
	}

	public static int SuperBoost
	{
		get { return PlayerPrefs.GetInt("SuperBoost"); }
		set { PlayerPrefs.SetInt("SuperBoost", value); }
	}

	public static int DeathRocket
	{
		get { return PlayerPrefs.GetInt("DeathRocket"); }
		set { PlayerPrefs.SetInt("DeathRocket", value); }
	}

	public static int Helmet
	{
		get { return PlayerPrefs.GetInt("Helmet"); }
		set { PlayerPrefs.SetInt("Helmet", value); }
	}

	public static float Sensitivity
	{
		// A missing key reads as 1.0, the same default as Sound and Music.
		get { return PlayerPrefs.GetFloat("Sensitivity", 1.0f); }
		set { PlayerPrefs.SetFloat("Sensitivity", value); }
	}

	public static float Sound
	{
		get { return PlayerPrefs.GetFloat("Sound", 1.0f); }
		set { PlayerPrefs.SetFloat("Sound", value); }
	}

	public static float Music
	{
		get { return PlayerPrefs.GetFloat("Music", 1.0f); }
		set { PlayerPrefs.SetFloat("Music", value); }
	}

	public static void SaveAll()
	{
		PlayerPrefs.Save();
	}

	public static int GetIntSecure(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	public static void SetIntSecure(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public static bool GetBoolSecure(string key)
	{
		// A missing key reads as false.
		return GetBoolSecure(key, false);
	}

	public static bool GetBoolSecure(string key, bool defaultValue)
	{
		// Stored as an int, with 1 for true. Any other stored value, such as 2, reads as false. A
		// missing key with defaultValue true falls back to 1 and reads as true.
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
	}

	public static void SetBoolSecure(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}
}
