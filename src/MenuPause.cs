using UnityEngine;

/// <summary>
/// Pause screen: showing it pauses the run, and back resumes it.
/// </summary>
public class MenuPause : IMenu
{
	public override bool RequiresShadowBackground { get { return true; } }
	public override bool RequiresAudioFilter { get { return true; } }

	public override void Show()
	{
		base.Show();
		GameData.GameState = GameState.Pause;
	}

	public override void OnBackButtonPressed()
	{
		NMenuManager.Manager.ResumeGame();
	}
}
