/// <summary>
/// The pools of segments that the level is built from, set by AVSegmentLoader.
/// </summary>
public class AGSegmentManager
{
	public class AGSegment
	{
		public string Name;
		public AVTile[] Definitions;
		public float TimeUntilNextAllowed;
		public float MinSpawnDistance;
		public float MaxSpawnDistance;
	}

	public static AGSegment[] CitySegments = new AGSegment[0];
	public static AGSegment[] ParkSegments = new AGSegment[0];
	public static AGSegment[] BoostSegments = new AGSegment[0];
	public static AGSegment[] GliderSegments = new AGSegment[0];
	public static AGSegment[] GliderSegments2 = new AGSegment[0];
	public static AGSegment[] FromParkTransitionSegments = new AGSegment[0];
	public static AGSegment[] FromCityTransitionSegments = new AGSegment[0];
	public static AGSegment[] MegaRampSegments = new AGSegment[0];
	public static AGSegment[] TutorialSegments = new AGSegment[0];

	/// <summary>
	/// False when the pools were set and are not sorted yet.
	/// </summary>
	public static bool HasSortedLists = false;
}
