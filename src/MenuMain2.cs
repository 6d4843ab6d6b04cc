using UnityEngine;

/// <summary>
/// The main menu as shown on every later return to it.
/// </summary>
public class MenuMain2 : IMenu
{
}
