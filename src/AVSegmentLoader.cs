/*
 * Builds the segment pools used by AGSegmentManager from a JSON level file. LoadNonStatic reads a
 * resource under JSON/LevelData, or a local editor file in testing mode. It turns each entry of
 * the "Segments" array into an AGSegment whose tiles are looked up by name in AVTileLoader's
 * dictionary, then files it into one or two category lists by its location. The finished lists
 * replace nine static arrays on AGSegmentManager together. AVTileLoader.Load must have filled its
 * dictionary first, and the static Load works only after Awake has stored the scene instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using AVExtensions;


public class AVSegmentLoader : MonoBehaviour
{
	/// <summary>
	/// Set by Awake; the static Load does nothing while this is null, so a call made before the
	/// component has awoken is dropped without any error.
	/// </summary>
	private static AVSegmentLoader m_Instance;
	
	private void Awake()
	{
		m_Instance = this;
	}
	
	public static void Load(string filename)
	{
		if(m_Instance != null)
	   	 	m_Instance.LoadNonStatic(filename);
	}

	/// <summary>
	/// The filename is used only outside testing mode; testing mode always reads the same temp
	/// editor file whatever name is passed.
	/// </summary>
	private void LoadNonStatic (string filename)
	{	

		string sJSON = String.Empty;
		
		// For tool, load the temp editor file directly
		if(REMain.IsInTestingMode)
		{
			sJSON = TorriRo.IO.AVFile.ReadAllText("tempeditorfile_segments.json");
		}
		else
		{
			TextAsset handle = Resources.Load("JSON/LevelData/" + filename) as TextAsset;	
			sJSON = handle.text;
		}
		
		JSONNode segmentData = JSONNode.Parse(sJSON);
		
		// Containers for the segments defined in data
		List<AGSegmentManager.AGSegment> cityList = new List<AGSegmentManager.AGSegment>();
		List<AGSegmentManager.AGSegment> parkList = new List<AGSegmentManager.AGSegment>();
		List<AGSegmentManager.AGSegment> gliderList = new List<AGSegmentManager.AGSegment>();
		List<AGSegmentManager.AGSegment> gliderList2 = new List<AGSegmentManager.AGSegment>();
		List<AGSegmentManager.AGSegment> boostList = new List<AGSegmentManager.AGSegment>();
		List<AGSegmentManager.AGSegment> fromParkTransitionList = new List<AGSegmentManager.AGSegment>();
		List<AGSegmentManager.AGSegment> fromCityTransitionList = new List<AGSegmentManager.AGSegment>();
		List<AGSegmentManager.AGSegment> gliderStartList = new List<AGSegmentManager.AGSegment>();
		List<AGSegmentManager.AGSegment> tutorialList = new List<AGSegmentManager.AGSegment>();
		
		// Containers for the segments set for testing
		List<AGSegmentManager.AGSegment> testCityList = new List<AGSegmentManager.AGSegment>();
		List<AGSegmentManager.AGSegment> testParkList = new List<AGSegmentManager.AGSegment>();
		List<AGSegmentManager.AGSegment> testGliderList = new List<AGSegmentManager.AGSegment>();
		List<AGSegmentManager.AGSegment> testGliderList2 = new List<AGSegmentManager.AGSegment>();
		List<AGSegmentManager.AGSegment> testBoostList = new List<AGSegmentManager.AGSegment>();
		List<AGSegmentManager.AGSegment> testFromParkTransitionList = new List<AGSegmentManager.AGSegment>();
		List<AGSegmentManager.AGSegment> testFromCityTransitionList = new List<AGSegmentManager.AGSegment>();
		List<AGSegmentManager.AGSegment> testGliderStartList = new List<AGSegmentManager.AGSegment>();
		List<AGSegmentManager.AGSegment> testTutorialList = new List<AGSegmentManager.AGSegment>();
		
		// Go through each of the segments
		for(int x = 0; x < segmentData["Segments"].Count; x++)
		{
			// Create a new segment
			AGSegmentManager.AGSegment bSegment = new AGSegmentManager.AGSegment();
			
			// Pull out the JSON node for the specific segment we are working with
			JSONNode node = segmentData["Segments"][x];
			
			// A segment whose EditorDev flag reads true is skipped entirely; the empty catch means
			// any exception while reading the flag as a bool counts as false, so that segment is
			// kept.
			bool bEditorDevOnly = false;
			
			try
			{
				if(node["EditorDev"].AsBool)
				{
					bEditorDevOnly = true;
				}
			}
			catch(Exception){}
			
			if(bEditorDevOnly)
			{
				continue;
			}
			
			// Get all of the important Tile data
			AVTile[] tDefinitions = new AVTile[node["Tiles"].Count];

			for(int i = 0; i < node["Tiles"].Count; i++)
			{
				// Each tile name must be a key in the loaded tile dictionary, or the lookup throws
				// and stops the whole load; tileList() returns null when AVTileLoader has no
				// instance. Order is kept, so Tiles ["A","B"] puts tile A at Definitions[0].
				tDefinitions[i] = AVTileLoader.tileList()[node["Tiles"][i].Value];
			}

			bSegment.Name = node["Name"].Value;
			
			bool bShouldTest = node["ShouldTest"].AsBool;

			float fMinSpawn = node["MinSpawnDistance"].Value.FloatForeignCharacterParse();
			float fMaxSpawn = node["MaxSpawnDistance"].Value.FloatForeignCharacterParse();
			float fTimeUntilNextAllowed = node["TimeUntilNextAllowed"].Value.FloatForeignCharacterParse();
			
			
			// Get the segment Type.  If one is not assigned use the default
			SegmentSpawnLoc type = GetSpawnLocFromName(node["location"].Value);
			
			bSegment.Definitions = tDefinitions;
			bSegment.TimeUntilNextAllowed = fTimeUntilNextAllowed;
			bSegment.MinSpawnDistance = fMinSpawn;
			bSegment.MaxSpawnDistance = fMaxSpawn;
			
			// A test segment is added here and again by the switch below, so it sits in both a
			// test list and a data list; only one of the two sets is published at the end.
			if(REMain.IsInTestingMode && bShouldTest)
			{
				// This segment is set for testing.
				// If in testing mode we can add it to our test segment arrays
				switch(type)
				{
				case SegmentSpawnLoc.Anywhere:
					testCityList.Add(bSegment);
					testParkList.Add(bSegment);
					break;
					
				case SegmentSpawnLoc.City:
					testCityList.Add(bSegment);
					break;
					
				case SegmentSpawnLoc.Park:
					testParkList.Add(bSegment);
					break;
					
				case SegmentSpawnLoc.Boost:
					testBoostList.Add(bSegment);
					break;
					
				case SegmentSpawnLoc.Glider:
					testGliderList.Add(bSegment);
					break;
					
				case SegmentSpawnLoc.Glider2:
					testGliderList2.Add(bSegment);
					break;
	
				case SegmentSpawnLoc.GliderOrBoost:
					testBoostList.Add(bSegment);
					testGliderList.Add(bSegment);
					break;
					
				case SegmentSpawnLoc.TransitionFromPark:
					testFromParkTransitionList.Add(bSegment);
					break;
					
				case SegmentSpawnLoc.TransitionFromCity:
					testFromCityTransitionList.Add(bSegment);
					break;
					
				case SegmentSpawnLoc.TransitionGeneric:
					testFromCityTransitionList.Add(bSegment);
					testFromParkTransitionList.Add(bSegment);
					break;
					
				case SegmentSpawnLoc.GliderStart:
					testGliderStartList.Add(bSegment);
					break;

				case SegmentSpawnLoc.Tutorial:
					testTutorialList.Add(bSegment);
					break;
				}
			}
			
			// Add the segment to its correct location
			switch(type)
			{
			// Anywhere, GliderOrBoost and TransitionGeneric each add the same AGSegment object to
			// two lists, so both arrays share it. A SegmentSpawnLoc value with no case in this
			// switch is parsed but placed in no list.
			case SegmentSpawnLoc.Anywhere:
				cityList.Add(bSegment);
				parkList.Add(bSegment);
				break;
				
			case SegmentSpawnLoc.City:
				cityList.Add(bSegment);
				break;
				
			case SegmentSpawnLoc.Park:
				parkList.Add(bSegment);
				break;
				
			case SegmentSpawnLoc.Boost:
				boostList.Add(bSegment);
				break;
				
			case SegmentSpawnLoc.Glider:
				gliderList.Add(bSegment);
				break;
				
			case SegmentSpawnLoc.Glider2:
				gliderList2.Add(bSegment);
				break;

			case SegmentSpawnLoc.GliderOrBoost:
				boostList.Add(bSegment);
				gliderList.Add(bSegment);
				break;
				
			case SegmentSpawnLoc.TransitionFromPark:
				fromParkTransitionList.Add(bSegment);
				break;
				
			case SegmentSpawnLoc.TransitionFromCity:
				fromCityTransitionList.Add(bSegment);
				break;
				
			case SegmentSpawnLoc.TransitionGeneric:
				fromCityTransitionList.Add(bSegment);
				fromParkTransitionList.Add(bSegment);
				break;
				
			// GliderStart segments are published as AGSegmentManager.MegaRampSegments.
			case SegmentSpawnLoc.GliderStart:
				gliderStartList.Add(bSegment);
				break;
				
			case SegmentSpawnLoc.Tutorial:
				tutorialList.Add(bSegment);
				break;
			}
		}
		
		// Check to see if we have any segments that are set for testing. If so,
		// use those lists instead of the ones defined in data
		if(testCityList.Count > 0 || testParkList.Count > 0 || 
			testGliderList.Count > 0 || testBoostList.Count > 0 ||
			testTutorialList.Count > 0 || testGliderList2.Count > 0 ||
			testFromParkTransitionList.Count > 0 || testFromCityTransitionList.Count > 0 ||
			testGliderStartList.Count > 0)
		{
			// Once any single test list has an entry, every array comes from the test lists, so a
			// category with no test segments is published empty. For example, one ShouldTest City
			// segment leaves ParkSegments with length 0.
			AGSegmentManager.CitySegments = testCityList.ToArray();
			AGSegmentManager.ParkSegments = testParkList.ToArray();
			AGSegmentManager.BoostSegments = testBoostList.ToArray();
			AGSegmentManager.GliderSegments = testGliderList.ToArray();
			AGSegmentManager.GliderSegments2 = testGliderList2.ToArray();
			AGSegmentManager.FromParkTransitionSegments = testFromParkTransitionList.ToArray();
			AGSegmentManager.FromCityTransitionSegments = testFromCityTransitionList.ToArray();
			AGSegmentManager.MegaRampSegments = testGliderStartList.ToArray();
			AGSegmentManager.TutorialSegments = testTutorialList.ToArray();
		}
		else // set arrays from data
		{	
			AGSegmentManager.CitySegments = cityList.ToArray();
			AGSegmentManager.ParkSegments = parkList.ToArray();
			AGSegmentManager.GliderSegments = gliderList.ToArray();
			AGSegmentManager.GliderSegments2 = gliderList2.ToArray();
			AGSegmentManager.BoostSegments = boostList.ToArray();
			AGSegmentManager.FromParkTransitionSegments = fromParkTransitionList.ToArray();
			AGSegmentManager.FromCityTransitionSegments = fromCityTransitionList.ToArray();
			AGSegmentManager.MegaRampSegments = gliderStartList.ToArray();
			AGSegmentManager.TutorialSegments = tutorialList.ToArray();
		}
		
		// These logs run after assignment, so the lengths show whichever set, test or data, was
		// published.
		AVDebug.Log("City segments length: " + AGSegmentManager.CitySegments.Length);
		AVDebug.Log("Park segments length: " + AGSegmentManager.ParkSegments.Length);
		AVDebug.Log("Glider segments length: " + AGSegmentManager.GliderSegments.Length);
		AVDebug.Log("Glider segments 2 length: " + AGSegmentManager.GliderSegments2.Length);
		AVDebug.Log("Boost segments length: " + AGSegmentManager.BoostSegments.Length);
		AVDebug.Log("From Park transition segments length: " + AGSegmentManager.FromParkTransitionSegments.Length);
		AVDebug.Log("From City transition segments length: " + AGSegmentManager.FromCityTransitionSegments.Length);
		AVDebug.Log("Mega Ramp segments length: " + AGSegmentManager.MegaRampSegments.Length);
		AVDebug.Log("Tutorial segments length: " + AGSegmentManager.TutorialSegments.Length);

		// Cleared on every load, after all nine arrays have been replaced.
		AGSegmentManager.HasSortedLists = false;
	}
	
	/// <summary>
	/// An empty location yields Anywhere. Any other text must match a SegmentSpawnLoc member name
	/// exactly, including case, or Enum.Parse throws and the load stops.
	/// </summary>
	public SegmentSpawnLoc GetSpawnLocFromName(string loc)
	{
		if(loc != String.Empty)
			return (SegmentSpawnLoc)Enum.Parse(typeof(SegmentSpawnLoc), loc);
		
		return SegmentSpawnLoc.Anywhere;
	}
}
