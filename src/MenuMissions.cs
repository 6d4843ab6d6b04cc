using UnityEngine;

/// <summary>
/// The missions screen.
/// </summary>
public class MenuMissions : IMenu
{
}
