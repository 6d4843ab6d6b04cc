/// <summary>
/// Kinds of obstacle that an AGObstacleDefinition can name; BrokenTile is the only one.
/// </summary>
public enum AGObstacleType
{
	BrokenTile,
}
