using UnityEngine;

/// <summary>
/// The screen listing the missions completed in a run.
/// </summary>
public class MenuMissionsComplete : IMenu
{
}
