using UnityEngine;

/// <summary>
/// The screen shown at the end of a run.
/// </summary>
public class MenuDeath : IMenu
{
}
