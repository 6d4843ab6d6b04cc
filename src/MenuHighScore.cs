using UnityEngine;

/// <summary>
/// The new high score screen.
/// </summary>
public class MenuHighScore : IMenu
{
}
