using System.Collections.Generic;

/// <summary>
/// The animations that pause and slow down with the game.
/// </summary>
public class AnimationSpeedController
{
	public static List<AnimationSpeed> AnimationPauseList = new List<AnimationSpeed>();
}
