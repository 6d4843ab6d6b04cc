/// <summary>
/// Where a segment may spawn.
/// </summary>
public enum SegmentSpawnLoc
{
	Anywhere,
	City,
	Park,
	Boost,
	Glider,
	Glider2,
	GliderOrBoost,
	TransitionFromPark,
	TransitionFromCity,
	TransitionGeneric,
	GliderStart,
	Tutorial,
}
