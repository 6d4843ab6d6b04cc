using UnityEngine;

/// <summary>
/// The free coins and gems screen.
/// </summary>
public class MenuFreeCoinGem : IMenu
{
}
