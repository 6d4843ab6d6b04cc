using UnityEngine;

/// <summary>
/// Eased tweens of an object's local scale and local position.
/// </summary>
public class AVUtility
{
	public static void TweenScaleEaseInOut(GameObject go, float time, Vector3 scale)
	{
		TweenScale tween = TweenScale.Begin(go, time, scale);
		tween.method = UITweener.Method.EaseInOut;
	}

	public static void TweenPositionEaseInOut(GameObject go, float time, Vector3 position)
	{
		TweenPosition tween = TweenPosition.Begin(go, time, position);
		tween.method = UITweener.Method.EaseInOut;
	}
}
