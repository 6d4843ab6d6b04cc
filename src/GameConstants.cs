/*
 * Collects gameplay tuning values: powerup timing, store pack sizes, camera damping, player
 * movement and physics, generation thresholds, animation speeds and coin spawning. Almost every
 * member is const, so its value is compiled into each caller and a change needs a rebuild.
 * CompileForAmazonAppStore and TutorialCells are static fields and can change at run time. The
 * only logic is VersionNumber, which adds a store suffix, and UsingGems.
 */
using UnityEngine;

public class GameConstants
{
	public const float MinTimeBetweenPowerups = 9.0f;
	
	public const float TimeBetweenHelmets = 5.0f;
	public const float HelmetLength = 30.0f;
	public const float TimeBeforePowerupSpawn = 25.0f;

	public const int PricePerMissionStar = 2500;

	public const string VideoStringRessurection = "ressurection";

	public const int CoinsForFriendsRun = 250;

    /// <summary>
    /// These chances use a scale reaching 100 (GlobalLetterChance is 100.0), unlike fractional
    /// values below such as CoinSpawnChance 0.25 or the integer DoubleCoinChance 15; check which
    /// scale a caller expects before changing one.
    /// </summary>
    public const float GlobalPowerupChance = 15.0f;
	public const float GlobalPowerupChanceHighSpeed = 35.0f;

	public const float GlobalLetterChance = 100.0f;
	public const float GlobalMysteryBoxChance = 40.0f;
	
	/// <summary>
	/// Static rather than const, so it can be changed at run time; VersionNumber reads it on every
	/// access.
	/// </summary>
	public static bool CompileForAmazonAppStore = false; 

	public const string FacebookAppID = "YOUR_FACEBOOK_APP_ID";


	public const float StartPosZ = -5.8f;

	public const float MaxGliderTap = 16.0f;
	public const float MaxGliderLevel = 1.0f; // One tap, one level
	public const float GliderTapDropSpeed = 0.1f;

	public const float MountTimeBetweenSpawns = 1.0f;
	public const int MountSpawnChance = 100;

	#region Powerup spawning
	/// <summary>
	/// Private, so only VersionNumber reads it, returning "1.1.0", or "1.1.0.amzn" while
	/// CompileForAmazonAppStore is true.
	/// </summary>
	private const string _BaseVersionNumber = "1.1.0";    

	public static string VersionNumber
	{
		get
		{
			if (CompileForAmazonAppStore == true)
			{
				return _BaseVersionNumber + ".amzn";
			}
			else
			{
				return _BaseVersionNumber;
			}
		}
	}
	
	public const float ManholePopupSpeed = 2.0f;
	#endregion
	
	public const float ActionMaxTimeAllowed = 0.4f;
	
	// Game Menu Costants
	#region Store Constants
	public const int GemPack1Amount = 25;
	public const int GemPack2Amount = 110;
	public const int GemPack3Amount = 300;
	public const int GemPack4Amount = 700;
	
	/// <summary>
	/// Always returns true, independent of CompileForAmazonAppStore or any other setting.
	/// </summary>
	public static bool UsingGems()
	{
		return true;
	}
	
	/// <summary>
	/// Coin packs run from 7000 to 1100000 over five sizes, while gem packs above run from 25 to
	/// 700 over four.
	/// </summary>
	public const int CoinPack1Amount = 7000;
	public const int CoinPack2Amount = 40000;
	public const int CoinPack3Amount = 180000;
	public const int CoinPack4Amount = 495000;
	public const int CoinPack5Amount = 1100000;
	#endregion
	
	// Camera Constants
	public const float SMOOTH_START_HEIGHT = 0.89f;
	
	public const float CameraStartDamping = 2.0f;
	public const float CameraEndDamping = 5.0f;
	
	/// <summary>
	/// Normal and chase distances are currently equal at 4.0.
	/// </summary>
	public const float CameraNormalDistance 		= 4.0f;
	public const float CameraChaseDistance 			= 4.0f;
				
	public const float CameraDistanceStartDamping	= 100.0f;
	public const float CameraDistanceEndDamping 	= 6.0f;
	
	public const float CameraTargetOffsetForward 	= 0.4f;
	public const float CameraTargetOffsetUp			= 1.0f;
	
	/// <summary>
	/// Duck offsets are all negative; the pipe value, -1.315, has the largest magnitude.
	/// </summary>
	public const float CameraSlideDuck 				= -1.0f;
	public const float CameraPipeDuck				= -1.315f;
	public const float CameraBridgeDuck				= -0.8f;
	public const float CameraHeightLevelSeperator	= 0.28f;
	
	public const float CameraHeightLevelUpDamping		= 4.4f;
	public const float CameraSlideDamping				= 5.0f;
	public const float CameraPipeDamping				= 8.0f;
	public const float CameraBridgeDamping				= 3.0f;
	public const float CameraHeightLevelDownDamping		= 2.4f;
	public const float CameraXLevelDamping				= 8.0f;

	// Player Constants
	public const bool CanStumble = false;
	public const float STUMBLE_DISTANCE = 0.2f;
	public const float SprintSpeed	= 4.0f;
	
	/// <summary>
	/// MinSpeed 0.4 is half of MaxSpeed 0.8; PowerupMinSpeed further down holds the same 0.4 value
	/// as a separate constant.
	/// </summary>
	public const float MinSpeed	= 0.4f;				
	public const float MaxSpeed	= 0.8f;
	public const float TimeTillMaxSpeed = 60.0f;
	
	public const float SensitivityLowest = 0.1f;

	/// <summary>
	/// This mystery box range runs from 0 to 30, below GlobalMysteryBoxChance of 40 above.
	/// </summary>
	public const float MinMysteryBoxChance	= 0.0f;
	public const float MaxMysteryBoxChance	= 30.0f;
	public const float TimeTillMaxMysteryBox= 600.0f;
	
	// Object Constants
	public const float CellSpacing = 39.99f;

	public const float ScenerySpawnRate = 0.9f;
	
	public const float TileBaseHeightRuin = -0.1f;
	public const float TileBaseHeightBridge = 0.65f;

	public const float CoinCurveHeightJump = 1.25f;
	public const float CoinCurveLengthJump = 1.0f;
	
	public const float CoinCurveHeightRamp = 1.95f;	
	public const float CoinCurveOffsetStartRamp = 0.1f;	
	public const float CoinCurveOffsetEndRamp = 0.1f;	
	public const float CoinCurveLengthRamp = 1.6f;	
	
	public const float CoinCurveHeightSpring = 5.30f;
	public const float CoinCurveOffsetStartSpring = 0.2f;	
	public const float CoinCurveOffsetEndSpring = 0.2f;	
	public const float CoinCurveLengthSpring = 2.5f;	
	
	public const float CoinHeight = 0.5f;
	public const float CoinLength = 0.44f;

	public const float ChavAttackDistance = 0.75f;
	
	public const float CoinPickupDistance = 1.0f;
	public const float PowerupPickupDistance = 1.0f;
	
	public const float RingCheckDistance = 0.45f;
	public const float RingCheckDistanceZ = 1.8f;
	public const float RingCheckDistanceY = 0.65f;

	public const float CoinPickupDistanceY = 1.0f;
	
	public const float MagnetDistance = 10.0f;
	
	public const float CoinWidth = 0.24f;

	// Player Constants
	
	// Player Heights
	public const float PlayerBaseHeight = 0.0f;
	public const float PlayerFlyingHeight = 0.25f;
	
	// Movement
	public const float TiltRange = 1.5f;
	public const float TiltSpeed = 6.0f;
	public const float TiltSpeedIncrease = 0.1f;
	
	public const float TiltLerpSpeed = 1.5f;
	
	public const float JumpSpeedMod = 1.3f;
	
	// Physics Movement
	public const float PlayerJumpGravity = -7.38f;
	
	/// <summary>
	/// Both gravities are negative, and jump gravity (-7.38) is the stronger of the two.
	/// </summary>
	public const float PlayerFallGravity = -5.4f;
	
	public const float PlayerJumpForce = 3.84f;
	
	public const float MinCeilingDistance = 0.01f;
	public const float SlideMultiplier = 1.63f;
	
	// Generation Constants
	public const int DistancePerTile = 25;

	/// <summary>
	/// 250 is ten times DistancePerTile and equals DistanceUntilSlideCells.
	/// </summary>
	public const int DistanceToDisplayCounter = 250;
	
	public const int MaxCells = 6;
	
	/// <summary>
	/// Thresholds rise in steps of 250 from 250 to 1500, with junction and left-right cells sharing
	/// 1000.
	/// </summary>
	public const int DistanceUntilSlideCells = 250;
	public const int DistanceUntilCornerCells = 500;
	public const int DistanceUntilSlideJumpCells = 750;
	public const int DistanceUntilJunctionCells = 1000;
	public const int DistanceUntilLeftRightCells = 1000;
	public const int DistanceUntilDinosaurCells = 1250;
	
	public const int DistanceUntilHardLeftRightCells = 1500;
	public const float ChanceOfHardLeftRightCell = 0.2f; // 20% Chance
	
	// Animation Constants
	public const float AnimationSpeedJump = 1.0f;
	public const float AnimationSpeedRun = 3.5f;
	public const float AnimationSpeedSlide = 0.7f;
	public const float AnimationSpeedAttack = 1.5f;
	
	// Powerup Constants
	public static enCellType[] TutorialCells =  {	enCellType.Run	};

	public const float PowerupMinSpeed = 0.4f;
	
	public const float PowerupSpeedAdjustRateSlow = 0.8f;
	public const float PowerupSpeedAdjustRateFast = 0.3f;
	
	public const float PowerupMaxSpeed = 2.0f;
	
	public const float PowerupHeight = 0.3f;
	
	// Ressurrection
	public const float ResurrectionTime = 29.0f;
	public const float ResurrectionTimeout = 4.0f;
	
	/// <summary>
	/// The broken-tile window 0.425 to 0.575 and the jump window 0.49 to 0.51 are both centred on
	/// 0.5; the jump window is 0.02 wide against 0.15.
	/// </summary>
	public const float ObstacleBrokenTileMinTimer = 0.425f;
	public const float ObstacleBrokenTileMaxTimer = 0.575f;
	
	public const float ObstacleJumpMinTimer = 0.49f;
	public const float ObstacleJumpMaxTimer = 0.51f;

	public const float ObstacleSpawnDistance = 200.0f;
	
	public const float ObstacleRemoveAfterDropDistance = 60.0f;
	
	// Coin Stuff
	public const float CoinHeightRange = 0.075f;
	
	public const float CoinHeightCurve = 10.0f;
	public const float CoinHeightOffset = 0.0f;
	public const float CoinHeightMultiplier = 0.4f;
	
	public const float CoinSinMultiplier = 2.53f;
	
	/// <summary>
	/// CoinNumberPerSpawn is a float, while the lane and diagonal counts below are ints.
	/// </summary>
	public const float CoinNumberPerSpawn = 4.0f;
	public const float CoinSpawnChance = 0.25f;
	
	public const int DoubleCoinChance = 15;
	public const int TripleCoinChance = 15;
	
	/// <summary>
	/// The diagonal threshold of 300 spawned coins comes before the dual-lane threshold of 500.
	/// </summary>
	public const float CoinDualLaneChance = 0.35f;
	public const int CoinNumberPerLaneSpawn = 10;
	public const int CoinsSpawnedUntilDualLanes = 500;
	
	public const float CoinDiagonalChance = 0.8f;
	public const int CoinNumberPerDiagonalSpawn = 10;
	public const int CoinsSpawnedUntilDiagonal = 300;
	
	public const int ChaserAmount = 3;
	/// <summary>
	/// Being const false, any branch on it is fixed at compile time.
	/// </summary>
	public const bool RenderChasers = false;
	public const float ChaserTime = 7.5f;
	
	public const int ParticleSmokeAmount = 20;

	public const float ChavTileChance = 0.2f;
	public const int ChavNumTilesToSpawn = 5;
	public const float ChavMaxWidth = 0.27f;
	public const float ChavBashFlightWidth = 0.5f;
	
	public const float Hill_Down_Offset = -10.0f;
}
