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
	public Vector3 from;
	public Vector3 to;
	private float m_Elapsed;

	// The tweened value, moved from its current value to the target.
	protected abstract Vector3 value { get; set; }

	protected static T Begin<T>(GameObject go, float duration, Vector3 target) where T : UITweener
	{
		T tween = go.GetComponent<T>();
		if (tween == null)
			tween = go.AddComponent<T>();
		tween.duration = duration;
		tween.m_Elapsed = 0;
		tween.method = Method.Linear;
		tween.enabled = true;
		tween.from = tween.value;
		tween.to = target;
		return tween;
	}

	void Update()
	{
		m_Elapsed += Time.deltaTime;
		float t = duration > 0 ? System.Math.Min(1.0f, m_Elapsed / duration) : 1.0f;
		if (method == Method.EaseIn)
			t = t * t;
		else if (method == Method.EaseOut)
			t = 1 - (1 - t) * (1 - t);
		else if (method == Method.EaseInOut)
			t = t * t * (3 - 2 * t);
		value = Vector3.Lerp(from, to, t);
		if (m_Elapsed >= duration)
			enabled = false;
	}
}

public class TweenScale : UITweener
{
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		return Begin<TweenScale>(go, duration, scale);
	}

	protected override Vector3 value
	{
		get { return transform.localScale; }
		set { transform.localScale = value; }
	}
}

public class TweenPosition : UITweener
{
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		return Begin<TweenPosition>(go, duration, pos);
	}

	protected override Vector3 value
	{
		get { return transform.localPosition; }
		set { transform.localPosition = value; }
	}
}
