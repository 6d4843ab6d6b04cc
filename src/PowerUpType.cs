public enum PowerUpType
{
	/// <summary>
	/// Magnet is 0, the default of any PowerUpType field.
	/// </summary>
	Magnet,
}
