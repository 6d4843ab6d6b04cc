/*
 * Owns every menu panel and keeps a stack of them, so that pushing a menu hides the one below and
 * popping shows it again. Awake finds each menu object in the scene, switches all UI panels off
 * and initialises the environments. Start loads the saved options and pushes the main menu.
 * Purchases take coins or gems from PlayerData. During a run, the play-screen calls are passed to
 * the MenuPlay instance, and new, repeated and ended runs go to the csGranRun object. The static
 * Manager field, set in Awake, is how the class reaches itself and how the code reaches it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AVSocial;

public class NMenuManager : IMenuManager {

	/// <summary>
	/// These values are what DisplayShopMenu compares its coinOrGem argument against.
	/// </summary>
	public const int coin = 2, gem = 1, neither = 0;
	public enum PurchaseResult { HAS_ENOUGH_GOLD, HAS_ENOUGH_GEMS, NO_CURRENCY };

	/// <summary>
	/// Set when focus loss pauses the game and cleared when focus returns, so a second focus loss
	/// cannot push another pause menu.
	/// </summary>
	bool paused = false;

	public AudioLowPassFilter lowPassFilter;

	void Awake() {
		// Other code reaches this instance through Manager, so any use of it before this Awake
		// finds it unset.
		Manager = this;

		DrawingSettings.DetectDimensions();

		m_MenuDailyTask		= FindObjectOfType(typeof(MenuDailyTask)) as MenuDailyTask;
		m_MenuDeath			= FindObjectOfType(typeof(MenuDeath)) as MenuDeath;
		m_MenuMain			= FindObjectOfType(typeof(MenuMain)) as MenuMain;
		m_MenuMain2			= FindObjectOfType(typeof(MenuMain2)) as MenuMain2;
		m_MenuCharacterSelect = FindObjectOfType(typeof(MenuCharacterSelect)) as MenuCharacterSelect;
		m_MenuMissions		= FindObjectOfType(typeof(MenuMissions)) as MenuMissions;
		m_MenuSettings		= FindObjectOfType(typeof(MenuOptions)) as MenuOptions;
		m_MenuPlay			= FindObjectOfType(typeof(MenuPlay)) as MenuPlay;
		m_MenuShop			= FindObjectOfType(typeof(MenuShop)) as MenuShop;
		m_MenuPause			= FindObjectOfType(typeof(MenuPause)) as MenuPause;
		m_MenuResurrection	= FindObjectOfType(typeof(MenuResurrection)) as MenuResurrection;
		m_MenuNotEnoughGems	= FindObjectOfType(typeof(MenuNotEnoughGems)) as MenuNotEnoughGems;
		m_MenuFreeCoinGem   = FindObjectOfType(typeof(MenuFreeCoinGem)) as MenuFreeCoinGem;
		m_DaredevilPopup	= FindObjectOfType(typeof(MenuDaredevilPopup)) as MenuDaredevilPopup;
		m_SantaPopup		= FindObjectOfType(typeof(MenuSantaPopup)) as MenuSantaPopup;
		m_MissionComplete	= FindObjectOfType(typeof(MenuMissionsComplete)) as MenuMissionsComplete;
		m_MenuHighScore		= FindObjectOfType(typeof(MenuHighScore)) as MenuHighScore;
		m_MonthlyPopup      = FindObjectOfType(typeof(MenuMonthlyPopup)) as MenuMonthlyPopup;
		m_MenuMysteryCard   = FindObjectOfType(typeof(MenuMysteryCard)) as MenuMysteryCard;
		m_MenuMysteryCardPopup = FindObjectOfType(typeof(MenuMysteryCardPopup)) as MenuMysteryCardPopup;
		m_MenuCardCharacterUnlock = FindObjectOfType(typeof(MenuCardCharacterUnlock)) as MenuCardCharacterUnlock;

		// ensure everything is inactive
		foreach (UIPanel panel in FindObjectsOfType(typeof(UIPanel))) {
			NGUITools.SetActive(panel.gameObject, false);
		}

		//////////////
		// Initialise the Environments!!
		BMXEnvironmentManager.Instance.Initialise();
	}

	public static NMenuManager	Manager;

	MenuDailyTask		m_MenuDailyTask;
	MenuDeath			m_MenuDeath;
	MenuMain			m_MenuMain;
	MenuMain2			m_MenuMain2;
	MenuCharacterSelect m_MenuCharacterSelect;
	[HideInInspector]
	public MenuNotEnoughGems	m_MenuNotEnoughGems;
	MenuMissions		m_MenuMissions;
	MenuOptions			m_MenuSettings;
	MenuPause			m_MenuPause;
	MenuPlay			m_MenuPlay;
	MenuShop			m_MenuShop;
	MenuResurrection	m_MenuResurrection;
	MenuFreeCoinGem     m_MenuFreeCoinGem;
	MenuDaredevilPopup  m_DaredevilPopup;
	MenuSantaPopup      m_SantaPopup;
	MenuMonthlyPopup    m_MonthlyPopup;
	MenuMysteryCard     m_MenuMysteryCard;
	MenuMysteryCardPopup m_MenuMysteryCardPopup;
	MenuCardCharacterUnlock m_MenuCardCharacterUnlock;
	[HideInInspector]
	public MenuMissionsComplete	m_MissionComplete;
	MenuHighScore		m_MenuHighScore;

	/// <summary>
	/// The top of the stack is the menu on screen. PushMenu, PushMenuNoHide and PushDontShowMenu
	/// ignore a push of the menu already on top, so the stack never holds the same menu twice in a
	/// row.
	/// </summary>
	public Stack<IMenu> MenuStack = new Stack<IMenu>();
	bool shownMainMenu = false;
	public GameObject ShadowBackgroundObject;
	public GameObject ResurrectionWhiteBack;
	public GameObject PaintSplat;
	public tk2dSprite PaintSplatTop;
	public tk2dSprite PaintSplatBottom;

	public void ResumeGame()
	{
		// Only a paused game resumes: the pause menu is popped, which shows the menu under it, and
		// then MenuPlay starts its resume countdown.
		if(GameData.IsPaused)
		{
			Manager.PopMenu();
			Manager.SetPlayResumeCountdown();
		}
	}

	void Start() {
		SetPaintSplatSize ();
		LoadGameData();
		DisplayMainMenu();

		if(Debug.isDebugBuild)
		{
			AVMsgBox.Show("Debug Mode!", "You're currently in development mode! In-App Purchases are free and there's a sweet FPS counter down the bottom left!");
		}
	}

	void OnApplicationFocus(bool focus)
	{   //Pause game when application is no longer focused
		// A run pauses on focus loss only while it is playing, when no message box,
		// not-enough-gems panel or resurrection panel is showing, and when it has not paused
		// already.
		if(!focus && GameData.GameState == GameState.Playing && !AVMsgBox.IsShowingDialog() && !Manager.m_MenuNotEnoughGems.IsPanelShowing() && !Manager.m_MenuResurrection.IsPanelShowing() && !paused)
		{
			paused = true;
			DisplayPauseMenu();
		}
		if(focus)
		{
			// Getting focus back only clears the flag. The game stays paused until the player
			// resumes it.
			paused = false;
		}
	}

	void SetPaintSplatSize(){
		//MATH! (SIMPLIFIED).
		if (PaintSplatBottom != null && PaintSplatTop != null) {
			//Original screen size
			float oldDimension = 960f/576f;
			//New screen size:
			float newDimension = (float)Screen.height/(float)Screen.width;
			
			//Squish boi
			Vector3 oldTopSize = PaintSplatTop.scale;
			oldTopSize.x = PaintSplatTop.scale.x * (oldDimension / newDimension);
			
			Vector3 oldBottomSize = PaintSplatBottom.scale;
			oldBottomSize.x = PaintSplatBottom.scale.x * (oldDimension / newDimension);
			
			PaintSplatBottom.scale = oldBottomSize;
			PaintSplatTop.scale = oldTopSize;
		}
	}

	void Update() {

		// Escape or P asks the top menu to handle a back press; each menu decides for itself
		// whether that pops it.
		if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.P))
		{   // Allow back button to pop the stack
			if(MenuStack.Count > 0)
			{
				MenuStack.Peek().OnBackButtonPressed();
			}
		}
	}

	void LoadGameData() {
		// The options are loaded from saved data and then copied into GameData, where the running
		// game reads them.
		GameData.LoadSavedData();
		GameData.OptionSensitivity = PlayerData.Sensitivity;
		GameData.OptionSoundVolume = PlayerData.Sound;
		GameData.OptionMusicVolume = PlayerData.Music;
	}

	void SaveGameData() {
		// SaveGameData copies in the opposite direction to LoadGameData, from GameData back into
		// PlayerData.
		PlayerData.Sensitivity = GameData.OptionSensitivity;
		PlayerData.Sound = GameData.OptionSoundVolume;
		PlayerData.Music = GameData.OptionMusicVolume;
	}

	public PurchaseResult CanSpendAmountAndPurchase(int moneyVal) {
		int currentPlayerGold = PlayerData.Coins;
		// The price is taken only when the player can pay it, and an exact match is enough. For
		// example, 500 coins and a price of 200 leaves 300, which is written to both PlayerData
		// and GameData.CoinsToSpend.
		if(currentPlayerGold >= moneyVal) {
			// the player can afford it
			currentPlayerGold -= moneyVal;
			PlayerData.Coins = currentPlayerGold;
			GameData.CoinsToSpend = currentPlayerGold;
			
			GameAudioController.PlayShopUpgrade();
			return PurchaseResult.HAS_ENOUGH_GOLD;
		}
		else {
			// ran out of money
			return PurchaseResult.NO_CURRENCY;
		}
	}

	public MenuPlay GetMenuPlay()
	{
		return m_MenuPlay;
	}

	public PurchaseResult CanSpendGemAmountAndPurchase(int gemVal)
	{
		int currentPlayerGems = PlayerData.Gems;
		// Gems follow the same rule as coins, and a refused purchase changes nothing.
		if(currentPlayerGems >= gemVal) 
		{
			// the player can afford it
			currentPlayerGems -= gemVal;
			PlayerData.Gems = currentPlayerGems;
			GameData.GemsToSpend = currentPlayerGems;
			
			GameAudioController.PlayShopUpgrade();			

			return PurchaseResult.HAS_ENOUGH_GEMS;
		}
		else
		{
			// ran out of money
			return PurchaseResult.NO_CURRENCY;
		}
	}

	void AlertToMoreCoinsScreen() {
		DisplayMoreCoinsMenu();
	}

	public override void DisplayMainMenu()
	{
		// The first call pushes MenuMain and every later call pushes MenuMain2.
		if(shownMainMenu == false)
		{
			shownMainMenu = true;
			PushMenu(m_MenuMain);
		}
		else
		{
			PushMenu(m_MenuMain2);
		}
	}

	public override void DisplayCharacterSelect()
	{
		PushMenu(m_MenuCharacterSelect);
	}

	public override void DisplayNotEnoughGemsMenu()
	{
		// The not-enough-gems panel shows and hides by itself and never enters the stack.
		m_MenuNotEnoughGems.Show();
	}

	public override void HideNotEnoughGemsMenu() {
		m_MenuNotEnoughGems.Hide();
	}

	public override void DisplaySettingsMenu() {
		PushMenu(m_MenuSettings);
	}

	public override void DisplayDailyTaskMenu()
	{
		PushMenu(m_MenuDailyTask);
	}
	
	public override void DisplayLevelEndMenu()
	{
		PushMenu(m_MenuDeath);
	}

	public override void DisplayMissionsMenu()
	{
		PushMenu(m_MenuMissions);
	}

	public override void DisplayMoreCoinsMenu() {	
	}

	public override void DisplayPauseMenu() {	
		// No pause menu is pushed while the not-enough-gems or resurrection panel is up.
		if(!Manager.m_MenuNotEnoughGems.IsPanelShowing() && !Manager.m_MenuResurrection.IsPanelShowing()) {
			PushMenu(m_MenuPause);
		}
	}

	public override void DisplayPlayMenu() {	
		PushMenu(m_MenuPlay);
	}


	public override void DisplayShopMenu(int coinOrGem, string screenFrom)
	{
		// gem (1) and coin (2) each try an AdColony video and push no menu. Any other value, such
		// as neither (0), records screenFrom and opens the shop.
		if(coinOrGem == gem)
		{
			AVAdColonyManager.Instance.AttemptShowVideo(AVAppConstants.AdColonyMainMenuGem);
		}
		else if(coinOrGem == coin)
		{
			AVAdColonyManager.Instance.AttemptShowVideo(AVAppConstants.AdColonyEndOfLevel);
		}
		else
		{
			MenuShop.InAppFrom = screenFrom;
			PushMenu(m_MenuShop);
		}
	}

	public override void DisplayFreeCoinsGemsMenu()
	{
		AVAdColonyManager.Instance.AttemptShowVideo(3);
	}

	public override void DisplayFriendsMenu() {
		// deprecated
	}

	public override void DisplayDaredevilPopup(bool hide)
	{
		// false pushes the popup with the menu below hidden, and true pushes it over the menu
		// below, which stays visible.
		if(hide == false)
		{
			PushMenu(m_DaredevilPopup);
		}
		else
		{
			PushMenuNoHide(m_DaredevilPopup);
		}
	}

	public override void DisplaySantaPopup(bool hide)
	{
		if(hide == false) {
			PushMenu(m_SantaPopup);
		}
		else {
			PushMenuNoHide(m_SantaPopup);
		}
	}

	public override void DisplayMonthlyPopup()
	{
		PushMenu(m_MonthlyPopup);
	}

	public override void DisplayMissionCompleteMenu(bool gotMysteryBox)
	{
		// The top menu is hidden without showing the one under it. With a mystery box, the new
		// menu is stacked without being shown and appears when the menu pushed over it is popped.
		PopMenu(false);

		if(gotMysteryBox == false)
		{
			PushMenu(m_MissionComplete);
		}
		else
		{
			PushDontShowMenu(m_MissionComplete);
		}
	}

	public override void DisplayMenuHighScore(bool gotMysteryBox)
	{
		PopMenu(false);

		if(gotMysteryBox == false)
		{
			PushMenu(m_MenuHighScore);
		}
		else
		{
			PushDontShowMenu(m_MenuHighScore);
		}
	}

	public override void DisplayMenuMysteryCard(bool gotSanta)
	{
		// The shop and character select are hidden directly but stay in the stack. CheckShop can
		// show them again later.
		m_MenuShop.Hide();
		m_MenuCharacterSelect.Hide();
		if(gotSanta == false)
		{
			PushMenu(m_MenuMysteryCard);
		}
		else
		{
			PushDontShowMenu(m_MenuMysteryCard);
		}
	}

	public override void DisplayMenuMysteryCard()
	{
		m_MenuShop.Hide();
		m_MenuCharacterSelect.Hide();
		PushMenu(m_MenuMysteryCard);



	}

	public override void DisplayMenuMysteryCardPopup(bool hide)
	{
		// Unlike the other popups, false here keeps the menu below visible and true hides it.
		if(hide == false) {
			PushMenuNoHide(m_MenuMysteryCardPopup);
		}
		else
		{
			PushMenu(m_MenuMysteryCardPopup);
		}
	}

	public override void DisplayMenuCardCharacterUnlock(Tokens.TokenType UnlockedCharacterType)
	{
		// The character is set before the push, so Show can display it.
		m_MenuCardCharacterUnlock.SetCharacter(UnlockedCharacterType);
		PushMenu(m_MenuCardCharacterUnlock);
	}


	/// <summary>
	/// The menu is stacked but neither shown nor does it hide the current top. A later
	/// PopMenu(true) that uncovers it calls ShowMenu on it.
	/// </summary>
	void PushDontShowMenu(IMenu menu)
	{
		if (MenuStack.Count > 0) {
			IMenu oldMenu = MenuStack.Peek();

			if (oldMenu == menu) {
				return;
			}
		}
		MenuStack.Push(menu);
	}

	/// <summary>
	/// The previous top is hidden but stays in the stack, so PopMenu can show it again.
	/// </summary>
	void PushMenu(IMenu menu) {
		if (MenuStack.Count > 0) {
			IMenu oldMenu = MenuStack.Peek();
			
			if (oldMenu == menu) {
				return;
			}

			if(oldMenu != null)
			{
				oldMenu.Hide();
			}
		}
		MenuStack.Push(menu);
		ShowMenu(menu);
	}

	/// <summary>
	/// The previous top stays visible under the new menu.
	/// </summary>
	void PushMenuNoHide(IMenu menu) {
		if (MenuStack.Count > 0) {
			IMenu oldMenu = MenuStack.Peek();
			
			if (oldMenu == menu) {
				return;
			}
		}
		MenuStack.Push(menu);
		ShowMenu(menu);
	}

	IEnumerator ShowMenuAfterSeconds(IMenu menu, float time) {
		yield return new WaitForSeconds(time);

		ShowMenu(menu);
	}

	/// <summary>
	/// Each menu's flags decide the shadow backdrop, the paint splat, the low-pass audio filter and
	/// whether music plays. These are set on every show, so popping back restores the settings of
	/// the menu that was below.
	/// </summary>
	void ShowMenu(IMenu menu) {
		if(menu.RequiresShadowBackground) {
			ShadowBackgroundObject.SetActive(true);
		} else {
			ShadowBackgroundObject.SetActive(false);
		}

		if (menu.RequiresPaintSplat) {
			PaintSplat.SetActive(true);
		} else {
			PaintSplat.SetActive(false);
		}

		if(menu.RequiresAudioFilter) {
			this.lowPassFilter.enabled = true;
		} else {
			this.lowPassFilter.enabled = false;
		}

		if(menu.ShouldPlayMusic) {
			GameAudioController.ResumeMusic();
		} else {
			GameAudioController.PauseMusic();
		}

		menu.Show();
	}

	public override void PopMenu() {
		PopMenu(true);
	}

	public void CheckShop()
	{   //Re-fix menu staccccckkkk SigH
		// The top menu is popped for a moment so the menu under it can be checked, and it is
		// pushed back at the end, leaving the stack as it was. A shop underneath is shown again. A
		// character select underneath is shown again unless the top menu is the shop.
		if (MenuStack.Count > 1) 
		{
			IMenu pop = MenuStack.Pop();
			IMenu peek = MenuStack.Peek();
			if(peek != null && peek.GetType() == typeof(MenuShop))
			{
				m_MenuShop.Show();
			}
			if(peek != null && peek.GetType() == typeof(MenuCharacterSelect) && pop != null && pop.GetType() != typeof(MenuShop))
			{
				m_MenuCharacterSelect.Show();
			}
			MenuStack.Push(pop);
		}
	}

	public void ClearToMainMenu() {
		// The stack is emptied without hiding its menus, and the next main menu becomes the only
		// entry.
		MenuStack.Clear();
		DisplayMainMenu();
	}

	public void ResetPlay()
	{
		m_MenuPlay.Reset();
	}

	public void PopMenu(bool showNextMenu) {
		// An empty stack makes this a no-op. When showNextMenu is true and the popped menu was the
		// last, the application quits, so a back press on the bottom menu closes the app.
		if (MenuStack.Count > 0) {
			IMenu menu = MenuStack.Pop();
			if(menu != null)
			{
				menu.Hide();
			}

			if(showNextMenu == true)
			{
				if(MenuStack.Count > 0)
				{
					menu = MenuStack.Peek();
					if(menu != null)
					{
						ShowMenu(menu);
					}
				}
				else
				{
					Application.Quit();
				}
			}
		}
	}

	public void SetPlayResumeCountdown()
	{
		// The coroutine runs on the MenuPlay component, so it depends on that object staying
		// active.
		m_MenuPlay.StartCoroutine(m_MenuPlay.WaitForPauseResume());
	}

	#region Playboard

	public void OnShowDynamicAdvert()
	{

	}

	public void OnDestroyDynamicAdvert()
	{
		
	}

	public void SendNotification(string title, string message) {
		m_MenuPlay.ShowNotification(title, message);
	}

	public void SendLetterNotification() {
		m_MenuPlay.DisplayLetterNotification();
	}

	public void OnDeathOccurred()
	{
		m_MenuPlay.HidePauseButton();
	}

	public void OnHideStartingConsumables()
	{
		m_MenuPlay.ShowPause();
	}

	public void OnResurrectionUsed()
	{
		// A revive adds one step both to missions of the Revive type and to the Resurrect
		// achievement.
		Mission.AddProgressToMissions(MissionType.Revive, 1.0f);
		Achievements.AddProgressToAchievements(AchievementType.Resurrect, 1f);
	}

	public void OpenResurrectionMenu()
	{
		PushMenu(m_MenuResurrection);
	}

	public void OpenResurrectionWhiteBack()
	{
		// the player can resurrect, create a white flash to mimic a reboot screen
		ResurrectionWhiteBack.SetActive(true);
		// The fade starts at alpha 0 and reaches 1 over 0.2 seconds of unpaused time.
		StartCoroutine(TweenAlpha(ResurrectionWhiteBack, 0.0f, 1.0f, 0.2f, null));
	}

	private IEnumerator TweenAlpha(GameObject go, float startAlpha, float endAlpha, float time, System.Action onComplete)
	{
		float t = 0.0f;
		
		Color col = go.GetComponent<tk2dSprite>().color;
		
		col.a = startAlpha;
		// t advances only while the state is not Pause, so the pause screen stretches the tween.
		while(t < time)
		{
			// dont bother updating time if we're transitioning from the pause screen
			if(GameData.GameState != GameState.Pause)
			{
				t += Time.deltaTime;
			}
			
			// if the game state is anything but paused or playing, just stop the animation (player can't resurrect from the main menu)
			if(GameData.GameState != GameState.Playing && GameData.GameState != GameState.Pause)
			{
				// Leaving the Playing and Pause states ends the tween early and skips onComplete.
				yield break;
			}
			
			// The change per second is (start - end) / time. For 0 to 1 over 0.2 that is -5, so
			// alpha rises by 5 a second.
			col.a -= (startAlpha - endAlpha) / time * Time.deltaTime;
			go.GetComponent<tk2dSprite>().color = col;
			yield return new WaitForEndOfFrame();
		}
		
		if(onComplete != null) {
			onComplete();
		}
	}
	
	public void CloseResurrectionWhiteBack()
	{
		// the player can resurrect, create a white flash to mimic a reboot screen
		StartCoroutine(TweenAlpha(ResurrectionWhiteBack, 1.0f, 0.0f, 0.2f, delegate()
		{
			ResurrectionWhiteBack.SetActive(false);
		}));
	}

	public void UpdateCoinDisplay()
	{
		m_MenuPlay.UpdateCoinDisplay();
	}

	public void UpdateMultiplier()
	{
		m_MenuPlay.UpdateMultiplier();
	}

	public void UpdateGliderDisplay(PlayerState currentState, float timeRemaining)
	{
		m_MenuPlay.UpdateGliderDisplay(currentState, timeRemaining);
	}

	public void ShowGliderDisplay()
	{
		m_MenuPlay.ShowGliderMeter();
	}

	public void ShowTapGlider() 
	{
		m_MenuPlay.ShowHillTutorial();
	}

	public void HideTapGlider()
	{
		m_MenuPlay.HideHillTutorial();
	}

	public void ShowTiltGlider() 
	{
		m_MenuPlay.ShowGliderTutorial();
	}

	public void HiderTiltGlider()
	{
		m_MenuPlay.HideGliderTutorial();
	}

	public void HideGliderMeter()
	{
		m_MenuPlay.HideGliderMeter();
	}

	public void ShowDeathRocketTilt()
	{
		m_MenuPlay.ShowDeathRocketTilt();
	}

	public void HideDeathRocketTilt()
	{
		m_MenuPlay.HideDeathRocketTilt();
	}

	public void TapGlider(PlayerState currentState)
	{
		m_MenuPlay.TapGlider(currentState);
	}

	public void OnDeathMenuShow(bool gotMysteryBox)
	{
		// The top menu is hidden without showing the one below. With a mystery box, the death menu
		// is stacked unseen until the menu over it pops.
		PopMenu(false);

		if(gotMysteryBox == false)
		{
			DisplayLevelEndMenu();
		}
		else
		{
			PushDontShowMenu(m_MenuDeath);
		}
	}

	public void PlayGame()
	{
		// Options are reloaded before each run, so changes made in the settings menu apply to it.
		LoadGameData();
		csGranRun gRun = FindObjectOfType(typeof(csGranRun)) as csGranRun;
		gRun.StartNewGame();
		DisplayPlayMenu();
	}

	public void RestartGame()
	{
		LoadGameData();
		// A restart reloads the options and reruns the level but pushes no menu; the play menu is
		// expected to be on top already.
		csGranRun gRun = FindObjectOfType(typeof(csGranRun)) as csGranRun;
		gRun.RunAgain();		
	}

	public void EndGame()
	{
		csGranRun gRun = FindObjectOfType(typeof(csGranRun)) as csGranRun;
		gRun.EndGame();

		// The state is changed only after csGranRun has ended the run.
		GameData.GameState = GameState.MainMenu;
	}
	
	#endregion
}
