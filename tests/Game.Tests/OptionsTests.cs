/*
 * Tests for the options screen and the platform services it reaches. Printed side effects such as
 * OpenURL, sign-in and analytics lines are captured through TestScene.Output and compared as text.
 * The checks cover the version and link buttons, the slide-in and slide-out that pops the menu,
 * the sound toggle muting every audio sink, sign-in state and achievement reporting, each
 * platform's ratings manager, in-app packs and a dismissed iOS purchase.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class OptionsTests
{
	private static MenuOptions ShowOptions()
	{
		// Restarts the scene, pushes the settings menu and runs one frame so the screen has set
		// itself up before it is found.
		TestScene.StartMenu().DisplaySettingsMenu();
		Host.Frame();
		return TestScene.Find<MenuOptions>();
	}

	private static void Near(Vector3 expected, Vector3 actual)
	{
		// The message shows both vectors, because a failing == comparison alone would not say by
		// how much they differ.
		Assert.True(expected == actual, "expected " + expected + ", was " + actual);
	}

	[Fact]
	public void OptionsShowsTheVersionAndOpensPrivacyAndContact()
	{
		MenuOptions options = ShowOptions();
		Assert.IsType<MenuOptions>(NMenuManager.Manager.MenuStack.Peek());
		string version = GameConstants.VersionNumber;
		Assert.Equal("v: " + version, options.VersionNumberText.text);
		Assert.Equal("OpenURL: https://policies.example/privacy-policy/" + Environment.NewLine, TestScene.Output(options.PrivacyPolicyUI.Click));
		string email = TestScene.Output(options.ContactUI.Click);
		// The subject is percent-encoded with EscapeDataString, so each space in it becomes %20.
		Assert.StartsWith("OpenURL: mailto:support@mailbox.example?subject=" + Uri.EscapeDataString("Bike Blast " + version) + "&body=", email);
		// The body lists the device model, OS, memory size and device type on separate lines; the
		// newlines are encoded as %0A.
		Assert.Contains(Uri.EscapeDataString("model:" + SystemInfo.deviceModel + "\nOS: " + SystemInfo.operatingSystem + "\nMemory: " + SystemInfo.systemMemorySize + "\nType: Desktop"), email);
	}

	[Fact]
	public void OptionsSlidesInFromItsOffsetAndOutOnCloseOrBackThenPops()
	{
		NMenuManager manager = TestScene.StartMenu();
		// The screen is taken by reflection before it is first displayed, so its holder's starting
		// position can serve as the home position.
		MenuOptions options = (MenuOptions)typeof(NMenuManager).GetField("m_MenuSettings", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
		Vector3 home = options.Holder.transform.localPosition;
		// Displaying the menu places the holder 3 units to the right of home, and it slides in
		// from there.
		Vector3 offset = home + new Vector3(3, 0, 0);
		// The first pass closes with the close button and the second with Escape; the second pass
		// also checks that reopening starts again from the offset.
		for (int i = 0; i < 2; i++)
		{
			manager.DisplaySettingsMenu();
			Near(offset, options.Holder.transform.localPosition);
			Host.Frame();
			// This click comes while the holder is still sliding in, and it leaves the menu on the
			// stack.
			options.CloseButton.Click();
			Host.Run(0.3f);
			Near(home, options.Holder.transform.localPosition);
			Assert.Same(options, manager.MenuStack.Peek());
			if (i == 0)
				options.CloseButton.Click();
			else
				Host.PressKey(KeyCode.Escape);
			// After 0.15 seconds the slide-out is still running and the menu is still on top. By
			// 0.35 seconds it is back at the offset, popped to the main menu and inactive.
			Host.Run(0.15f);
			Assert.Same(options, manager.MenuStack.Peek());
			Host.Run(0.2f);
			Near(offset, options.Holder.transform.localPosition);
			Assert.IsType<MenuMain>(manager.MenuStack.Peek());
			Assert.False(options.gameObject.activeSelf);
		}
	}

	[Fact]
	public void SoundToggleMutesAndUnmutesMusicEffectsAndObstacles()
	{
		// Starts unmuted so the toggle reads on, and the loop can mute and then unmute.
		AudioManager.MusicMuted = false;
		MenuOptions options = ShowOptions();
		AudioSource[] effects = TestScene.Find<GameAudioController>().GetComponentsInChildren<AudioSource>();
		Assert.NotEmpty(effects);
		Assert.True(options.SoundToggle.IsOn);
		foreach (bool muted in new[] { true, false })
		{
			options.SoundToggle.Click();
			Assert.Equal(!muted, options.SoundToggle.IsOn);
			Assert.Equal(muted, AudioManager.MusicMuted);
			Assert.Equal(muted, Camera.main.audio.mute);
			// Every audio source under the effects controller must follow the toggle, along with
			// the music, the camera's audio and the obstacles.
			Assert.All(effects, source => Assert.Equal(muted, source.mute));
			Assert.Equal(muted, csGranRun.Instance.ObstaclesMuted);
		}
		// Muting through the audio manager alone does not touch the toggle; the screen only reads
		// the new state when Show runs again.
		AudioManager.Manager.MuteMusic(true);
		options.Show();
		Assert.False(options.SoundToggle.IsOn);
		// MusicMuted is static and would carry into later tests.
		AudioManager.MusicMuted = false;
	}

	private static MenuOptions ShowOptionsSignedOut()
	{
		// The options of this first scene load are destroyed with it, and their sign-in handler too.
		ShowOptions();
		AVGooglePlayInterface.SignOut();
		// The second load builds fresh options that see the signed-out state from their start.
		return ShowOptions();
	}

	[Fact]
	public void GooglePlaySignInTurnsTheButtonIntoSignOutAndSignOutTurnsItBack()
	{
		MenuOptions options = ShowOptionsSignedOut();
		Assert.True(options.GooglePlay.activeSelf);
		Assert.False(options.GooglePlayLogoutObject.activeSelf);
		// Signing in prints a confirmation line and swaps the sign-in button for the sign-out
		// object.
		Assert.Contains("GooglePlay: signed in", TestScene.Output(options.GooglePlayLoginButton.Click));
		Assert.False(options.GooglePlay.activeSelf);
		Assert.True(options.GooglePlayLogoutObject.activeSelf);
		// Showing the screen again keeps the signed-in layout instead of resetting it.
		options.Show();
		Assert.True(options.GooglePlayLogoutObject.activeSelf);
		Assert.Contains("GooglePlay: signed out", TestScene.Output(options.GooglePlayLogoutButton.Click));
		Assert.False(AVGooglePlayInterface.IsSignedIn());
		Assert.True(options.GooglePlay.activeSelf);
		Assert.False(options.GooglePlayLogoutObject.activeSelf);
	}

	[Fact]
	public void FirstSignInSendsAllAchievementProgressLaterOnesOnlyTheCompletedOnes()
	{
		MenuOptions options = ShowOptionsSignedOut();
		Achievements.AddProgressToSpecificAchievements(11, 7);
		Achievements.AddProgressToSpecificAchievements(15, 10);
		Achievements.AddProgressToSpecificAchievements(13, 1);
		string first = TestScene.Output(options.GooglePlayLoginButton.Click);
		Assert.Contains("steps 7", first);
		Assert.Contains("steps 10", first);
		// Splitting into two parts means "unlocked" appears exactly once in the first report.
		Assert.Equal(2, first.Split("unlocked").Length);
		// After the first full send this flag is set; a later sign-in reports steps 10 and an
		// unlock but not steps 7.
		Assert.True(Achievements.SentToPlay);
		options.GooglePlayLogoutButton.Click();
		string later = TestScene.Output(options.GooglePlayLoginButton.Click);
		Assert.DoesNotContain("steps 7", later);
		Assert.DoesNotContain("steps 0", later);
		Assert.Contains("steps 10", later);
		Assert.Contains("unlocked", later);
	}

	[Fact]
	public void EachPlatformsRatingsReachItsBridgeOrTheBase()
	{
		// On this host the shared manager is the editor variant, and the same instance is returned
		// on each read.
		Assert.IsType<AVRatingsManagerEditor>(AVRatingsManager.Manager);
		Assert.Same(AVRatingsManager.Manager, AVRatingsManager.Manager);
		// The expected mail line percent-encodes the subject and body: "S 1" becomes S%201 and
		// "B\n2" becomes B%0A2.
		string mail = "OpenURL: mailto:a@b.c?subject=S%201&body=B%0A2" + Environment.NewLine;
		// Runs rate, email and version in that order, with "|" between them, so one captured
		// string shows what each platform prints for each call.
		Func<AVRatingsManager, string> use = ratings => TestScene.Output(() =>
		{
			ratings.AskToRate();
			Console.Write("|");
			ratings.OpenEmail("a@b.c", "S 1", "B\n2");
			Console.Write("|" + ratings.GetVersion());
		});
		string version = GameConstants.VersionNumber;
		// The Android variant prints its own rate and email lines and takes its version from the
		// Android notification interface.
		Assert.Equal("Android: rate Racing In Car 3D (com.examplestudio.racing.car.drift)" + Environment.NewLine + "|Android: email to a@b.c: S 1" + Environment.NewLine + "|" + AVAndroidInterface.Notification.GetVersion(), use(new AVRatingsManagerAndroid()));
		// The iOS variant prints nothing here and returns an empty version.
		Assert.Equal("||", use(new AVRatingsManagerIOS()));
		Assert.Equal("Asking to rate" + Environment.NewLine + "|" + mail + "|" + version, use(new AVRatingsManagerEditor()));
		// The Mac and Web variants skip the rate prompt but share the editor's mail URL and
		// version.
		Assert.Equal("|" + mail + "|" + version, use(new AVRatingsManagerMac()));
		Assert.Equal("|" + mail + "|" + version, use(new AVRatingsManagerWeb()));
	}

	[Fact]
	public void EachInAppPackAddsItsAmountSavesAndLogsWhereItWasBought()
	{
		Host.Reset();
		// The source name set here appears as the third field of each analytics line.
		MenuShop.InAppFrom = "Death";
		foreach (AVInAppID pack in AVAppConstants.InAppPurchases)
		{
			// Nonzero starting balances show that a pack adds to the right currency and leaves the
			// other one alone.
			GameData.GemsToSpend = 10;
			GameData.CoinsToSpend = 20;
			File.Delete("playerprefs.txt");
			string log = TestScene.Output(pack.OnBought);
			// The amount and currency both come from the pack's display text; for example, "1,200
			// Gems" gives 1200 with gems true, and any text not ending in " Gems" counts as coins.
			int amount = int.Parse(pack.Display.Split(' ')[0].Replace(",", ""));
			bool gems = pack.Display.EndsWith(" Gems");
			Assert.Equal(gems ? 10 + amount : 10, GameData.GemsToSpend);
			Assert.Equal(gems ? 20 : 20 + amount, GameData.CoinsToSpend);
			int now = gems ? PlayerData.Gems : PlayerData.Coins;
			Assert.Equal(gems ? GameData.GemsToSpend : GameData.CoinsToSpend, now);
			Assert.Contains((gems ? "Gems\t" : "Coins\t") + now, File.ReadAllLines("playerprefs.txt"));
			// The analytics line carries the category, the pack name, the source and a quantity of
			// 1.
			Assert.Matches("Analytics: IAP / [A-Za-z ]+ / Death / 1", log);
		}
	}

	[Fact]
	public void IOSPurchaseDismissedReportsAFailedPurchase()
	{
		Host.Reset();
		AVInAppUnityIOS store = new GameObject("store").AddComponent<AVInAppUnityIOS>();
		// Dismissing an id the store does not know prints a single failure line.
		Assert.Equal("Purchase failed: unknown item" + Environment.NewLine, TestScene.Output(() => store.PurchaseDismissed("pack")));
	}
}
