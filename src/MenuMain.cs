using UnityEngine;

/// <summary>
/// The main menu, shown the first time the game reaches the menu.
/// </summary>
public class MenuMain : IMenu
{
}
