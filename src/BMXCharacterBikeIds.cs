/*
 * Defines the integer ids that index the catalogs in BMXCharaceBikeManager, as int constants and,
 * for characters and bikes, as enums with the same values so either form can be cast to the other.
 */
using UnityEngine;

public class BMXCharacterBikeIds : MonoBehaviour 
{
	/// <summary>
	/// Character ids 0 to 5 follow the insertion order in the manager's Initialize; changing a
	/// value here without reordering there selects a different prefab.
	/// </summary>
	public const int JOHNNY_BRAVO = 0;
	public const int BASKETBALL_BOY = 1;
	public const int SURFER_BOY = 2;
	public const int SKATER_GIRL = 3;
	public const int BOMBER_GIRL = 4;
	public const int SKATER_GIRL_2 = 5;
	
	public enum Characters
	{
		JOHNNY_BRAVO = 0,
		BASKETBALL_BOY,
		SURFER_BOY,
		SKATER_GIRL,
		BOMBER_GIRL,
		SKATER_GIRL_2,
	};
	
	public const int JOHNNY_BRAVO_HOVERBOARD = 0;
	public const int BASKETBALL_HOVERBOARD = 1;
	public const int SKATER_GIRL_HOVERBOARD = 2;
	public const int SURFER_HOVERBOARD = 3;
	public const int BOMBER_GIRL_HOVERBOARD = 4;
	
	public enum Bikes
	{
		JOHNNY_BRAVO_HOVERBOARD = 0,
		BASKETBALL_HOVERBOARD,
		SKATER_GIRL_HOVERBOARD,
		SURFER_HOVERBOARD,
		BOMBER_GIRL_HOVERBOARD,
	};
	
	/// <summary>
	/// Glider ids run 0 to 15 with no gaps, one per glider the manager inserts; unlike characters
	/// and bikes, gliders have no enum.
	/// </summary>
	public const int BMX_BOY_GLIDER = 0;
	public const int BMX_ERIC_GLIDER = 1;
	public const int BMX_GIRL_GLIDER = 2;
	public const int BMX_NINJA_GLIDER = 3;
	public const int BMX_CHEETAH_GLIDER = 4;
	public const int BMX_DAREDEVIL_GLIDER = 5;
	public const int BMX_HIPSTER_GLIDER = 6;
	public const int BMX_ROBOT_GLIDER = 7;
	public const int SAM_GLIDER = 8;
	public const int MONKEY_GLIDER = 9;
	public const int ERICA_GLIDER = 10;
	public const int COREY_GLIDER = 11;
	public const int WRESTLER_GLIDER = 12;
	public const int BABYMETAL_GLIDER = 13;
	public const int FOOTBALLER_GLIDER = 14;
	public const int SANTA_GLIDER = 15;
}
