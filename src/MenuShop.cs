using UnityEngine;

/// <summary>
/// The shop screen.
/// </summary>
public class MenuShop : IMenu
{
	/// <summary>
	/// The screen the shop was opened from, logged with each in-app purchase.
	/// </summary>
	public static string InAppFrom = string.Empty;
}
