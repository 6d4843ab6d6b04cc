/*
 * Tests for the character, bike and glider registry. Each id maps to a prefab path that Load
 * reads, and DestroyAll unloads everything that was loaded. Ids past the last slot give null and
 * no costumes. A path with no asset logs an issue and stays unloaded.
 */
using UnityEngine;
using Xunit;

public class RegistryTests
{
	[Fact]
	public void EachIdLoadsItsPathsPrefabAndTheClearCallsUnloadThem()
	{
		TestScene.StartMenu();
		BMXCharaceBikeManager registry = BMXCharaceBikeManager.Instance;
		// Loads eight chosen entries and checks each one's prefab name, which shows that the ids
		// map to the intended paths.
		Assert.Equal("Surfer Dude | Skater Girl | Bomber Girl | Hoverboard 2 | Hoverboard 4 | Handglider_Sam | Handglider_Sasha | Handglider_Santa",
			string.Join(" | ", Name(registry.GetCharacter(BMXCharacterBikeIds.SURFER_BOY, 0)), Name(registry.GetCharacter(BMXCharacterBikeIds.SKATER_GIRL, 0)),
			Name(registry.GetCharacter(BMXCharacterBikeIds.BOMBER_GIRL, 0)), Name(registry.GetBike(BMXCharacterBikeIds.SKATER_GIRL_HOVERBOARD, 0)),
			Name(registry.GetBike(BMXCharacterBikeIds.SURFER_HOVERBOARD, 0)), Name(registry.GetGlider(BMXCharacterBikeIds.SAM_GLIDER, 0)),
			Name(registry.GetGlider(BMXCharacterBikeIds.ERICA_GLIDER, 0)), Name(registry.GetGlider(BMXCharacterBikeIds.SANTA_GLIDER, 0))));
		// Each loop runs up to and including the last id of its kind, so every slot must load.
		for (int i = 0; i <= BMXCharacterBikeIds.SKATER_GIRL_2; i++)
			Assert.True(Loads(registry.GetCharacter(i, 0)));
		for (int i = 0; i <= BMXCharacterBikeIds.BOMBER_GIRL_HOVERBOARD; i++)
			Assert.True(Loads(registry.GetBike(i, 0)));
		for (int i = 0; i <= BMXCharacterBikeIds.SANTA_GLIDER; i++)
			Assert.True(Loads(registry.GetGlider(i, 0)));
		registry.DestroyAll();
		Assert.False(registry.GetCharacter(0, 0).IsLoaded() || registry.GetBike(0, 0).IsLoaded() || registry.GetGlider(0, 0).IsLoaded());
		// After DestroyAll, reading the data prints a not-loaded message and returns null.
		Assert.Contains("hasn't yet been loaded", TestScene.Output(() => Assert.Null(registry.GetGlider(0, 0).ObjectData)));
	}

	[Fact]
	public void AnUnknownSlotGivesNullAndNoCostumesAndAMissingPathLoadsNothing()
	{
		TestScene.StartMenu();
		BMXCharaceBikeManager registry = BMXCharaceBikeManager.Instance;
		Assert.Equal(1, registry.GetCharacterCostumeCount(BMXCharacterBikeIds.SKATER_GIRL_2));
		// Slot 6 has no entry, so it has no costumes and GetCharacter returns null.
		Assert.Equal(0, registry.GetCharacterCostumeCount(6));
		Assert.Null(registry.GetCharacter(6, 0));
		Assert.Null(registry.GetBike(5, 0));
		Assert.Null(registry.GetGlider(16, 0));
		// An entry built directly with a path that has no prefab logs an issue and stays unloaded.
		BMXCharacterAssetData ninja = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.NINJA };
		Assert.Contains("Issue loading", TestScene.Output(ninja.Load));
		Assert.False(ninja.IsLoaded());
	}

	private static string Name(BMXCharacterAssetData data)
	{
		// Loads first, because ObjectData is null until Load has run.
		data.Load();
		return data.ObjectData.name;
	}

	private static bool Loads(BMXCharacterAssetData data)
	{
		data.Load();
		return data.IsLoaded();
	}
}
