/*
 * One coin curve: its position, its coin count range and its jump type.
 */
using UnityEngine;

public class AVCoinCurveDefinition
{
	public Vector3 Position;
	public int MinCoins;
	public int MaxCoins;
	public CoinCurveGenerator.JumpType JumpType;
	public bool FromCenter;
}
