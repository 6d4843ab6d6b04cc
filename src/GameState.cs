public enum GameState
{
	/// <summary>
	/// MainMenu is member 0 and GameData's starting state.
	/// </summary>
	MainMenu,
	Playing,
	Pause,
}
