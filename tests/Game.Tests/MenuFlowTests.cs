/*
 * Tests of NMenuManager's screen stack: each test starts a fresh menu scene through
 * TestScene.StartMenu, calls the manager's display, push and pop methods, and checks the top of
 * MenuStack and which panels are showing. Frames and timed runs driven by Host advance the tweens,
 * countdowns and key presses, and TestScene.Output catches the console lines in which video
 * requests are reported. Several tests set shared statics such as GameData currency and
 * multipliers or MenuResurrection.resurrectionCost before the call under test.
 */
using System;
using UnityEngine;
using Xunit;
using Result = NMenuManager.PurchaseResult;

public class MenuFlowTests
{
	/// <summary>
	/// The zone is appended to this prefix in each check, e.g. Video + 2 ends in "zone 2".
	/// </summary>
	const string Video = "AdColony: video requested for zone ";

	static IMenu Top(NMenuManager manager)
	{
		return manager.MenuStack.Peek();
	}

	[Fact]
	public void PushHidesTheScreenBelowAndEscapeOrPGoesBack()
	{
		NMenuManager manager = TestScene.StartMenu();
		IMenu main = Top(manager);
		Assert.IsType<MenuMain>(main);
		// Pushing a full screen hides the one below; Escape, handled in the next frame, pops it
		// and shows main again.
		manager.DisplayMissionsMenu();
		IMenu missions = Top(manager);
		Assert.IsType<MenuMissions>(missions);
		Assert.True(missions.IsPanelShowing());
		Assert.False(main.IsPanelShowing());
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.Same(main, Top(manager));
		Assert.True(main.IsPanelShowing());
		Assert.False(missions.IsPanelShowing());
		manager.DisplayDailyTaskMenu();
		// P pops the same way, leaving only main on the stack.
		Host.PressKey(KeyCode.P);
		Host.Frame();
		Assert.Same(main, Top(manager));
		Assert.Single(manager.MenuStack);
	}

	[Fact]
	public void LosingFocusWhilePlayingPausesAndResumeCountsDownToPlaying()
	{
		NMenuManager manager = TestScene.StartMenu();
		manager.PlayGame();
		// Losing focus mid-run pushes the pause screen and pauses the game.
		Host.SendFocus(false);
		Assert.IsType<MenuPause>(Top(manager));
		Assert.True(GameData.IsPaused);
		// Resuming returns to the play screen but keeps the game paused for a countdown: at 2.5 s
		// it reads 1, and by 3.1 s the state is Playing.
		manager.ResumeGame();
		MenuPlay play = manager.GetMenuPlay();
		Assert.Same(play, Top(manager));
		Assert.True(play.IsPanelShowing());
		Host.Run(2.5f);
		Assert.True(GameData.IsPaused);
		Assert.Equal("1", play.CountdownText.text);
		Host.Run(0.6f);
		Assert.Equal(GameState.Playing, GameData.GameState);
	}

	[Fact]
	public void ShopAsksForVideosOrPushesTheShopFromItsScreen()
	{
		NMenuManager manager = TestScene.StartMenu();
		// Cleared so the check below shows that the gem and coin calls leave it unset.
		MenuShop.InAppFrom = string.Empty;
		// For gems or coins the call only requests a video, zone 2 for gems and the end-of-level
		// zone for coins, and pushes nothing.
		string output = TestScene.Output(() => manager.DisplayShopMenu(NMenuManager.gem, "Main"));
		Assert.Contains(Video + 2, output);
		output = TestScene.Output(() => manager.DisplayShopMenu(NMenuManager.coin, "Main"));
		Assert.Contains(Video + AVAppConstants.AdColonyEndOfLevel, output);
		Assert.IsType<MenuMain>(Top(manager));
		Assert.Equal(string.Empty, MenuShop.InAppFrom);
		// Only neither pushes the shop itself and records which screen it came from.
		manager.DisplayShopMenu(NMenuManager.neither, "Death");
		Assert.IsType<MenuShop>(Top(manager));
		Assert.True(Top(manager).IsPanelShowing());
		Assert.Equal("Death", MenuShop.InAppFrom);
		Assert.Contains(Video + 3, TestScene.Output(manager.DisplayFreeCoinsGemsMenu));
	}

	[Fact]
	public void RunsReachTheRunControllerAndTheResurrectionCalls()
	{
		NMenuManager manager = TestScene.StartMenu();
		PlayerData.Coins = 42;
		// PlayGame writes the coin total into the play screen's text.
		manager.PlayGame();
		MenuPlay play = manager.GetMenuPlay();
		Assert.Equal(GameState.Playing, GameData.GameState);
		Assert.Same(play, Top(manager));
		Assert.Equal("42", play.CoinText.text);
		Achievements airTime = Achievements.AchievementsArray[5];
		airTime.Progress = 1;
		// Ending the run returns to the main menu state and resets achievement 5.
		manager.EndGame();
		Assert.Equal(GameState.MainMenu, GameData.GameState);
		Assert.Equal(0, airTime.Progress);
		PlayerData.Coins = 7;
		// Restart reuses the same play screen and refreshes its coin text.
		manager.RestartGame();
		Assert.Equal(GameState.Playing, GameData.GameState);
		Assert.Equal("7", play.CoinText.text);
		manager.SendNotification("Title", "Text");
		Assert.True(play.Notification.activeSelf);
		Assert.Equal("Text", play.NotificationMessage.text);

		manager.OpenResurrectionMenu();
		Assert.IsType<MenuResurrection>(Top(manager));
		Assert.False(play.IsPanelShowing());
		tk2dSprite white = manager.ResurrectionWhiteBack.GetComponent<tk2dSprite>();
		// The white back fades in, part way after one frame and full after 0.3 s; closing fades it
		// out over 0.3 s and then deactivates it.
		manager.OpenResurrectionWhiteBack();
		Host.Frame();
		Assert.InRange(white.color.a, 0.01f, 0.5f);
		Host.Run(0.3f);
		Assert.Equal(1f, white.color.a, 2);
		manager.CloseResurrectionWhiteBack();
		Host.Run(0.3f);
		Assert.False(manager.ResurrectionWhiteBack.activeSelf);
		Assert.Equal(0f, white.color.a, 2);
		Achievements resurrect = Achievements.AchievementsArray[4];
		float before = resurrect.Progress;
		// Using a resurrection saves 1 under MissionRevive and adds one to achievement 4.
		manager.OnResurrectionUsed();
		Assert.Equal(1f, PlayerPrefs.GetFloat("MissionRevive"));
		Assert.Equal(before + 1, resurrect.Progress);
	}

	[Fact]
	public void MysteryCardPopupScalesInAsksForAVideoAndScalesOutOnClose()
	{
		NMenuManager manager = TestScene.StartMenu();
		IMenu main = Top(manager);
		// With false the popup keeps main showing; its holder scales from 0 to 1 over about 0.3 s.
		manager.DisplayMenuMysteryCardPopup(false);
		MenuMysteryCardPopup popup = (MenuMysteryCardPopup)Top(manager);
		Assert.True(main.IsPanelShowing());
		Assert.Equal(0f, popup.Holder.transform.localScale.x);
		Host.Frame();
		Assert.InRange(popup.Holder.transform.localScale.x, 0.001f, 0.5f);
		Host.Run(0.3f);
		Assert.Equal(1f, popup.Holder.transform.localScale.x);
		Assert.Contains(Video + 3, TestScene.Output(popup.BuyNow.Click));
		// Close scales the holder out first: the panel still shows one frame later and is hidden
		// and popped by 0.3 s.
		popup.Close.Click();
		Host.Frame();
		Assert.True(popup.IsPanelShowing());
		Host.Run(0.3f);
		Assert.False(popup.IsPanelShowing());
		Assert.True(popup.Holder.transform.localScale.x < 0.01f);
		Assert.Same(main, Top(manager));
	}

	[Fact]
	public void NotEnoughGemsShowsPricesAndShortfallAndClosesOnEnoughGemsOrClose()
	{
		NMenuManager manager = TestScene.StartMenu();
		MenuNotEnoughGems gems = manager.m_MenuNotEnoughGems;
		// A cost of 10 against 4 gems gives a shortfall of 6, written on the next frame.
		MenuResurrection.resurrectionCost = 10;
		GameData.GemsToSpend = 4;
		gems.InAppItems[1].PriceTextFront.text = "Buy";
		// The price is set only while the menu is displayed, so its texts keep the copy made then;
		// item 1 gets no price here and keeps its Buy.
		AVAppConstants.InAppPurchases[0].Price = "$0.99";
		manager.DisplayNotEnoughGemsMenu();
		AVAppConstants.InAppPurchases[0].Price = string.Empty;
		Assert.Equal("25 Gems", gems.InAppItems[0].DescriptionText.text);
		Assert.Equal("$0.99", gems.InAppItems[0].PriceTextFront.text);
		Assert.Equal("$0.99", gems.InAppItems[0].PriceTextBack.text);
		Assert.Equal("110 Gems", gems.InAppItems[1].DescriptionText.text);
		Assert.Equal("Buy", gems.InAppItems[1].PriceTextFront.text);
		Host.Frame();
		Assert.Equal("You Need 6 More Gems", gems.NeedMore.text);
		Assert.True(gems.IsPanelShowing());
		// Once the gems cover the cost, the next frame closes the screen; the close button closes
		// it with no frame.
		GameData.GemsToSpend = 10;
		Host.Frame();
		Assert.False(gems.IsPanelShowing());
		GameData.GemsToSpend = 0;
		manager.DisplayNotEnoughGemsMenu();
		Host.Frame();
		gems.ButtonClose.Click();
		Assert.False(gems.IsPanelShowing());
	}

	[Fact]
	public void MainMenuIsMenuMainFirstThenMenuMain2AndTheTopIsNotPushedTwice()
	{
		NMenuManager manager = TestScene.StartMenu();
		manager.DisplayMissionsMenu();
		IMenu missions = Top(manager);
		// A second push of the screen already on top is ignored, leaving main and missions.
		manager.DisplayMissionsMenu();
		Assert.Equal(2, manager.MenuStack.Count);
		Assert.True(missions.IsPanelShowing());
		// Clearing leaves a single MenuMain2 showing but does not hide the missions panel it took
		// off.
		manager.ClearToMainMenu();
		Assert.Single(manager.MenuStack);
		Assert.IsType<MenuMain2>(Top(manager));
		Assert.True(Top(manager).IsPanelShowing());
		Assert.True(missions.IsPanelShowing());
		// Asking for the main menu while it is the only screen adds nothing.
		manager.DisplayMainMenu();
		Assert.Single(manager.MenuStack);
	}

	[Fact]
	public void NoHidePushesKeepTheScreenBelowShowing()
	{
		NMenuManager manager = TestScene.StartMenu();
		IMenu main = Top(manager);
		// For the daredevil and Santa popups true keeps the screen below showing; the mystery card
		// popup hides it with true.
		manager.DisplayDaredevilPopup(true);
		IMenu daredevil = Top(manager);
		manager.DisplaySantaPopup(true);
		IMenu santa = Top(manager);
		Assert.True(main.IsPanelShowing() && daredevil.IsPanelShowing() && santa.IsPanelShowing());
		manager.DisplayMenuMysteryCardPopup(true);
		Assert.False(santa.IsPanelShowing());
		manager.ClearToMainMenu();
		IMenu main2 = Top(manager);
		// With false the Santa and daredevil popups hide the screen below.
		manager.DisplaySantaPopup(false);
		Assert.False(main2.IsPanelShowing());
		manager.PopMenu();
		manager.DisplayDaredevilPopup(false);
		Assert.False(main2.IsPanelShowing());
	}

	[Fact]
	public void MysteryBoxVariantsStackTheirScreenHidden()
	{
		NMenuManager manager = TestScene.StartMenu();
		IMenu main = Top(manager);
		manager.PlayGame();
		IMenu play = Top(manager);
		// With true the mission complete and high score screens are pushed hidden and hide the
		// screen below.
		manager.DisplayMissionCompleteMenu(true);
		Assert.IsType<MenuMissionsComplete>(Top(manager));
		Assert.False(Top(manager).IsPanelShowing() || play.IsPanelShowing());
		manager.DisplayMenuHighScore(true);
		Assert.IsType<MenuHighScore>(Top(manager));
		Assert.False(Top(manager).IsPanelShowing());
		// The death screen, also pushed hidden, leaves only main below it: two screens in all.
		manager.OnDeathMenuShow(true);
		IMenu death = Top(manager);
		Assert.IsType<MenuDeath>(death);
		Assert.False(death.IsPanelShowing() || main.IsPanelShowing());
		Assert.Equal(2, manager.MenuStack.Count);
		manager.DisplayMonthlyPopup();
		// Popping a popup over the death screen shows it again.
		manager.PopMenu();
		Assert.True(death.IsPanelShowing());
		// With false the mission complete screen is pushed showing, while death and main below
		// stay hidden.
		manager.DisplayMissionCompleteMenu(false);
		Assert.True(Top(manager).IsPanelShowing());
		Assert.False(death.IsPanelShowing() || main.IsPanelShowing());
	}

	[Fact]
	public void PoppingTheLastScreenQuits()
	{
		NMenuManager manager = TestScene.StartMenu();
		IMenu main = Top(manager);
		manager.DisplayMissionsMenu();
		// PopMenu(false) pops without showing the screen it reveals, so main stays hidden.
		manager.PopMenu(false);
		Assert.False(Host.QuitRequested || main.IsPanelShowing());
		// Popping the last screen asks the host to quit and leaves the stack empty.
		manager.PopMenu();
		Assert.True(Host.QuitRequested);
		Assert.Empty(manager.MenuStack);
		Assert.False(main.IsPanelShowing());
		// Escape with nothing on the stack must get through a frame without throwing.
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
	}

	[Fact]
	public void CheckShopReshowsTheShopOrCharacterSelectBelowTheTop()
	{
		NMenuManager manager = TestScene.StartMenu();
		manager.DisplayCharacterSelect();
		IMenu select = Top(manager);
		manager.DisplayShopMenu(NMenuManager.neither, "Select");
		IMenu shop = Top(manager);
		// With the shop on top, CheckShop leaves character select below it hidden.
		manager.CheckShop();
		Assert.False(select.IsPanelShowing());
		manager.DisplayMonthlyPopup();
		IMenu monthly = Top(manager);
		// With a popup on top, CheckShop shows the shop just below it without popping anything:
		// four screens remain.
		manager.CheckShop();
		Assert.True(shop.IsPanelShowing());
		Assert.False(select.IsPanelShowing());
		Assert.Same(monthly, Top(manager));
		Assert.Equal(4, manager.MenuStack.Count);
		manager.PopMenu();
		manager.PopMenu();
		manager.DisplayMonthlyPopup();
		Assert.False(select.IsPanelShowing());
		// Here character select is just below the popup and is shown; main, select and the popup
		// remain.
		manager.CheckShop();
		Assert.True(select.IsPanelShowing());
		Assert.Equal(3, manager.MenuStack.Count);
	}

	[Fact]
	public void OnlyThePauseScreenAsksForTheShadowAndAudioFilter()
	{
		NMenuManager manager = TestScene.StartMenu();
		AudioSource music = Camera.main.audio;
		Assert.False(manager.ShadowBackgroundObject.activeSelf || manager.PaintSplat.activeSelf);
		Assert.False(manager.lowPassFilter.enabled);
		Assert.True(music.isPlaying);
		// Music is paused first; the pause menu starts it playing again.
		music.Pause();
		manager.DisplayPauseMenu();
		Assert.True(manager.ShadowBackgroundObject.activeSelf && manager.lowPassFilter.enabled);
		Assert.False(manager.PaintSplat.activeSelf);
		Assert.True(music.isPlaying);
		// Resuming from the menu pops the pause screen back to main and turns the shadow and
		// filter off.
		manager.ResumeGame();
		Assert.IsType<MenuMain>(Top(manager));
		Assert.False(manager.ShadowBackgroundObject.activeSelf || manager.lowPassFilter.enabled);
	}

	[Fact]
	public void FocusLossPausesOnlyOncePlayingAndNotOverTheGemsOrResurrectionScreen()
	{
		NMenuManager manager = TestScene.StartMenu();
		// On the menu a focus loss pushes nothing.
		Host.SendFocus(false);
		Assert.IsType<MenuMain>(Top(manager));
		Host.SendFocus(true);
		manager.PlayGame();
		manager.ResumeGame();
		Assert.IsType<MenuPlay>(Top(manager));
		GameData.GemsToSpend = 0;
		MenuResurrection.resurrectionCost = 10;
		// The gems screen does not go on the stack, and while it is open a focus loss does not
		// pause.
		manager.DisplayNotEnoughGemsMenu();
		Host.SendFocus(false);
		Assert.IsType<MenuPlay>(Top(manager));
		manager.HideNotEnoughGemsMenu();
		Host.SendFocus(true);
		manager.OpenResurrectionMenu();
		// A loss over the resurrection screen leaves it on top.
		Host.SendFocus(false);
		Assert.IsType<MenuResurrection>(Top(manager));
		Host.SendFocus(true);
		manager.PopMenu();
		// Back on the play screen, the loss pauses.
		Host.SendFocus(false);
		Assert.IsType<MenuPause>(Top(manager));
		manager.ResumeGame();
		Host.Run(3.1f);
		// No focus gain comes between this loss and the last, and the play screen stays on top.
		Host.SendFocus(false);
		Assert.IsType<MenuPlay>(Top(manager));
	}

	[Fact]
	public void SpendingTakesACoveredPriceAllowsTheWholeBalanceAndRefusesMoreWithoutCharging()
	{
		NMenuManager manager = TestScene.StartMenu();
		// The saved balance and the run's spendable amount both start at 50 coins and 5 gems.
		PlayerData.Coins = GameData.CoinsToSpend = 50;
		PlayerData.Gems = GameData.GemsToSpend = 5;
		// Asking for more than is held is refused, nothing is charged and the upgrade sound does
		// not play.
		Assert.Equal(Result.NO_CURRENCY, manager.CanSpendAmountAndPurchase(51));
		Assert.Equal(Result.NO_CURRENCY, manager.CanSpendGemAmountAndPurchase(6));
		Assert.Equal((50, 50, 5, 5), (PlayerData.Coins, GameData.CoinsToSpend, PlayerData.Gems, GameData.GemsToSpend));
		Assert.False(TestScene.Find<GameAudioController>().ShopUpgrade.isPlaying);
		// A covered price comes off both values: 50 − 20 = 30 and 5 − 2 = 3.
		Assert.Equal(Result.HAS_ENOUGH_GOLD, manager.CanSpendAmountAndPurchase(20));
		Assert.Equal(Result.HAS_ENOUGH_GEMS, manager.CanSpendGemAmountAndPurchase(2));
		Assert.Equal((30, 30, 3, 3), (PlayerData.Coins, GameData.CoinsToSpend, PlayerData.Gems, GameData.GemsToSpend));
		// Spending the whole balance, exactly 30 and 3, is allowed and leaves 0.
		Assert.Equal(Result.HAS_ENOUGH_GOLD, manager.CanSpendAmountAndPurchase(30));
		Assert.Equal(Result.HAS_ENOUGH_GEMS, manager.CanSpendGemAmountAndPurchase(3));
		Assert.Equal((0, 0, 0, 0), (PlayerData.Coins, GameData.CoinsToSpend, PlayerData.Gems, GameData.GemsToSpend));
	}

	[Fact]
	public void InRunDisplayCallsShowHideAndSetTheirObjects()
	{
		NMenuManager manager = TestScene.StartMenu();
		manager.PlayGame();
		MenuPlay play = manager.GetMenuPlay();
		// Each entry pairs a call that activates an object with one that deactivates it, e.g.
		// OnHideStartingConsumables shows the pause button and OnDeathOccurred hides it.
		var calls = new (Action show, Action hide, GameObject shown)[]
		{
			(manager.OnHideStartingConsumables, manager.OnDeathOccurred, play.PauseButton),
			(manager.ShowGliderDisplay, manager.HideGliderMeter, play.GliderMeter),
			(manager.ShowTapGlider, manager.HideTapGlider, play.HillTutorial),
			(manager.ShowTiltGlider, manager.HiderTiltGlider, play.GliderTutorial),
			(manager.ShowDeathRocketTilt, manager.HideDeathRocketTilt, play.DeathRocketTilt),
		};
		foreach (var call in calls)
		{
			call.show();
			Assert.True(call.shown.activeSelf);
			call.hide();
			Assert.False(call.shown.activeSelf);
		}
		manager.SendLetterNotification();
		// Both prompts are shown here so the restart below can be seen hiding them.
		manager.TapGlider(default(PlayerState));
		Assert.True(play.LetterNotification.activeSelf && play.TapGliderPrompt.activeSelf);
		GameData.CoinsToSpend = 15;
		GameData.UpdateTimeMultiplier = 2;
		manager.UpdateCoinDisplay();
		manager.UpdateMultiplier();
		// The texts are set when the update calls run, so the multiplier can go back to 1 before
		// the checks.
		GameData.UpdateTimeMultiplier = 1;
		manager.UpdateGliderDisplay(default(PlayerState), 2.5f);
		Assert.Equal("15", play.CoinText.text);
		Assert.Equal("x2", play.MultiplierText.text);
		// The expected text is formatted the same way, so the check holds whatever the culture's
		// decimal separator.
		Assert.Equal(2.5f.ToString("0.0"), play.GliderTimeText.text);
		manager.RestartGame();
		Assert.False(play.LetterNotification.activeSelf || play.TapGliderPrompt.activeSelf);
	}
}
