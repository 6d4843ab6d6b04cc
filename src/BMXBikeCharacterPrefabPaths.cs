/*
 * Holds the Resources-relative prefab paths that BMXCharaceBikeManager wraps in
 * BMXCharacterAssetData entries and later hands to Resources.Load. Because they are const strings,
 * their values are copied into each caller at compile time. A moved or renamed prefab must be
 * updated here, or Load gets null and logs an error.
 */
using UnityEngine;

public class BMXBikeCharacterPrefabPaths : MonoBehaviour 
{
	/// <summary>
	/// The manager registers all five hoverboards, but not in this order: BASKETBALL_HOVERBOARD
	/// goes to index 1 and SKATER_GIRL_HOVERBOARD to index 2, matching the ids in
	/// BMXCharacterBikeIds.
	/// </summary>
	public const string JOHNNY_BRAVO_HOVERBOARD = "Hoverboards/Hoverboard 1";
	public const string SKATER_GIRL_HOVERBOARD = "Hoverboards/Hoverboard 2"; 
	public const string BASKETBALL_HOVERBOARD = "Hoverboards/Hoverboard 3";
	public const string SURFER_HOVERBOARD = "Hoverboards/Hoverboard 4";
	public const string BOMBER_GIRL_HOVERBOARD = "Hoverboards/Hoverboard 5";
	
	/// <summary>
	/// All sixteen glider paths are registered by the manager, at indices 0 to 15 in the order of
	/// the glider ids in BMXCharacterBikeIds rather than the order listed here; for example
	/// BMX_ERIC_GLIDER is index 1.
	/// </summary>
	public const string BMX_BOY_GLIDER = "Gliders/Handglider_Boy";
	public const string BMX_GIRL_GLIDER = "Gliders/Handglider_Girl";
	public const string BMX_CHEETAH_GLIDER = "Gliders/Handglider_Cheetah";
	public const string BMX_DAREDEVIL_GLIDER = "Gliders/Handglider_Daredevil";
	public const string BMX_ERIC_GLIDER = "Gliders/Handglider_Eric";
	public const string BMX_NINJA_GLIDER = "Gliders/Handglider_Ninja";
	public const string BMX_HIPSTER_GLIDER = "Gliders/Handglider_Hipster";
	public const string BMX_ROBOT_GLIDER = "Gliders/Handglider_Robot";
	public const string BMX_KATNISS_GLIDER = "Gliders/Handglider_Sam";
	public const string BMX_MONKEY_GLIDER = "Gliders/Handglider_Monkey";
	public const string BMX_ERICA_GLIDER = "Gliders/Handglider_Sasha";
	public const string BMX_COREY_GLIDER = "Gliders/Handglider_Corey";
	public const string BMX_WRESTLER_GLIDER = "Gliders/Handglider_Wrestler";
	public const string BMX_BABYMETAL_GLIDER = "Gliders/Handglider_Babymetal";
	public const string BMX_FOOTBALLER_GLIDER = "Gliders/Handglider_Footballer";
	public const string BMX_SANTA_GLIDER = "Gliders/Handglider_Santa";

	/// <summary>
	/// The manager registers six of these paths (BMX_BOY, ERIC, TRENDY_BOY, BMX_GIRL_CHAR, KATNISS,
	/// BMX_GIRL_2_CHAR) at indices 0 to 5. For several of them the constant name and the last path
	/// segment differ, so find entries by the constant when editing.
	/// </summary>
	public const string BMX_BOY = "Characters/New Characters/Johnny Bravo";
	public const string BMX_BOY_DINO = "Characters/MaxCostume1";
	public const string ERIC = "Characters/New Characters/Basketball_Kid";
	public const string TRENDY_BOY = "Characters/New Characters/Surfer Dude";
	public const string BMX_GIRL_CHAR = "Characters/New Characters/Skater Girl";
	public const string BMX_GIRL_2_CHAR = "Characters/New Characters/Skater Girl 2";
	public const string BMX_GIRL_CHAR_UNICORN = "Characters/AmyUnicorn";
	public const string NINJA = "Characters/Ninja";
	public const string DAREDEVIL = "Characters/Daredevil";
	public const string CHEETAH = "Characters/Cheetah";
	
	public const string ROBOT = "Characters/Robot";
	public const string KATNISS = "Characters/New Characters/Bomber Girl";
	public const string MONKEY = "Characters/Monkey";
	public const string ERICA = "Characters/Sasha";
	public const string COREY = "Characters/Corey";
	public const string WRESTLER = "Characters/Wrestler";
	public const string BABYMETAL = "Characters/BabyMetal";
	public const string FOOTBALLER = "Characters/Footballer";
	public const string SANTA = "Characters/Santa";
}
