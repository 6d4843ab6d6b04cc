using UnityEngine;

/// <summary>
/// Offers to carry on a run after a crash, for gems.
/// </summary>
public class MenuResurrection : IMenu
{
	/// <summary>
	/// Gems that one resurrection costs.
	/// </summary>
	public static int resurrectionCost = 10;
}
