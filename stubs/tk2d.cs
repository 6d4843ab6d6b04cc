// Stand-in for the 2D Toolkit UI library (outside code): the buttons, toggle, text and sprites
// that the scripts use. Nothing is drawn; a click is sent by the host.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnClick;

	// A tap on the item, sent by the host.
	public virtual void Click()
	{
		if (OnClick != null)
			OnClick();
	}
}

public class tk2dUIToggleButton : tk2dUIItem
{
	public bool IsOn;
	public event Action<tk2dUIToggleButton> OnToggle;

	public override void Click()
	{
		base.Click();
		IsOn = !IsOn;
		if (OnToggle != null)
			OnToggle(this);
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = string.Empty;
	public Vector3 scale = Vector3.one;
}

public class tk2dSprite : MonoBehaviour
{
	public Vector3 scale = Vector3.one;
	public Color color = Color.white;
}

public class tk2dClippedSprite : tk2dSprite
{
	public Rect ClipRect = new Rect(0, 0, 1, 1);
}
