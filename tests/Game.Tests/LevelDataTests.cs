/*
 * Tests of the level data load, which reads tiles and segments from JSON into AVTileLoader's tile
 * list and AGSegmentManager's segment pools. The first test uses the data that TestScene.StartMenu
 * loads; the others write small JSON files and rerun BMXEnvironmentManager.Instance.Initialise in
 * the level editor's testing mode through LoadInTestingMode. They check the tiles, the pool
 * contents listed by Pools, default field values and the exceptions that bad data throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelDataTests
{
	[Fact]
	public void MenuStartLoadsTheTilesAndFillsEachPoolFromTheData()
	{
		// Set before the load, so the false checked at the end shows that the load clears it.
		AGSegmentManager.HasSortedLists = true;
		TestScene.StartMenu();
		Dictionary<string, AVTile> tiles = AVTileLoader.tileList();
		Assert.Equal(new[] { "Straight", "Spring" }, tiles.Keys);
		Assert.Equal(new Vector3(0, 0, 10), tiles["Straight"].CoinLocations[1]);
		AGSegmentManager.AGSegment street = AGSegmentManager.CitySegments[0];
		Assert.Equal(new[] { tiles["Straight"], tiles["Spring"] }, street.Definitions);
		Assert.Equal(new[] { 0f, 1000f, 5f }, new[] { street.MinSpawnDistance, street.MaxSpawnDistance, street.TimeUntilNextAllowed });
		// "Open road" has no location; "Work in progress" is EditorDev.
		Assert.Equal("Street, Open road | Lawn, Open road | Sky | Sky |  | Corner | Corner | Mega ramp | First steps", Pools());
		Assert.False(AGSegmentManager.HasSortedLists);
	}

	[Fact]
	public void TestingModeReadsTheTempFilesAndTheTestPoolsReplaceEveryPool()
	{
		TestScene.StartMenu();
		LoadInTestingMode(new[] { Tile("Ramp", "") },
			Segment("Kept", "City", "'Ramp'", false),
			Segment("Old lesson", "Tutorial", "", false),
			Segment("Test road", "", "'Ramp'", true),
			Segment("Lesson", "Tutorial", "", true));
		// A segment holds the same AVTile object as the tile list, not a copy.
		Assert.Same(AVTileLoader.tileList()["Ramp"], AGSegmentManager.CitySegments[0].Definitions[0]);
		// Only the two ShouldTest segments remain: the one with no location fills both city and
		// park, as Open road does in the normal data, and the tutorial one stays in its pool; Kept
		// and Old lesson are dropped.
		Assert.Equal("Test road | Test road |  |  |  |  |  |  | Lesson", Pools());
	}

	[Fact]
	public void MissingCurvePowerupAndObstacleFieldsTakeTheirDefaults()
	{
		TestScene.StartMenu();
		// Only the type is given for the curve and the powerup, and four values for the obstacle,
		// so every other field takes its default, e.g. 6 to 10 coins and a chance of 100 with the
		// global chance used.
		LoadInTestingMode(new[] { Tile("Bare", ",'CoinCurveData':[{'JumpType':'Jump'}],'Powerups':[{'type':'Magnet'}]," +
			"'Obstacles':[{'type':'BrokenTile','activationDistance':'0','rotationActivationDistance':'0','speed':'0'}]") });
		AVTile tile = AVTileLoader.tileList()["Bare"];
		AVCoinCurveDefinition curve = tile.CoinCurves[0];
		Assert.Equal((6, 10, false, Vector3.zero), (curve.MinCoins, curve.MaxCoins, curve.FromCenter, curve.Position));
		AVPowerupDefinition powerup = tile.Powerups[0];
		Assert.Equal((100f, true, Vector3.zero), (powerup.Chance, powerup.UseGlobalChance, powerup.Position));
		AGObstacleDefinition obstacle = tile.Obstacles[0];
		Assert.Equal(AGObstacleDefinition.AnimationType.DEFAULT, obstacle.animationToPlay);
		Assert.Equal(AGObstacleDefinition.HitSound.DEFAULT, obstacle.hitSoundToPlay);
		Assert.Equal(AGObstacleDefinition.IdleSound.DEFAULT, obstacle.idleSoundToPlay);
		Assert.Equal((WrapMode.Clamp, 1f), (obstacle.NodeWrapMode, obstacle.RotationSpeed));
	}

	[Fact]
	public void BadDataThrowsTheErrorsTheLoadersName()
	{
		TestScene.StartMenu();
		// A name with no data behind it gives a NullReferenceException, for tiles and segments
		// alike.
		Assert.Throws<NullReferenceException>(() => AVTileLoader.Load("Missing"));
		Assert.Throws<NullReferenceException>(() => AVSegmentLoader.Load("Missing"));
		string[] noTiles = new string[0];
		// A segment naming a tile that is not in the list throws KeyNotFoundException.
		Assert.Throws<KeyNotFoundException>(() => LoadInTestingMode(noTiles, Segment("Lost", "City", "'Nowhere'", false)));
		// Location names are case-sensitive.
		Assert.Throws<ArgumentException>(() => LoadInTestingMode(noTiles, Segment("Lost", "city", "", false)));
		// A coin location of only two numbers, '1,2', gives IndexOutOfRangeException, as a
		// position takes three.
		Assert.Throws<IndexOutOfRangeException>(() => LoadInTestingMode(new[] { Tile("Flat", ",'CoinLocations':['1,2']") }));
		// A duplicate name stops the loading of the tiles after it.
		Assert.Throws<ArgumentException>(() => LoadInTestingMode(new[] { Tile("Twin", ""), Tile("Twin", ""), Tile("After", "") }));
		Assert.True(AVTileLoader.tileList().ContainsKey("Twin"));
		Assert.False(AVTileLoader.tileList().ContainsKey("After"));
	}

	// The level data load, as the level editor runs it: in testing mode, from the temp files in the
	// working folder, written here from these tiles and segments.
	private static void LoadInTestingMode(string[] tiles, params string[] segments)
	{
		// Both lists go to the working folder under the file names that testing mode reads.
		File.WriteAllText("tempeditorfile_tiles.json", Json("{'Tiles':[" + string.Join(",", tiles) + "]}"));
		File.WriteAllText("tempeditorfile_segments.json", Json("{'Segments':[" + string.Join(",", segments) + "]}"));
		REMain.IsInTestingMode = true;
		try
		{
			// The finally block clears the flag and deletes both files even when Initialise
			// throws, as the bad-data test makes it do, so later loads are not left in testing
			// mode.
			BMXEnvironmentManager.Instance.Initialise();
		}
		finally
		{
			REMain.IsInTestingMode = false;
			File.Delete("tempeditorfile_tiles.json");
			File.Delete("tempeditorfile_segments.json");
		}
	}

	private static string Tile(string name, string fields)
	{
		// Every tile gets Type Run; fields is spliced in after it, so it must be empty or begin
		// with a comma.
		return "{'Name':'" + name + "','Type':'Run'" + fields + "}";
	}

	private static string Segment(string name, string location, string tiles, bool shouldTest)
	{
		// The three spawn values are written as quoted strings, all 0.
		return "{'Name':'" + name + "','location':'" + location + "','Tiles':[" + tiles + "],'ShouldTest':" + (shouldTest ? "true" : "false") +
			",'MinSpawnDistance':'0','MaxSpawnDistance':'0','TimeUntilNextAllowed':'0'}";
	}

	private static string Json(string text)
	{
		// Every apostrophe becomes a double quote, so names and fields given here cannot contain
		// an apostrophe.
		return text.Replace('\'', '"');
	}

	// The segment names of each pool: city | park | boost | glider | glider 2 | from park | from city |
	// mega ramp | tutorial.
	private static string Pools()
	{
		AGSegmentManager.AGSegment[][] pools =
		{
			AGSegmentManager.CitySegments, AGSegmentManager.ParkSegments, AGSegmentManager.BoostSegments,
			AGSegmentManager.GliderSegments, AGSegmentManager.GliderSegments2, AGSegmentManager.FromParkTransitionSegments,
			AGSegmentManager.FromCityTransitionSegments, AGSegmentManager.MegaRampSegments, AGSegmentManager.TutorialSegments,
		};
		// Pools are joined by " | " and the names in a pool by ", "; an empty pool leaves nothing
		// between two bars, as in "Sky |  | Corner".
		return string.Join(" | ", pools.Select(pool => string.Join(", ", pool.Select(segment => segment.Name))));
	}
}
