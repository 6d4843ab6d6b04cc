using UnityEngine;

/// <summary>
/// The daily task screen.
/// </summary>
public class MenuDailyTask : IMenu
{
}
