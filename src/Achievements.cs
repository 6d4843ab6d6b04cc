/*
 * Defines a fixed table of achievements, tracks each one's progress, persists it through
 * PlayerData and reports it through AVGooglePlayInterface. Every instance adds itself to
 * AchievementList in its constructor, so building AchievementsArray fills that list, and the
 * static helpers walk it by AchievementType. All progress changes go through the Progress setter,
 * which caps at the goal, marks completion, saves, and sends steps or an unlock.
 * ResetOneRunAchievements zeroes one-run entries still below their goal.
 */
using UnityEngine;
using System.Collections.Generic;

public class Achievements : MonoBehaviour 
{	
	/// <summary>
	/// Static initializers run in textual order, and the array's constructors add to this list. It
	/// must stay above AchievementsArray, or it would still be null when those constructors run.
	/// </summary>
	public static List<Achievements> AchievementList = new List<Achievements>(); 
	
	//create achievements
	public static Achievements[] AchievementsArray = new Achievements[]
	{
		new Achievements{m_Name = "Point Horde", m_OneRun = true, m_Goal = 100000, m_PlayId = "", m_GameCenterId = ""},
		new Achievements{m_Name = "The Best There Is", m_OneRun = true, m_Goal = 500000, m_PlayId = "", m_GameCenterId = ""},
		new Achievements{m_Name = "The Best There Was", m_OneRun = true, m_Goal = 1000000, m_PlayId = "", m_GameCenterId = ""},
		new Achievements{m_Name = "The Best There Ever Will Be", m_OneRun = true, m_Goal = 2500000, m_PlayId = "", m_GameCenterId = ""},
		new Achievements{m_Name = "Never Gives Up", m_OneRun = true, m_Goal = 2, m_Type = AchievementType.Resurrect, m_PlayId = "", m_GameCenterId = ""},
	
		new Achievements{m_Name = "Board That Gravity Forgot", m_OneRun = true, m_Goal = 30, m_Type = AchievementType.AirTime, m_PlayId = "", m_GameCenterId = ""},
		new Achievements{m_Name = "Make It Rain", m_Goal = 100000, m_Steps = 100, m_Incremental = true, m_Type = AchievementType.SpendCoins, m_PlayId = "", m_GameCenterId = ""},
		new Achievements{m_Name = "And That's The Bottom Line", m_OneRun = true, m_Goal = 316, m_Type = AchievementType.CollectExactCoins, m_PlayId = "", m_GameCenterId = ""},
		new Achievements{m_Name = "Best Since Day One", m_OneRun = true, m_Goal = 434, m_Type = AchievementType.CollectExactCoins, m_PlayId = "", m_GameCenterId = ""},
		new Achievements{m_Name = "Booyaka Booyaka", m_OneRun = true, m_Goal = 619, m_Type = AchievementType.CollectExactCoins, m_PlayId = "", m_GameCenterId = ""},
		
		new Achievements{m_Name = "It's Over 9000", m_OneRun = true, m_Goal = 9001, m_Type = AchievementType.HaveCoins, m_PlayId = "", m_GameCenterId = ""},
		new Achievements{m_Name = "Crash Test Dummy", m_Goal = 100, m_Steps = 100, m_Incremental = true, m_Type = AchievementType.Crash, m_PlayId = "", m_GameCenterId = ""},
		new Achievements{m_Name = "I Have the Power", m_OneRun = true, m_Goal = 1, m_Type = AchievementType.UseAllPowerups, m_PlayId = "", m_GameCenterId = ""},
		new Achievements{m_Name = "Feed Me More", m_OneRun = true, m_Goal = 1, m_Type = AchievementType.UseAllConsumables, m_PlayId = "", m_GameCenterId = ""},
		new Achievements{m_Name = "This Gonna Be Good", m_OneRun = true, m_Goal = 1, m_Type = AchievementType.BuyConsumable, m_PlayId = "", m_GameCenterId = ""},
		
		new Achievements{m_Name = "Mission Possible", m_Goal = 10, m_Steps = 10, m_Incremental = true, m_Type = AchievementType.CompleteMission, m_PlayId = "", m_GameCenterId = ""},
		new Achievements{m_Name = "Mission Improbable", m_Goal = 25, m_Steps = 25, m_Incremental = true, m_Type = AchievementType.CompleteMission, m_PlayId = "", m_GameCenterId = ""},
		new Achievements{m_Name = "Mission Impossible", m_Goal = 50, m_Steps = 50, m_Incremental = true, m_Type = AchievementType.CompleteMission, m_PlayId = "", m_GameCenterId = ""},
		new Achievements{m_Name = "And You Can't Teach That", m_Goal = 100, m_Steps = 100, m_Incremental = true, m_Type = AchievementType.CompleteMission, m_PlayId = "", m_GameCenterId = ""},
		
		new Achievements{m_Name = "Maxed Out", m_OneRun = true, m_Goal = 1, m_Type = AchievementType.UpgradePowerup, m_PlayId = "", m_GameCenterId = ""},
		new Achievements{m_Name = "A New Power Is Rising", m_OneRun = true, m_Goal = 1, m_Type = AchievementType.RankUp, m_PlayId = "", m_GameCenterId = ""},
		new Achievements{m_Name = "Maxing and Relaxing", m_Goal = 35, m_Steps = 35, m_Incremental = true, m_Type = AchievementType.RankUp, m_PlayId = "", m_GameCenterId = ""},
		new Achievements{m_Name = "Inconceivable", m_Goal = 98, m_Steps = 98, m_Incremental = true, m_Type = AchievementType.RankUp, m_PlayId = "", m_GameCenterId = ""}
		
	};
	
	private string m_Name;
	private string m_PlayId;
	private string m_GameCenterId;
	private int m_Goal;
	private bool m_OneRun;
	private float m_Progress;
	private AchievementType m_Type;
	private bool m_IsDirty;
	/// <summary>
	/// Once true, the Progress setter ignores all further writes; it is saved and loaded alongside
	/// the progress.
	/// </summary>
	private bool isComplete = false;
	
	private bool m_Incremental;
	/// <summary>
	/// Steps reported for incremental entries are progress divided by m_Goal / m_Steps, and that
	/// divisor uses integer division. For Make It Rain, 100000 / 100 gives 1000 coins per step.
	/// </summary>
	private int m_Steps;
	
	public Achievements()
	{
		AchievementList.Add(this);
	}
	
	void Start () 
	{
	}
	
	void Update () 
	{
	
	}
	
	public static void AddProgressToAchievements(AchievementType type, float progress)
	{
		
		foreach(Achievements ach in AchievementList)
		{
			if(ach.m_Type == type)
			{
				// This goes through the setter, so completed entries stay unchanged, and an entry
				// reaching its goal saves and reports at once.
				ach.Progress += progress;
			}
		}
	}
	
	public static void AddExactProgressToAchievements(AchievementType type, float progress)
	{
		
		foreach(Achievements ach in AchievementList)
		{
			// Adds only to entries whose goal equals the amount exactly. Collecting exactly 434
			// coins completes Best Since Day One in one call, while 435 touches no
			// CollectExactCoins entry.
			if(ach.m_Type == type && ach.m_Goal == progress)
			{
				ach.Progress += progress;
			}
		}
	}
	
	public static void AddProgressToSpecificAchievements(int pos, float progress)
	{
		// pos indexes AchievementsArray in declaration order, from 0 for Point Horde to 22 for
		// Inconceivable; any other index throws.
		AchievementsArray[pos].Progress += progress;
	}
	
	//Used when sending scores to leaderboards
	public static void AddProgressForGooglePlayAndGameCenter()
	{	
		foreach(Achievements ach in AchievementList)
		{	
			// Resends completed entries and every non-one-run entry. Incremental ones get their
			// step count; the others get an unlock only once progress is at or above the goal.
			if(ach.m_Progress >= ach.m_Goal || !ach.m_OneRun)
			{
				if(ach.m_Incremental)
				{
					Debug.Log("STEP UP 3");
					AVGooglePlayInterface.SetAchievementSteps(ach.m_PlayId, (int)(ach.m_Progress / (ach.m_Goal / ach.m_Steps)));
				}
				else if(ach.m_Progress >= ach.m_Goal)
				{
					AVGooglePlayInterface.UnlockAchievement(ach.m_PlayId);
				}
			}
		}
	}
	
	//Makes sure that completed achievements are stamped complete on the server
	public static void MakeSureCompleteOnServer()
	{	
		foreach(Achievements ach in AchievementList)
		{
			if(ach.isComplete)
			{
				if(ach.m_Incremental)
				{
					AVGooglePlayInterface.SetAchievementSteps(ach.m_PlayId, (int)(ach.m_Progress / (ach.m_Goal / ach.m_Steps)));
					Debug.Log("STEP UP 1");
				}
				else
				{
					AVGooglePlayInterface.UnlockAchievement(ach.m_PlayId);
				}
			}
		}
	}
	
	
	public static void ResetOneRunAchievements()
	{
		foreach(Achievements ach in AchievementList)
		{
			// Completed one-run entries are left alone. The rest go through the setter, which
			// marks them dirty so the zero is written on the next SaveAll.
			if(ach.m_OneRun == true && ach.m_Progress < ach.m_Goal)
			{
				ach.Progress = 0;
			}
		}
	}
	
	/// <summary>
	/// Writes only when Progress has changed since the last save. Progress is stored as an int, so
	/// a fractional value such as 12.7 is saved as 12.
	/// </summary>
	void Save()
	{
			if( m_IsDirty )
			{
				m_IsDirty = false;
				PlayerData.SetIntSecure("Achiev" + m_Name, (int)m_Progress);
				PlayerData.SetBoolSecure("CompletedAchieve" + m_Name, isComplete);
			}
	}

	
	void Load()
	{
		// Reads straight into the fields, bypassing the setter, so loading sends nothing to the
		// server. Keys are built from m_Name, so renaming an entry makes it read different stored
		// keys.
		m_Progress = PlayerData.GetIntSecure("Achiev" + m_Name);
		isComplete = PlayerData.GetBoolSecure("CompletedAchieve" + m_Name);
	}
	
	public static void SaveAll()
	{
		foreach(Achievements ach in AchievementList)
		{
			ach.Save();
		}
	}
	
	public static void LoadAll()
	{
		foreach(Achievements ach in AchievementList)
		{
			ach.Load();
		}
	}
	
	public float Progress
	{
		get {return m_Progress;}
		set {
			
			if(isComplete == false)
			{	
			
				m_IsDirty = true;
				m_Progress = value;
				
				// Non-one-run entries report on every change, one-run entries only once they reach
				// the goal. For Mission Possible (goal 10, steps 10), progress 4 sends 4 / (10 /
				// 10) = 4 steps. At 10 it is capped, marked complete and saved before the steps
				// are sent.
				if(m_Progress >= m_Goal || !m_OneRun)
				{	
					if(m_Progress >= m_Goal)
					{
						m_Progress = m_Goal;
						isComplete = true;
						Save();
					}
					
					if(m_Incremental)
					{
						Debug.Log("STEP UP 2");
						AVGooglePlayInterface.SetAchievementSteps(m_PlayId, (int)(m_Progress / (m_Goal / m_Steps)));
					}
					else if(isComplete)
					{
						AVGooglePlayInterface.UnlockAchievement(m_PlayId);
					}
				}
			}
		}
	}
	
	public static bool SentToPlay 
	{
		get
		{
			// Persisted in PlayerData under "SentToPlay" and read as false until first set.
			return PlayerData.GetBoolSecure("SentToPlay", false);
		}
		set
		{
			PlayerData.SetBoolSecure("SentToPlay", value);
		}
	}
	
}
