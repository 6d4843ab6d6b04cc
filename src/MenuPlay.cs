/*
 * Drives the overlay shown during a run. Reset puts every element back to its starting state, and
 * the Show and Hide methods each toggle one child object. The update methods copy values from
 * GameData into tk2d text meshes. WaitForPauseResume is a coroutine that shows a countdown and
 * then sets GameData.GameState to Playing.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The display over a run: pause button, notifications, coins, multiplier, glider meter and the
/// tutorial prompts.
/// </summary>
public class MenuPlay : IMenu
{
	/// <summary>
	/// Number of one-second steps: 3 shows 3, 2, 1, so resuming takes about three seconds.
	/// </summary>
	private const int RESUME_COUNTDOWN = 3;

	public GameObject PauseButton;
	public GameObject Notification;
	public tk2dTextMesh NotificationTitle;
	public tk2dTextMesh NotificationMessage;
	public GameObject LetterNotification;
	public tk2dTextMesh CoinText;
	public tk2dTextMesh MultiplierText;
	public GameObject GliderMeter;
	public tk2dTextMesh GliderTimeText;
	public GameObject HillTutorial;
	public GameObject GliderTutorial;
	public GameObject DeathRocketTilt;
	public GameObject TapGliderPrompt;
	public tk2dTextMesh CountdownText;

	public void Reset()
	{
		PauseButton.SetActive(true);
		Notification.SetActive(false);
		LetterNotification.SetActive(false);
		GliderMeter.SetActive(false);
		HillTutorial.SetActive(false);
		GliderTutorial.SetActive(false);
		DeathRocketTilt.SetActive(false);
		TapGliderPrompt.SetActive(false);
		// An empty text leaves no countdown visible.
		CountdownText.text = string.Empty;
		// The texts are read again from GameData so they match the current values and don't show
		// stale numbers.
		UpdateCoinDisplay();
		UpdateMultiplier();
	}

	public void ShowNotification(string title, string message)
	{
		NotificationTitle.text = title;
		NotificationMessage.text = message;
		Notification.SetActive(true);
	}

	public void DisplayLetterNotification()
	{
		LetterNotification.SetActive(true);
	}

	public void HidePauseButton()
	{
		PauseButton.SetActive(false);
	}

	public void ShowPause()
	{
		PauseButton.SetActive(true);
	}

	public void UpdateCoinDisplay()
	{
		CoinText.text = GameData.CoinsToSpend.ToString();
	}

	public void UpdateMultiplier()
	{
		// Float concatenation uses the current culture: 1.5 gives "x1.5", or "x1,5" where a comma
		// is the decimal mark.
		MultiplierText.text = "x" + GameData.UpdateTimeMultiplier;
	}

	public void UpdateGliderDisplay(PlayerState currentState, float timeRemaining)
	{
		// The "0.0" format rounds to one decimal place: 4.26 shows "4.3".
		GliderTimeText.text = timeRemaining.ToString("0.0");
	}

	public void ShowGliderMeter()
	{
		GliderMeter.SetActive(true);
	}

	public void HideGliderMeter()
	{
		GliderMeter.SetActive(false);
	}

	public void ShowHillTutorial()
	{
		HillTutorial.SetActive(true);
	}

	public void HideHillTutorial()
	{
		HillTutorial.SetActive(false);
	}

	public void ShowGliderTutorial()
	{
		GliderTutorial.SetActive(true);
	}

	public void HideGliderTutorial()
	{
		GliderTutorial.SetActive(false);
	}

	public void ShowDeathRocketTilt()
	{
		DeathRocketTilt.SetActive(true);
	}

	public void HideDeathRocketTilt()
	{
		DeathRocketTilt.SetActive(false);
	}

	public void TapGlider(PlayerState currentState)
	{
		TapGliderPrompt.SetActive(true);
	}

	/// <summary>
	/// Counts down a second a step after the pause menu closes, then sets the run playing again.
	/// </summary>
	public IEnumerator WaitForPauseResume()
	{
		for (int count = RESUME_COUNTDOWN; count > 0; count--)
		{
			CountdownText.text = count.ToString();
			// WaitForSeconds counts scaled time, so the countdown follows Time.timeScale.
			yield return new WaitForSeconds(1.0f);
		}
		CountdownText.text = string.Empty;
		// The state changes only after the last step, so a paused run stays paused through the
		// whole countdown.
		GameData.GameState = GameState.Playing;
	}
}
