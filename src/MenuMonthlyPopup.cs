using UnityEngine;

/// <summary>
/// The monthly offer popup.
/// </summary>
public class MenuMonthlyPopup : IMenu
{
}
