/*
 * Builds three indexed catalogs of prefab entries, for characters, hoverboards and gliders, and
 * exposes the component through the static Instance. Each catalog is a list whose index is an id
 * from BMXCharacterBikeIds and whose element is an array of costume variants. Entries start
 * unloaded: a caller fetches one with GetCharacter, GetBike or GetGlider, calls Load, then reads
 * ObjectData. The Clear methods and DestroyAll only drop the loaded references, so the catalogs
 * stay intact and entries can be loaded again.
 */
using UnityEngine;

using System.Collections.Generic;
using System.IO;

public class BMXCharaceBikeManager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Initialize on every Awake, so with several managers it points to whichever woke
	/// last.
	/// </summary>
	public static BMXCharaceBikeManager Instance;

	/// <summary>
	/// Outer index is the item id and inner index the costume; every array built in Initialize has
	/// exactly one element, so costume 0 is the only valid value.
	/// </summary>
	private List<BMXCharacterAssetData[]> m_CharacterAssetData;
	private List<BMXCharacterAssetData[]> m_BikeAssetData;
	private List<BMXCharacterAssetData[]> m_GliderAssetData;

	void Awake()
	{
		Initialize();	
	}

	/// <summary>
	/// Unloads every costume of every character; the entries and their paths remain, so a later
	/// Load restores them.
	/// </summary>
	public void ClearCharacters()
	{
		for (int i = 0; i < m_CharacterAssetData.Count; i++)
			for (int z = 0; z < m_CharacterAssetData[i].Length; z++)
				m_CharacterAssetData[i][z].Unload();
	}

	public void ClearBikes()
	{
		for (int i = 0; i < m_BikeAssetData.Count; i++)
			for (int z = 0; z < m_BikeAssetData[i].Length; z++)
				m_BikeAssetData[i][z].Unload();
	}

	public void ClearGliders()
	{
		for (int i = 0; i < m_GliderAssetData.Count; i++)
			for (int z = 0; z < m_GliderAssetData[i].Length; z++)
				m_GliderAssetData[i][z].Unload();
	}

	public void DestroyAll()
	{
		ClearCharacters();
		ClearBikes();
		ClearGliders();
	}

	/// <summary>
	/// Only the upper bound of pos is checked: pos at or above the count (6 for characters) returns
	/// null, while a negative pos throws from the list indexer. Costume goes straight to the array
	/// and must be below GetCharacterCostumeCount(pos). The returned entry may still be unloaded.
	/// </summary>
	public BMXCharacterAssetData GetCharacter(int pos, int costume)
	{
		if (m_CharacterAssetData.Count > pos)
			return (m_CharacterAssetData[pos][costume]);
		
		return null;
	}

	/// <summary>
	/// Returns the costume array length, which is 1 for any pos from 0 to 5 and 0 for pos 6 or
	/// above.
	/// </summary>
	public int GetCharacterCostumeCount(int pos)
	{
		if (m_CharacterAssetData.Count > pos)
			return (m_CharacterAssetData[pos].Length);

		return 0;
	}

	/// <summary>
	/// Same bounds rules as GetCharacter; five hoverboards are registered, so pos 5 returns null.
	/// </summary>
	public BMXCharacterAssetData GetBike(int pos, int costume)
	{
		if (m_BikeAssetData.Count > pos)
			return (m_BikeAssetData[pos][costume]);
		
		return null;
	}

	/// <summary>
	/// Same bounds rules as GetCharacter; sixteen gliders are registered, so pos 16 returns null.
	/// </summary>
	public BMXCharacterAssetData GetGlider(int pos, int costume)
	{
		if (m_GliderAssetData.Count > pos)
			return (m_GliderAssetData[pos][costume]);
		
		return null;
	}

	private void Initialize()
	{
		Instance = this;
		
		// The character list doubles as the built flag; when it already exists, all three lists
		// were filled together, and rebuilding would discard loaded objects.
		if (m_CharacterAssetData != null)
			return;

		m_CharacterAssetData = new List<BMXCharacterAssetData[]>();
		m_BikeAssetData = new List<BMXCharacterAssetData[]>();
		m_GliderAssetData = new List<BMXCharacterAssetData[]>();

		// Characters
		BMXCharacterAssetData[] c1 = new BMXCharacterAssetData[1];
		c1[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.BMX_BOY };
		// Inserting at the current count behaves like Add; the index must equal the matching id in
		// BMXCharacterBikeIds, or lookups by id return another prefab.
		m_CharacterAssetData.Insert(0, c1);
		
		BMXCharacterAssetData[] c2 = new BMXCharacterAssetData[1];
		c2[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.ERIC };
		m_CharacterAssetData.Insert(1, c2);
		
		BMXCharacterAssetData[] c3 = new BMXCharacterAssetData[1];
		c3[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.TRENDY_BOY };
		m_CharacterAssetData.Insert(2, c3);
		
		BMXCharacterAssetData[] c4 = new BMXCharacterAssetData[1];
		c4[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.BMX_GIRL_CHAR };
		m_CharacterAssetData.Insert(3, c4);
		
		BMXCharacterAssetData[] c5 = new BMXCharacterAssetData[1];
		c5[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.KATNISS };
		m_CharacterAssetData.Insert(4, c5);

		BMXCharacterAssetData[] c6 = new BMXCharacterAssetData[1];
		c6[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.BMX_GIRL_2_CHAR };
		m_CharacterAssetData.Insert(5, c6);


		// Hoverboards
		BMXCharacterAssetData[] h1 = new BMXCharacterAssetData[1];
		h1[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.JOHNNY_BRAVO_HOVERBOARD };
		// Hoverboard indices follow BMXCharacterBikeIds.Bikes, so the basketball board is index 1
		// and the skater girl board index 2.
		m_BikeAssetData.Insert(0, h1);
		
		BMXCharacterAssetData[] h2 = new BMXCharacterAssetData[1];
		h2[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.BASKETBALL_HOVERBOARD };
		m_BikeAssetData.Insert(1, h2);
		
		BMXCharacterAssetData[] h3 = new BMXCharacterAssetData[1];
		h3[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.SKATER_GIRL_HOVERBOARD };
		m_BikeAssetData.Insert(2, h3);
		
		BMXCharacterAssetData[] h4 = new BMXCharacterAssetData[1];
		h4[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.SURFER_HOVERBOARD };
		m_BikeAssetData.Insert(3, h4);
		
		BMXCharacterAssetData[] h5 = new BMXCharacterAssetData[1];
		h5[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.BOMBER_GIRL_HOVERBOARD };
		m_BikeAssetData.Insert(4, h5);


		// Gliders
		BMXCharacterAssetData[] g1 = new BMXCharacterAssetData[1];
		// Glider indices 0 to 15 follow the glider constants in BMXCharacterBikeIds; for example
		// the ninja glider is inserted at 3, matching BMX_NINJA_GLIDER = 3 there.
		g1[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.BMX_BOY_GLIDER };
		m_GliderAssetData.Insert(0, g1);
		
		BMXCharacterAssetData[] g2 = new BMXCharacterAssetData[1];
		g2[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.BMX_ERIC_GLIDER };
		m_GliderAssetData.Insert(1, g2);
		
		BMXCharacterAssetData[] g3 = new BMXCharacterAssetData[1];
		g3[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.BMX_GIRL_GLIDER };
		m_GliderAssetData.Insert(2, g3);
		
		BMXCharacterAssetData[] g4 = new BMXCharacterAssetData[1];
		g4[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.BMX_NINJA_GLIDER };
		m_GliderAssetData.Insert(3, g4);
		
		BMXCharacterAssetData[] g5 = new BMXCharacterAssetData[1];
		g5[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.BMX_CHEETAH_GLIDER };
		m_GliderAssetData.Insert(4, g5);
		
		BMXCharacterAssetData[] g6 = new BMXCharacterAssetData[1];
		g6[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.BMX_DAREDEVIL_GLIDER };
		m_GliderAssetData.Insert(5, g6);
		
		BMXCharacterAssetData[] g7 = new BMXCharacterAssetData[1];
		g7[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.BMX_HIPSTER_GLIDER };
		m_GliderAssetData.Insert(6, g7);
		
		BMXCharacterAssetData[] g8 = new BMXCharacterAssetData[1];
		g8[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.BMX_ROBOT_GLIDER };
		m_GliderAssetData.Insert(7, g8);
		
		BMXCharacterAssetData[] g9 = new BMXCharacterAssetData[1];
		g9[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.BMX_KATNISS_GLIDER };
		m_GliderAssetData.Insert(8, g9);
		
		BMXCharacterAssetData[] g10 = new BMXCharacterAssetData[1];
		g10[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.BMX_MONKEY_GLIDER };
		m_GliderAssetData.Insert(9, g10);
		
		BMXCharacterAssetData[] g11 = new BMXCharacterAssetData[1];
		g11[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.BMX_ERICA_GLIDER };
		m_GliderAssetData.Insert(10, g11);
		
		BMXCharacterAssetData[] g12 = new BMXCharacterAssetData[1];
		g12[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.BMX_COREY_GLIDER };
		m_GliderAssetData.Insert(11, g12);
		
		BMXCharacterAssetData[] g13 = new BMXCharacterAssetData[1];
		g13[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.BMX_WRESTLER_GLIDER };
		m_GliderAssetData.Insert(12, g13);
		
		BMXCharacterAssetData[] g14 = new BMXCharacterAssetData[1];
		g14[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.BMX_BABYMETAL_GLIDER };
		m_GliderAssetData.Insert(13, g14);
		
		BMXCharacterAssetData[] g15 = new BMXCharacterAssetData[1];
		g15[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.BMX_FOOTBALLER_GLIDER };
		m_GliderAssetData.Insert(14, g15);
		
		BMXCharacterAssetData[] g16 = new BMXCharacterAssetData[1];
		g16[0] = new BMXCharacterAssetData { Path = BMXBikeCharacterPrefabPaths.BMX_SANTA_GLIDER };
		m_GliderAssetData.Insert(15, g16);


	}
}

/// <summary>
/// Pairs a Resources path with the GameObject loaded from it; the object is null until Load
/// succeeds and becomes null again after Unload.
/// </summary>
public class BMXCharacterAssetData
{
	public string Path;

	private GameObject _ObjectData;

	/// <summary>
	/// Reading before a successful Load logs an error but still returns null instead of loading on
	/// demand, so callers should check IsLoaded first.
	/// </summary>
	public GameObject ObjectData
	{
		get 
		{ 
			if (_ObjectData == null)
			{
				Debug.LogError(" Returning a GameObject that hasn't yet been loaded! [" + Path + "]");
			}
			return _ObjectData; 
		}
	}

	/// <summary>
	/// Uses Unity's overloaded null comparison, so a loaded object that has since been destroyed
	/// also reports false.
	/// </summary>
	public bool IsLoaded()
	{
		if (_ObjectData != null)
			return (true);
		else
			return (false);
	}

	public void Load()
	{
		// Both Resources.Load and the as cast yield null when the path is missing or the asset is
		// not a GameObject; each call reloads even if already loaded.
		_ObjectData = Resources.Load(Path, typeof(GameObject)) as GameObject;

		if (_ObjectData == null)
			Debug.LogError(" Issue loading GameObject from path: " + Path);
	}

	public void Unload()
	{
		// Only clears this reference; it does not call any Resources unload method.
		_ObjectData = null;
	}
}
