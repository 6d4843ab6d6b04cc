// Stand-in for the NGUI library (outside code): panels, widgets, NGUITools.SetActive and the scale
// and position tweens, which move their object frame by frame.
using UnityEngine;

public class UIPanel : MonoBehaviour { }

public class UIWidget : MonoBehaviour { }

public class UISprite : UIWidget { }

public class UILabel : UIWidget { }

public class UIFilledSprite : UISprite
{
	public float fillAmount = 1.0f;
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }

	public Method method = Method.Linear;
	public float duration = 1.0f;
	private float m_Elapsed;

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>();
		if (tween == null)
			tween = go.AddComponent<T>();
		tween.duration = duration;
		tween.m_Elapsed = 0;
		tween.method = Method.Linear;
		tween.enabled = true;
		return tween;
	}

	void Update()
	{
		m_Elapsed += Time.deltaTime;
		float t = duration > 0 ? Mathf01(m_Elapsed / duration) : 1.0f;
		if (method == Method.EaseIn)
			t = t * t;
		else if (method == Method.EaseOut)
			t = 1 - (1 - t) * (1 - t);
		else if (method == Method.EaseInOut)
			t = t * t * (3 - 2 * t);
		OnUpdate(t);
		if (m_Elapsed >= duration)
			enabled = false;
	}

	private static float Mathf01(float value)
	{
		return value < 0 ? 0 : value > 1 ? 1 : value;
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenScale : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = Begin<TweenScale>(go, duration);
		tween.from = go.transform.localScale;
		tween.to = scale;
		return tween;
	}

	protected override void OnUpdate(float factor)
	{
		transform.localScale = Vector3.Lerp(from, to, factor);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = Begin<TweenPosition>(go, duration);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		return tween;
	}

	protected override void OnUpdate(float factor)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}
