//
// AUTO GENERATED FILE
//
public static class CurrentCompileTime
{
	/// <summary>
	/// Overwritten by CompileTimeChecker; manual edits here are lost on the next rewrite.
	/// </summary>
	public static readonly string Time = "04/20/2015 10:27:40";
}
