using UnityEngine;

/// <summary>
/// The rider, board and glider selection screen.
/// </summary>
public class MenuCharacterSelect : IMenu
{
}
