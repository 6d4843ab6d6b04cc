public enum MissionType
{
	/// <summary>
	/// OnResurrectionUsed adds one for each resurrection.
	/// </summary>
	Revive,
}
