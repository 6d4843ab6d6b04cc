/*
 * Parses a tile JSON file into AVTile objects and keeps them in a dictionary keyed by tile name,
 * which the segment loader reads through the static tileList accessor. Each entry of the "Tiles"
 * array is read in turn: cell type, fixed coin positions, coin curves, powerups and obstacles.
 * Several optional fields fall back to defaults when their text is empty. Vectors are stored as
 * comma-separated strings and turned into Vector3 by GetVectorFromString, and enum fields are
 * matched by member name. In testing mode a local editor file is read instead of the named
 * resource.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using AVExtensions;

public class AVTileLoader : MonoBehaviour {

	/// <summary>
	/// Keyed by AVTile.Name. It is never cleared here, so a second load adds to the same
	/// dictionary, and a name that is already present makes Add throw.
	/// </summary>
	public Dictionary<string, AVTile> dict = new Dictionary<string, AVTile>();
	
	private static AVTileLoader m_Instance;
	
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
	/// Returns null until Awake has run, so the segment loader can resolve tile names only after
	/// this component exists and Load has filled the dictionary.
	/// </summary>
	public static Dictionary<string, AVTile> tileList()
	{
		if(m_Instance != null)
			return m_Instance.dict;
		
		return null;
	}
	
	
	public void LoadNonStatic(string filename)
	{
		string sJSON = string.Empty;
		
		// For tool, load the temp editor file directly
		if(REMain.IsInTestingMode)
		{
			sJSON = TorriRo.IO.AVFile.ReadAllText("tempeditorfile_tiles.json");
		}
		else
		{
			TextAsset handle = Resources.Load("JSON/LevelData/" + filename) as TextAsset;	
			sJSON = handle.text;
		}
		
		JSONNode tileData = JSONNode.Parse(sJSON);
		
		for(int i = 0; i < tileData["Tiles"].Count; i++)
		{
			AVTile bCell = new AVTile();
			
			JSONNode node = tileData["Tiles"][i];
			
			string name = node["Name"].Value;
			bCell.Name = name;
			
			string celltype = node["Type"].Value;
			bCell.Type = GetTileTypeFromName(celltype);
			
			bCell.CoinLocations = new Vector3[node["CoinLocations"].Count];
			
			for(int j = 0; j < node["CoinLocations"].Count; j ++)
			{
				string sVector = node["CoinLocations"][j].Value;
				bCell.CoinLocations[j] = GetVectorFromString(sVector);
			}
			
			// Set the coin curves
			bCell.CoinCurves = new AVCoinCurveDefinition[node["CoinCurveData"].Count];
			// An empty Position gives Vector3.zero, MinCoins and MaxCoins default to 6 and 10, and
			// FromCenter defaults to false. JumpType has no fallback and is always parsed.
			for(int k = 0; k < bCell.CoinCurves.Length; k++)
			{
				JSONNode curveNode = node["CoinCurveData"][k];
				
				string sValue = curveNode["Position"].Value;
				Vector3 pos = Vector3.zero;
				if(sValue != string.Empty)
				{
					pos = GetVectorFromString(sValue);
				}
				
				sValue = curveNode["MinCoins"].Value;
				int minCoins = 6;
				if(sValue != string.Empty)
				{
					minCoins = int.Parse(sValue);
				}
				
				sValue = curveNode["MaxCoins"].Value;
				int maxCoins = 10;
				if(sValue != string.Empty)
				{
					maxCoins = int.Parse(sValue);
				}
				
				sValue = curveNode["FromCenter"].Value;
				bool fromCenter = false;
				if(sValue != String.Empty)
				{
					fromCenter = bool.Parse(sValue);
				}
				
				CoinCurveGenerator.JumpType jumpType = GetJumpTypeFromName(curveNode["JumpType"].Value);
				
				AVCoinCurveDefinition definition = new AVCoinCurveDefinition();
				
				definition.Position = pos;
				definition.MinCoins = minCoins;
				definition.MaxCoins = maxCoins;
				definition.JumpType = jumpType;
				definition.FromCenter = fromCenter;
				
				bCell.CoinCurves[k] = definition;
			}
			
			// Set the powerup definitions
			bCell.Powerups = new AVPowerupDefinition[node["Powerups"].Count];
			// Chance defaults to 100 and UseGlobalChance to true when their text is empty. The
			// type is always parsed and must name a PowerUpType member.
			for(int k = 0; k < node["Powerups"].Count; k ++)
			{
				JSONNode powerupNode = node["Powerups"][k];
				
				PowerUpType type = GetPowerupTypeFromName(powerupNode["type"].Value);
				
				string sPercent = powerupNode["chance"].Value;
				float percent = 100.0f;
				if(sPercent != String.Empty)
				{
					percent = sPercent.FloatForeignCharacterParse();
				}
				
				string sGlobal = powerupNode["UseGlobalChance"].Value;
				bool global = true;
				if(sGlobal != String.Empty)
				{
					global = bool.Parse(sGlobal);
				}
				
				string sVector = powerupNode["location"].Value;
				Vector3 pos = Vector3.zero;
				if(sVector != string.Empty)
				{
					pos = GetVectorFromString(sVector);
				}
				
				AVPowerupDefinition definition = new AVPowerupDefinition();
				definition.Type = type;
				definition.Position = pos;
				definition.Chance = percent;
				definition.UseGlobalChance = global;
				
				bCell.Powerups[k] = definition;
			}

			// Set the obstacle definitions
			bCell.Obstacles = new AGObstacleDefinition[node["Obstacles"].Count];
			for(int j = 0; j < node["Obstacles"].Count; j++)
			{
				JSONNode obstacleNode = node["Obstacles"][j];
				
				AGObstacleType type = GetObstacleTypeFromName(obstacleNode["type"].Value);
				
				string sAnimation = obstacleNode["animation"].Value;
				// Animation, hit sound and idle sound are written to the obstacle only when their
				// text is non-empty. Otherwise the obstacle keeps the values AGObstacleDefinition
				// starts with.
				AGObstacleDefinition.AnimationType eAnimationType = AGObstacleDefinition.AnimationType.DEFAULT;
				if(sAnimation != String.Empty)
				{
					eAnimationType = GetObstacleAnimationTypeFromName(sAnimation);
				}
				
				string sHitSound = obstacleNode["hitSound"].Value;
				AGObstacleDefinition.HitSound eHitSound = AGObstacleDefinition.HitSound.DEFAULT;
				if(sHitSound != String.Empty)
				{
					eHitSound = GetObstacleHitSoundFromName(sHitSound);
				}
				
				string sIdleSound = obstacleNode["idleSound"].Value;
				AGObstacleDefinition.IdleSound eIdleSound = AGObstacleDefinition.IdleSound.DEFAULT;
				if(sIdleSound != String.Empty)
				{
					eIdleSound = GetObstacleIdleSoundFromName(sIdleSound);
				}
				
				// Position and rotation nodes are read as two separate vector lists, each taking
				// its own count from the data.
				Vector3[] positions = new Vector3[obstacleNode["locationNodes"].Count];
				for(int i2 = 0; i2 < positions.Length; i2 ++)
				{
					string sVector = obstacleNode["locationNodes"][i2].Value;
					positions[i2] = GetVectorFromString(sVector);
				}
				
				Vector3[] rotations = new Vector3[obstacleNode["rotationNodes"].Count];
				for(int i2 = 0; i2 < rotations.Length; i2 ++)
				{
					string sVector = obstacleNode["rotationNodes"][i2].Value;
					rotations[i2] = GetVectorFromString(sVector);
				}
				
				float fMovementActivation = obstacleNode["activationDistance"].Value.FloatForeignCharacterParse();
				float fRotationActivation = obstacleNode["rotationActivationDistance"].Value.FloatForeignCharacterParse();
				
				WrapMode mode = GetWrapModeFromName(obstacleNode["wrapMode"].Value);
				
				float speed = obstacleNode["speed"].Value.FloatForeignCharacterParse();
				
				// Unlike the other obstacle numbers, rotation speed is read with SimpleJSON's
				// AsFloat and starts at 1.
				float fRotSpeed = 1.0f;
				if(obstacleNode["rotationSpeed"] != null)
					fRotSpeed = obstacleNode["rotationSpeed"].AsFloat;
				
				Vector3[] coins = new Vector3[obstacleNode["CoinLocations"].Count];
				
				for(int coin = 0; coin < obstacleNode["CoinLocations"].Count; coin ++)
				{
					string sVector = obstacleNode["CoinLocations"][coin].Value;
					coins[coin] = GetVectorFromString(sVector);
				}
				
				AGObstacleDefinition obs = new AGObstacleDefinition();
				
				obs.Type = type;
				obs.NodeWrapMode = mode;
				obs.PositionNodes = positions;
				obs.RotationNodes = rotations;
				obs.MovementSpeed = speed;
				obs.RotationSpeed = fRotSpeed;
				obs.MovementActivationDistance = fMovementActivation;
				obs.RotationActivationDistance = fRotationActivation;
				obs.CoinLocations = coins;
				
				if(sAnimation != String.Empty)
					obs.animationToPlay = eAnimationType;
				
				if(sHitSound != String.Empty)
					obs.hitSoundToPlay = eHitSound;
				
				if(sIdleSound != String.Empty)
					obs.idleSoundToPlay = eIdleSound;
				
				bCell.Obstacles[j] = obs;
			}
			
			// A tile joins the dictionary only after all its parts have parsed. An exception
			// earlier stops the loop, which leaves this tile and every later one out.
			dict.Add(bCell.Name, bCell);
		}
	}

	/// <summary>
	/// Each of these lookups maps a data string to an enum member by exact name with Enum.Parse,
	/// which throws on an unknown or empty name. Only GetWrapModeFromName has a fallback.
	/// </summary>
	public enCellType GetTileTypeFromName(string type) 
	{
		return (enCellType) Enum.Parse(typeof(enCellType), type);
	}
	public AGObstacleType GetObstacleTypeFromName(string type)
	{
		return (AGObstacleType) Enum.Parse(typeof(AGObstacleType), type);
	}
	public PowerUpType GetPowerupTypeFromName(string type)
	{
		return (PowerUpType) Enum.Parse(typeof(PowerUpType), type);
	}
	public CoinCurveGenerator.JumpType GetJumpTypeFromName(string type)
	{
		return (CoinCurveGenerator.JumpType) Enum.Parse(typeof(CoinCurveGenerator.JumpType), type);
	}
	
	public AGObstacleDefinition.AnimationType GetObstacleAnimationTypeFromName(string animation)
	{
		return (AGObstacleDefinition.AnimationType) Enum.Parse(typeof(AGObstacleDefinition.AnimationType), animation);
	}
	
	public AGObstacleDefinition.HitSound GetObstacleHitSoundFromName(string sound)
	{
		return (AGObstacleDefinition.HitSound) Enum.Parse(typeof(AGObstacleDefinition.HitSound), sound);
	}
	
	public AGObstacleDefinition.IdleSound GetObstacleIdleSoundFromName(string sound)
	{
		return (AGObstacleDefinition.IdleSound) Enum.Parse(typeof(AGObstacleDefinition.IdleSound), sound);
	}
	
	/// <summary>
	/// An empty name gives WrapMode.Clamp; any other text must match a Unity WrapMode member name.
	/// </summary>
	public WrapMode GetWrapModeFromName(string type)
	{
		if(type != string.Empty)
			return (WrapMode) Enum.Parse(typeof(WrapMode), type);
		
		return WrapMode.Clamp;
	}
	
	/// <summary>
	/// Splits on commas and reads the first three parts as x, y and z, so "1,2,3" yields parts "1",
	/// "2" and "3". Parts beyond the third are ignored, and fewer than three throws
	/// IndexOutOfRangeException.
	/// </summary>
	public Vector3 GetVectorFromString(string vect)
	{
		string[] strs = vect.Split(',');
		
		float f1, f2, f3;
		
		f1 = strs[0].FloatForeignCharacterParse();
		f2 = strs[1].FloatForeignCharacterParse();
		f3 = strs[2].FloatForeignCharacterParse();
		
		return new Vector3(f1, f2, f3);
	}
}
