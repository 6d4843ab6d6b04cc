using UnityEngine;

/// <summary>
/// An obstacle on a tile: its type, path, speeds, coins, animation and sounds.
/// </summary>
public class AGObstacleDefinition
{
	public enum AnimationType
	{
		DEFAULT,
	}

	public enum HitSound
	{
		DEFAULT,
	}

	public enum IdleSound
	{
		DEFAULT,
	}

	public AGObstacleType Type;
	public WrapMode NodeWrapMode;
	public Vector3[] PositionNodes;
	public Vector3[] RotationNodes;
	public float MovementSpeed;
	public float RotationSpeed;
	public float MovementActivationDistance;
	public float RotationActivationDistance;
	public Vector3[] CoinLocations;
	public AnimationType animationToPlay = AnimationType.DEFAULT;
	public HitSound hitSoundToPlay = HitSound.DEFAULT;
	public IdleSound idleSoundToPlay = IdleSound.DEFAULT;
}
