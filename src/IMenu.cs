using UnityEngine;

/// <summary>
/// Base of every screen: a script on the screen's panel object, which NMenuManager shows and hides
/// as the screen moves on its stack.
/// </summary>
public abstract class IMenu : MonoBehaviour
{
	public const float TWEEN_POSITION_TIME = 0.3f;

	public virtual bool RequiresShadowBackground { get { return false; } }
	public virtual bool RequiresPaintSplat { get { return false; } }
	public virtual bool RequiresAudioFilter { get { return false; } }
	public virtual bool ShouldPlayMusic { get { return true; } }

	public virtual void Show()
	{
		gameObject.SetActive(true);
		StartCameraTransition();
	}

	/// <summary>
	/// Deactivates the panel, so the screen's Update and coroutines stop until it shows again.
	/// </summary>
	public virtual void Hide()
	{
		gameObject.SetActive(false);
	}

	public bool IsPanelShowing()
	{
		return gameObject.activeSelf;
	}

	/// <summary>
	/// The back key; by default the screen pops itself.
	/// </summary>
	public virtual void OnBackButtonPressed()
	{
		NMenuManager.Manager.PopMenu();
	}

	public virtual void StartCameraTransition()
	{
	}
}
