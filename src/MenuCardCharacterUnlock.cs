using UnityEngine;

/// <summary>
/// Shown when a mystery card's token completes a character.
/// </summary>
public class MenuCardCharacterUnlock : IMenu
{
	public tk2dTextMesh CharacterText;

	public void SetCharacter(Tokens.TokenType type)
	{
		CharacterText.text = type.ToString();
	}
}
