// Stand-in for NGUI's tweens and EventDelegate: small working replacements written from what the
// project calls. Tweens run linearly in the host's frame, after the Updates.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	Callback callback;

	/// <summary>Adds the callback unless the list already holds it; returns its entry.</summary>
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		EventDelegate entry = list.FirstOrDefault(e => e.callback != null && e.callback.Equals(callback));
		if (entry == null)
		{
			entry = new EventDelegate { callback = callback };
			list.Add(entry);
		}
		return entry;
	}

	/// <summary>Empties the entry so that it is not called again.</summary>
	public void Clear()
	{
		callback = null;
	}

	/// <summary>Runs the entries as the list stands now.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate entry in list.ToList())
		{
			if (entry.callback != null) entry.callback();
		}
	}
}

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float factor;
	bool forward = true;

	/// <summary>Plays on from where it is.</summary>
	public void Play(bool playForward = true)
	{
		forward = playForward;
		enabled = true;
	}

	/// <summary>Plays back the other way.</summary>
	public void Toggle()
	{
		Play(factor <= 0f);
	}

	/// <summary>One frame. At its end the tween disables itself, then runs onFinished.</summary>
	internal void Tick()
	{
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		factor = Mathf.Clamp01(factor + (forward ? step : -step));
		Sample(factor);
		if (forward ? factor >= 1f : factor <= 0f)
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected abstract void Sample(float f);

	/// <summary>The object's tweener of that kind, or a new one, restarted forward.</summary>
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tweener = go.GetComponent<T>() ?? go.AddComponent<T>();
		tweener.duration = duration;
		tweener.factor = 0f;
		tweener.Play(true);
		return tweener;
	}

	internal override Component Clone()
	{
		var clone = (UITweener)base.Clone();
		clone.onFinished = new List<EventDelegate>();
		return clone;
	}
}

public class TweenAlpha : UITweener
{
	public float from, to = 1f;

	protected override void Sample(float f) { GetComponent<UIWidget>().alpha = Mathf.Lerp(from, to, f); }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = Begin<TweenAlpha>(go, duration);
		tween.from = go.GetComponent<UIWidget>().alpha;
		tween.to = alpha;
		return tween;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from, to = Vector3.one;

	protected override void Sample(float f) { transform.localScale = Vector3.Lerp(from, to, f); }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = Begin<TweenScale>(go, duration);
		tween.from = go.transform.localScale;
		tween.to = scale;
		return tween;
	}
}

/// <summary>Tweens the local position.</summary>
public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Sample(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = Begin<TweenPosition>(go, duration);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		return tween;
	}
}

public class TweenRotation : UITweener
{
	public Quaternion from = Quaternion.identity, to = Quaternion.identity;

	protected override void Sample(float f) { transform.localRotation = Quaternion.Slerp(from, to, f); }

	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
	{
		TweenRotation tween = Begin<TweenRotation>(go, duration);
		tween.from = go.transform.localRotation;
		tween.to = rot;
		return tween;
	}
}

public class TweenHeight : UITweener
{
	public int from, to;

	protected override void Sample(float f) { GetComponent<UIWidget>().height = Mathf.RoundToInt(Mathf.Lerp(from, to, f)); }

	public static TweenHeight Begin(UIWidget widget, float duration, int height)
	{
		TweenHeight tween = Begin<TweenHeight>(widget.gameObject, duration);
		tween.from = widget.height;
		tween.to = height;
		return tween;
	}
}

public class TweenWidth : UITweener
{
	public int from, to;

	protected override void Sample(float f) { GetComponent<UIWidget>().width = Mathf.RoundToInt(Mathf.Lerp(from, to, f)); }

	public static TweenWidth Begin(UIWidget widget, float duration, int width)
	{
		TweenWidth tween = Begin<TweenWidth>(widget.gameObject, duration);
		tween.from = widget.width;
		tween.to = width;
		return tween;
	}
}
