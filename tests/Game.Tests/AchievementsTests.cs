/*
 * Tests of the static Achievements progress calls, each run on a fresh menu scene from
 * TestScene.StartMenu. They read the console lines caught by TestScene.Output, the Progress of
 * entries in AchievementsArray by index, and the values saved under the achievement names in
 * PlayerPrefs and through PlayerData.
 */
using UnityEngine;
using Xunit;

public class AchievementsTests
{
	// Make It Rain: 100000 coins spent in 100 steps of 1000.
	[Fact]
	public void ProgressAddsUpReportsStepsAndAtTheGoalCompletesClampedAndSaved()
	{
		TestScene.StartMenu();
		Achievements rain = Achievements.AchievementsArray[6];
		// 60000 of the 100000 goal is reported as step 60, one step per 1000, but nothing is saved
		// before the goal is reached.
		Assert.Contains("steps 60", TestScene.Output(() => Achievements.AddProgressToAchievements(AchievementType.SpendCoins, 60000)));
		Assert.Equal(0, PlayerPrefs.GetInt("AchievMake It Rain"));
		// Another 60000 would make 120000; progress stops at the 100000 goal, the report reads
		// step 100, and both the progress and a completion flag of 1 are saved.
		Assert.Contains("steps 100", TestScene.Output(() => Achievements.AddProgressToAchievements(AchievementType.SpendCoins, 60000)));
		Assert.Equal(100000, rain.Progress);
		Assert.Equal(100000, PlayerPrefs.GetInt("AchievMake It Rain"));
		Assert.Equal(1, PlayerPrefs.GetInt("CompletedAchieveMake It Rain"));
		// Once complete, more progress prints nothing and leaves the value at the goal.
		Assert.Equal(string.Empty, TestScene.Output(() => Achievements.AddProgressToAchievements(AchievementType.SpendCoins, 1)));
		Assert.Equal(100000, rain.Progress);
	}

	[Fact]
	public void ExactProgressReachesOnlyTheMatchingGoalAndOneRunOnesReportOnlyTheirCompletion()
	{
		TestScene.StartMenu();
		Achievements.AddExactProgressToAchievements(AchievementType.CollectExactCoins, 435);
		// The earlier 435 matched no goal and left all three at 0; 434 sets only index 8 and
		// unlocks it.
		string output = TestScene.Output(() => Achievements.AddExactProgressToAchievements(AchievementType.CollectExactCoins, 434));
		Assert.Equal(new[] { 0f, 434f, 0f }, new[] { Achievements.AchievementsArray[7].Progress, Achievements.AchievementsArray[8].Progress, Achievements.AchievementsArray[9].Progress });
		Assert.Contains("unlocked", output);
		// Index 5 reaches its goal of 30 at 29 plus 1; the step short of the goal prints nothing,
		// and only the completion is reported.
		Assert.Equal(string.Empty, TestScene.Output(() => Achievements.AddProgressToSpecificAchievements(5, 29)));
		Assert.Contains("unlocked", TestScene.Output(() => Achievements.AddProgressToSpecificAchievements(5, 1)));
		Assert.Equal(30, Achievements.AchievementsArray[5].Progress);
	}

	[Fact]
	public void RunEndResetsOnlyUnfinishedOneRunAchievements()
	{
		NMenuManager manager = TestScene.StartMenu();
		Achievements.AchievementsArray[4].Progress = 2;
		Achievements.AchievementsArray[5].Progress = 10;
		Achievements.AchievementsArray[11].Progress = 5;
		// Index 5 is cleared when the run ends, while 4 and 11 keep their progress.
		manager.PlayGame();
		manager.EndGame();
		Assert.Equal(new[] { 2f, 0f, 5f }, new[] { Achievements.AchievementsArray[4].Progress, Achievements.AchievementsArray[5].Progress, Achievements.AchievementsArray[11].Progress });
	}

	[Fact]
	public void ProgressAndCompletionLastFromARunsEndToTheNextMenuLoad()
	{
		NMenuManager manager = TestScene.StartMenu();
		Achievements.AddProgressToAchievements(AchievementType.Crash, 5);
		Achievements.AddProgressToAchievements(AchievementType.UseAllConsumables, 1);
		manager.EndGame();
		// Progress added after the run's end is not kept: reloading main brings back the saved 5,
		// not 9.
		Achievements.AddProgressToAchievements(AchievementType.Crash, 4);
		Host.LoadScene("main");
		Host.Frame();
		Assert.Equal(5, PlayerData.GetIntSecure("AchievCrash Test Dummy"));
		Assert.Equal(5, Achievements.AchievementsArray[11].Progress);
		// Index 13 keeps its 1 after the reload even when 0 is assigned to it.
		Achievements.AchievementsArray[13].Progress = 0;
		Assert.Equal(1, Achievements.AchievementsArray[13].Progress);
	}
}
