using UnityEngine;

/// <summary>
/// This run's values: what can be spent, the consumables, the game's state and the options.
/// </summary>
public class GameData
{
	public static int GemsToSpend;
	public static int CoinsToSpend;
	public static int SuperBoostQuantity;
	public static int DeathRocketQuantity;
	public static int HelmetQuantity;

	public static GameState GameState = GameState.MainMenu;

	/// <summary>
	/// 1 at normal speed.
	/// </summary>
	public static float UpdateTimeMultiplier = 1.0f;
	public static float TutorialSpeed = 1.0f;

	public static float OptionSensitivity;
	public static float OptionSoundVolume;
	public static float OptionMusicVolume;

	public static bool IsPaused
	{
		get { return GameState == GameState.Pause; }
	}

	public static void LoadSavedData()
	{
		GemsToSpend = PlayerData.Gems;
		CoinsToSpend = PlayerData.Coins;
		SuperBoostQuantity = PlayerData.SuperBoost;
		DeathRocketQuantity = PlayerData.DeathRocket;
		HelmetQuantity = PlayerData.Helmet;
	}
}
