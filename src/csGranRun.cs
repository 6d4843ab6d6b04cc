using UnityEngine;

/// <summary>
/// The run controller: starts, restarts and ends runs, and places the camera for the screens.
/// </summary>
public class csGranRun : MonoBehaviour
{
	public static csGranRun Instance;

	public Transform OptionsCameraTransform;

	[HideInInspector]
	public bool ObstaclesMuted = false;

	void Awake()
	{
		Instance = this;
		Achievements.LoadAll();
	}

	public void StartNewGame()
	{
		GameData.GameState = GameState.Playing;
		NMenuManager.Manager.ResetPlay();
	}

	public void RunAgain()
	{
		StartNewGame();
	}

	public void EndGame()
	{
		// Reset the one-run achievements before saving, so the reset is written too.
		Achievements.ResetOneRunAchievements();
		Achievements.SaveAll();
	}

	public void ApplyCameraTransform(CutsceneCameraTransform cameraTransform)
	{
		Transform target = null;
		switch (cameraTransform)
		{
		case CutsceneCameraTransform.AGR2_OPTIONS:
			target = OptionsCameraTransform;
			break;
		}
		// Only AGR2_OPTIONS sets a target; any other value leaves it null and this line throws.
		Camera.main.transform.position = target.position;
		Camera.main.transform.rotation = target.rotation;
	}

	public void MuteObstacles(bool mute)
	{
		ObstaclesMuted = mute;
	}
}
