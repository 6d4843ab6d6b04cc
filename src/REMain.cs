/// <summary>
/// The level editor's state.
/// </summary>
public class REMain
{
	/// <summary>
	/// Set by the level editor, so the loaders read its temp files.
	/// </summary>
	public static bool IsInTestingMode = false;
}
