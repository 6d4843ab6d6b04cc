/*
 * One power-up on a tile: its type, position and spawn chance.
 */
using UnityEngine;

public class AVPowerupDefinition
{
	public PowerUpType Type;
	public Vector3 Position;
	public float Chance;
	public bool UseGlobalChance;
}
