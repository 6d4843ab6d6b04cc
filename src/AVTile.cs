/*
 * Holds one parsed tile: its name and cell type, coin positions, coin curves, powerups and
 * obstacles, plus a shared empty Run tile.
 */
using UnityEngine;

public class AVTile
{	
	public float MinSpawn;
	public float MaxSpawn;
	
	public string Name;
	public enCellType Type;
	public string Segment = string.Empty;
	
	public Vector3[] CoinLocations;
	public AVCoinCurveDefinition[] CoinCurves;
	public AVPowerupDefinition[] Powerups;
	public AGObstacleDefinition[] Obstacles;
	
	public string CameraEffect;
	
	public static AVTile StraightEmpty = new AVTile { Name = "Straight empty", Type = enCellType.Run };
}
