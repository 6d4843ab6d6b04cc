using UnityEngine;

/// <summary>
/// Scale from the web loader's 650x570 layout to the screen, across and down.
/// </summary>
public class DrawingSettings
{
	public static float WidthMultiplier = 1.0f;
	public static float HeightMultiplier = 1.0f;

	public static void DetectDimensions()
	{
		WidthMultiplier = Screen.width / 650.0f;
		HeightMultiplier = Screen.height / 570.0f;
	}
}
