using UnityEngine;

/// <summary>
/// Raises onTouchUpInside when NGUI sends the button its OnClick.
/// </summary>
public class ButtonEventHandler : MonoBehaviour
{
	public event BtnEventHandle onTouchUpInside;

	void OnClick()
	{
		if (onTouchUpInside != null)
		{
			onTouchUpInside(this, System.EventArgs.Empty);
		}
	}
}
