/*
 * Base MonoBehaviour for named button events; subclasses must handle release, while handling a
 * press is optional.
 */
using UnityEngine;

public abstract class AVButtonHandler : MonoBehaviour
{
	public virtual void MouseDown(string buttonName) {}
	public abstract void MouseUp(string buttonName);
}
