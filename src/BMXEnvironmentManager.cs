using UnityEngine;

/// <summary>
/// Initialises the environments: loads the tile definitions, then the segments built from them.
/// </summary>
public class BMXEnvironmentManager
{
	public const string TILE_FILE = "Tiles";
	public const string SEGMENT_FILE = "Segments";

	private static BMXEnvironmentManager m_Instance;

	public static BMXEnvironmentManager Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new BMXEnvironmentManager();
			}
			return m_Instance;
		}
	}

	public void Initialise()
	{
		AVTileLoader.Load(TILE_FILE);
		AVSegmentLoader.Load(SEGMENT_FILE);
	}
}
