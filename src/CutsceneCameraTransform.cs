/// <summary>
/// Where a screen puts the camera; csGranRun holds the transform of each.
/// </summary>
public enum CutsceneCameraTransform
{
	AGR2_OPTIONS,
}
