public enum enCellType
{
	/// <summary>
	/// Run is 0, the default of any enCellType field.
	/// </summary>
	Run,
}
