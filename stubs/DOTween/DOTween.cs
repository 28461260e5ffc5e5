// Stand-in for DOTween: a small working replacement written from what the project calls. Every
// tween runs linearly; it plays from the next frame unless paused, and takes its start value when
// it starts (after its delay, or at its first Goto).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { Linear }

	public enum RotateMode { Fast }

	public class Tween
	{
		internal static readonly List<Tween> all = new List<Tween>();

		internal Transform target;
		internal float duration, delay, position;
		internal bool paused;
		int createdFrame;
		Func<Action<float>> starter;
		Action<float> apply;

		internal static Tweener Add(Transform target, float duration, Func<Action<float>> starter)
		{
			var tween = new Tweener { target = target, duration = duration, starter = starter, createdFrame = Time.frameCount };
			all.Add(tween);
			return tween;
		}

		/// <summary>Seconds played.</summary>
		public float Elapsed(bool includeLoops = true) { return position; }

		public float ElapsedPercentage() { return duration > 0f ? position / duration : 1f; }

		/// <summary>Moves the tween to that second, starting it if it has not started.</summary>
		public void Goto(float to)
		{
			if (target == null) return;
			if (apply == null) apply = starter();
			position = Mathf.Clamp(to, 0f, duration);
			apply(ElapsedPercentage());
		}

		/// <summary>One frame for every playing tween; a tween whose object is gone stops.</summary>
		internal static void UpdateAll()
		{
			foreach (Tween tween in all.ToList())
			{
				if (tween.target == null) all.Remove(tween);
				else if (!tween.paused && tween.createdFrame < Time.frameCount) Host.Guard(tween.Step);
			}
		}

		void Step()
		{
			if (delay > 0f)
			{
				delay -= Time.deltaTime;
				return;
			}
			if (apply == null) apply = starter();
			position = Mathf.Min(position + Time.deltaTime, duration);
			apply(ElapsedPercentage());
			if (position >= duration) all.Remove(this);
		}
	}

	public class Tweener : Tween { }

	public static class TweenSettingsExtensions
	{
		public static T Pause<T>(this T t) where T : Tween
		{
			t.paused = true;
			return t;
		}

		/// <summary>
		/// The ease is ignored in this stub, so every tween runs linearly, unlike DOTween, where
		/// SetEase changes the curve and tweens default to OutQuad.
		/// </summary>
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.delay = delay;
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform t, Vector3 endValue, float duration)
		{
			return Tween.Add(t, duration, () =>
			{
				Vector3 start = t.position;
				return f => t.position = Vector3.Lerp(start, endValue, f);
			});
		}

		public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Tween.Add(t, duration, () =>
			{
				Quaternion start = t.rotation;
				return f => t.rotation = Quaternion.Slerp(start, Quaternion.Euler(endValue), f);
			});
		}

		public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Tween.Add(t, duration, () =>
			{
				Quaternion start = t.localRotation;
				return f => t.localRotation = Quaternion.Slerp(start, Quaternion.Euler(endValue), f);
			});
		}

		public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration)
		{
			return Tween.Add(t, duration, () =>
			{
				float start = t.localPosition.y;
				return f => { Vector3 p = t.localPosition; p.y = Mathf.Lerp(start, endValue, f); t.localPosition = p; };
			});
		}

		public static Tweener DOScaleX(this Transform t, float endValue, float duration)
		{
			return Tween.Add(t, duration, () =>
			{
				float start = t.localScale.x;
				return f => { Vector3 s = t.localScale; s.x = Mathf.Lerp(start, endValue, f); t.localScale = s; };
			});
		}

		public static Tweener DOScaleY(this Transform t, float endValue, float duration)
		{
			return Tween.Add(t, duration, () =>
			{
				float start = t.localScale.y;
				return f => { Vector3 s = t.localScale; s.y = Mathf.Lerp(start, endValue, f); t.localScale = s; };
			});
		}
	}
}
