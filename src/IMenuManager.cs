/*
 * Declares the screen actions that a menu manager must supply, all abstract. Callers can then
 * show, hide or pop screens without depending on NMenuManager itself. Some actions take a flag or
 * a value that the implementation passes on to the screen.
 */
using UnityEngine;

/// <summary>
/// The screens that a menu manager can display; NMenuManager runs them as a stack.
/// </summary>
public abstract class IMenuManager : MonoBehaviour
{
	public abstract void DisplayMainMenu();
	public abstract void DisplayCharacterSelect();
	public abstract void DisplayNotEnoughGemsMenu();
	public abstract void HideNotEnoughGemsMenu();
	public abstract void DisplaySettingsMenu();
	public abstract void DisplayDailyTaskMenu();
	public abstract void DisplayLevelEndMenu();
	public abstract void DisplayMissionsMenu();
	public abstract void DisplayMoreCoinsMenu();
	public abstract void DisplayPauseMenu();
	public abstract void DisplayPlayMenu();
	public abstract void DisplayShopMenu(int coinOrGem, string screenFrom);
	public abstract void DisplayFreeCoinsGemsMenu();
	public abstract void DisplayFriendsMenu();
	public abstract void DisplayDaredevilPopup(bool hide);
	public abstract void DisplaySantaPopup(bool hide);
	public abstract void DisplayMonthlyPopup();
	public abstract void DisplayMissionCompleteMenu(bool gotMysteryBox);
	public abstract void DisplayMenuHighScore(bool gotMysteryBox);
	public abstract void DisplayMenuMysteryCard(bool gotSanta);
	/// <summary>
	/// Overload without the flag, for callers that have no value to pass.
	/// </summary>
	public abstract void DisplayMenuMysteryCard();
	public abstract void DisplayMenuMysteryCardPopup(bool hide);
	public abstract void DisplayMenuCardCharacterUnlock(Tokens.TokenType UnlockedCharacterType);
	/// <summary>
	/// IMenu.OnBackButtonPressed calls this on NMenuManager by default, so it removes the top
	/// screen.
	/// </summary>
	public abstract void PopMenu();
}
