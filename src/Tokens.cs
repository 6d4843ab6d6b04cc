using UnityEngine;

/// <summary>
/// A character's tokens; collecting all of them unlocks the character.
/// </summary>
public class Tokens
{
	public enum TokenType
	{
		ERICA,
		COREY,
		BUBBLES,
		ERICA_BIKE,
		COREY_BIKE,
		BUBBLES_BIKE,
	}

	public const int TOKENS_TO_UNLOCK = 5;

	public TokenType Token;

	/// <summary>
	/// Kept through PlayerPrefs, so PlayerData.SaveAll saves it.
	/// </summary>
	public int CurrentTokens
	{
		get { return PlayerPrefs.GetInt("Tokens" + Token); }
		set { PlayerPrefs.SetInt("Tokens" + Token, value); }
	}

	public bool CanReceive
	{
		get { return CurrentTokens < TOKENS_TO_UNLOCK; }
	}
}
