// Stands in for DOTween (DG.Tweening): the shortcut methods on Unity objects that the scripts call.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
			Tw.To(target, () => target.position, v => target.position = v, endValue, duration, Tw.Vec3);

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) =>
			Tw.To(target, () => target.localPosition.x, x => { Vector3 p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration, Tw.Float(false));

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) =>
			Tw.To(target, () => target.localPosition.y, y => { Vector3 p = target.localPosition; p.y = y; target.localPosition = p; }, endValue, duration, Tw.Float(false));

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
			Tw.To(target, () => target.localScale, v => target.localScale = v, endValue, duration, Tw.Vec3);

		public static Tweener DOScale(this Transform target, float endValue, float duration) =>
			target.DOScale(new Vector3(endValue, endValue, endValue), duration);

		// Euler angles; Fast takes the shortest way round, FastBeyond360 turns the whole difference.
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			ValueTweener<Vector3> t = new ValueTweener<Vector3>(target, () => target.eulerAngles, v => target.rotation = Quaternion.Euler(v), endValue, duration, Tw.Vec3);
			if (mode == RotateMode.Fast)
				t.endFrom = s => s + new Vector3(Tw.Wrap(endValue.x - s.x), Tw.Wrap(endValue.y - s.y), Tw.Wrap(endValue.z - s.z));
			return DOTween.Add(t);
		}

		public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
		{
			int n = Math.Max(2, (int)(vibrato * duration));
			Vector3[] offsets = new Vector3[n];
			for (int i = 0; i < n - 1; i++)
			{
				float f = 1 - i / (float)n;
				offsets[i] = i == 0 ? punch : i % 2 != 0 ? punch * (-f * elasticity) : punch * f;
			}
			return Tw.Offsets(target, () => target.localScale, v => target.localScale = v, offsets, duration);
		}

		/// <summary>
		/// The randomness argument is ignored here: each axis of each offset is drawn on its own
		/// within strength, while DOTween uses randomness to set how random each shake's direction
		/// is, with 0 shaking along a single direction.
		/// </summary>
		public static Tweener DOShakeScale(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90) =>
			Tw.Offsets(target, () => target.localScale, v => target.localScale = v, Tw.Shake(duration, strength, vibrato), duration);

		/// <summary>
		/// pathMode and gizmoColor are not used here, while DOTween uses gizmoColor to draw the
		/// path as a gizmo while the tween runs.
		/// </summary>
		public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
		{
			List<Vector3> points = new List<Vector3>();
			List<float> lengths = new List<float>();
			ValueTweener<float> t = new ValueTweener<float>(target, () => 0f, p => target.position = Tw.Along(points, lengths, p), 1f, duration, Tw.Float(false));
			t.endFrom = s =>
			{
				Tw.BuildPath(target.position, path, pathType == PathType.CatmullRom ? Math.Max(1, resolution) : 1, points, lengths);
				return 1f;
			};
			return DOTween.Add(t);
		}

		public static Tweener DOFieldOfView(this Camera target, float endValue, float duration) =>
			Tw.To(target, () => target.fieldOfView, v => target.fieldOfView = v, endValue, duration, Tw.Float(false));

		/// <summary>
		/// The randomness argument is ignored here too, so the shake directions are fully random
		/// whatever value is given, unlike DOTween.
		/// </summary>
		public static Tweener DOShakeRotation(this Camera target, float duration, float strength = 90, int vibrato = 10, float randomness = 90)
		{
			Vector3[] offsets = Tw.Shake(duration, new Vector3(strength, strength, strength), vibrato);
			return Tw.Offsets(target, () => target.transform.localEulerAngles, v => target.transform.localRotation = Quaternion.Euler(v), offsets, duration);
		}
	}

	public static class DOTweenModuleUI
	{
		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
			Tw.To(target, () => target.alpha, a => target.alpha = a, endValue, duration, Tw.Float(false));

		public static Tweener DOColor(this Text target, Color endValue, float duration) =>
			Tw.To(target, () => target.color, c => target.color = c, endValue, duration,
				(a, b, k) => new Color(a.r + (b.r - a.r) * k, a.g + (b.g - a.g) * k, a.b + (b.b - a.b) * k, a.a + (b.a - a.a) * k));

		public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) =>
			Tw.To(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration,
				(a, b, k) => { Vector2 v = a + (b - a) * k; return snapping ? new Vector2(Mathf.Round(v.x), Mathf.Round(v.y)) : v; });

		public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration) =>
			Tw.To(target, () => target.anchoredPosition.x, x => { Vector2 p = target.anchoredPosition; p.x = x; target.anchoredPosition = p; }, endValue, duration, Tw.Float(false));

		public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false) =>
			Tw.To(target, () => target.anchoredPosition.y, y => { Vector2 p = target.anchoredPosition; p.y = y; target.anchoredPosition = p; }, endValue, duration, Tw.Float(snapping));
	}

	internal static class Tw
	{
		internal static Tweener To<T>(UnityEngine.Object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp) =>
			DOTween.Add(new ValueTweener<T>(target, get, set, end, duration, lerp));

		internal static Func<float, float, float, float> Float(bool snap) =>
			(a, b, k) => snap ? Mathf.Round(a + (b - a) * k) : a + (b - a) * k;

		internal static Vector3 Vec3(Vector3 a, Vector3 b, float k) => a + (b - a) * k;

		// An angle difference brought into -180..180.
		internal static float Wrap(float d) => ((d % 360) + 540) % 360 - 180;

		// Random offsets within strength, shrinking, ending at zero.
		internal static Vector3[] Shake(float duration, Vector3 strength, int vibrato)
		{
			int n = Math.Max(2, (int)(vibrato * duration));
			Vector3[] offsets = new Vector3[n];
			for (int i = 0; i < n - 1; i++)
			{
				float f = 1 - i / (float)n;
				offsets[i] = new UnityEngine.Vector3(strength.x * Random.Range(-1f, 1f), strength.y * Random.Range(-1f, 1f), strength.z * Random.Range(-1f, 1f)) * f;
			}
			return offsets;
		}

		// Punches and shakes: legs from one offset to the next around the value at the start, each eased
		// OutQuad; the later legs last longer.
		internal static Tweener Offsets(UnityEngine.Object target, Func<Vector3> get, Action<Vector3> set, Vector3[] offsets, float duration)
		{
			int n = offsets.Length;
			float[] ends = new float[n];
			float sum = 0;
			for (int i = 0; i < n; i++) ends[i] = sum += i + 1;
			for (int i = 0; i < n; i++) ends[i] /= sum;
			UnityEngine.Vector3 origin = default;
			ValueTweener<float> t = new ValueTweener<float>(target, () => 0f, p =>
			{
				int i = 0;
				while (i < n - 1 && p > ends[i]) i++;
				float a = i == 0 ? 0 : ends[i - 1];
				UnityEngine.Vector3 from = i == 0 ? UnityEngine.Vector3.zero : offsets[i - 1];
				set(origin + from + (offsets[i] - from) * Eases.Evaluate(Ease.OutQuad, Mathf.Clamp01((p - a) / (ends[i] - a))));
			}, 1f, duration, Float(false));
			t.ease = Ease.Linear;
			t.endFrom = s => { origin = get(); return 1f; };
			return DOTween.Add(t);
		}

		// Samples the path from the start through the waypoints, with the length travelled up to each sample.
		internal static void BuildPath(Vector3 start, Vector3[] path, int resolution, List<Vector3> points, List<float> lengths)
		{
			List<Vector3> w = new List<Vector3> { start };
			w.AddRange(path);
			int last = w.Count - 1;
			points.Clear();
			lengths.Clear();
			points.Add(start);
			lengths.Add(0);
			for (int i = 0; i < last; i++)
			{
				Vector3 p0 = i > 0 ? w[i - 1] : w[0] * 2 - w[1], p1 = w[i], p2 = w[i + 1], p3 = i + 2 <= last ? w[i + 2] : w[last] * 2 - w[last - 1];
				for (int j = 1; j <= resolution; j++)
				{
					float u = j / (float)resolution, u2 = u * u, u3 = u2 * u;
					Vector3 q = resolution == 1 ? p2 : (p1 * 2 + (p2 - p0) * u + (p0 * 2 - p1 * 5 + p2 * 4 - p3) * u2 + (p1 * 3 - p0 - p2 * 3 + p3) * u3) * 0.5f;
					lengths.Add(lengths[lengths.Count - 1] + (q - points[points.Count - 1]).magnitude);
					points.Add(q);
				}
			}
		}

		// The point a share p of the path's length along it, so the move keeps an even speed.
		internal static Vector3 Along(List<Vector3> points, List<float> lengths, float p)
		{
			float total = lengths[lengths.Count - 1], at = Mathf.Clamp01(p) * total;
			int i = 1;
			while (i < points.Count - 1 && lengths[i] < at) i++;
			float span = lengths[i] - lengths[i - 1];
			return span <= 0 ? points[i] : points[i - 1] + (points[i] - points[i - 1]) * ((at - lengths[i - 1]) / span);
		}
	}
}
