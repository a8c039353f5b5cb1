// Stands in for DOTween (DG.Tweening): the DOTween class, its driver object and the tween settings and controls.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		internal static readonly List<Tween> tweens = new List<Tween>();
		static GameObject driver;

		public static Sequence Sequence() => Add(new Sequence());

		public static int Kill(object targetOrId, bool complete = false) => Each(targetOrId, t =>
		{
			if (complete) t.DoComplete();
			t.DoKill();
			return true;
		});

		public static int Play(object targetOrId) => Each(targetOrId, t => t.DoPlay());

		public static int Pause(object targetOrId) => Each(targetOrId, t => t.DoPause());

		// New tweens play at once; the hidden kept object that drives them is made on first use.
		internal static T Add<T>(T t) where T : Tween
		{
			Sync();
			if (driver == null)
			{
				driver = new GameObject("[DOTween]");
				driver.AddComponent<DOTweenComponent>();
				UnityEngine.Object.DontDestroyOnLoad(driver);
			}
			tweens.Add(t);
			return t;
		}

		// Engine.Reset destroys the driver along with everything else; the tweens it drove go with it.
		static void Sync()
		{
			if (driver != null) return;
			foreach (Tween t in tweens.ToArray()) t.DoKill();
		}

		static int Each(object targetOrId, Func<Tween, bool> action)
		{
			Sync();
			int n = 0;
			if (targetOrId == null) return 0;
			foreach (Tween t in tweens.ToArray())
				if (t.active && (targetOrId.Equals(t.id) || targetOrId.Equals(t.target)) && action(t)) n++;
			return n;
		}

		// Tweens made during this pass wait for the next frame.
		internal static void Update()
		{
			float scaled = Time.deltaTime, unscaled = Time.unscaledDeltaTime;
			foreach (Tween t in tweens.ToArray())
				if (t.active) t.Tick(t.isIndependentUpdate ? unscaled : scaled);
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween
		{
			if (t != null && t.active) t.autoKill = autoKillOnCompletion;
			return t;
		}

		public static T SetId<T>(this T t, object objectId) where T : Tween
		{
			if (t != null && t.active) t.id = objectId;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			if (t == null || !t.active || t.isSequenced) return t;
			t.loops = loops < -1 ? -1 : loops == 0 ? 1 : loops;
			t.loopType = loopType;
			return t;
		}

		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			if (t != null && t.active) t.ease = ease;
			return t;
		}

		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
		{
			if (t != null && t.active) t.isIndependentUpdate = isIndependentUpdate;
			return t;
		}

		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null && t.active) t.onStart = action;
			return t;
		}

		public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null && t.active) t.onPlay = action;
			return t;
		}

		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null && t.active) t.onUpdate = action;
			return t;
		}

		public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null && t.active) t.onStepComplete = action;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null && t.active) t.onComplete = action;
			return t;
		}

		public static Sequence Append(this Sequence s, Tween t) => s.Add(t, s.duration);

		public static Sequence Join(this Sequence s, Tween t) => s.Add(t, s.lastInsert);

		public static Sequence Insert(this Sequence s, float atPosition, Tween t) => s.Add(t, atPosition);

		public static T From<T>(this T t) where T : Tweener
		{
			if (t != null && t.active && !t.isFrom && !t.startupDone) t.SetFrom();
			return t;
		}
	}

	// Controls on killed tweens, null ones and ones nested in a sequence do nothing, as in DOTween's safe mode.
	public static class TweenExtensions
	{
		public static T Play<T>(this T t) where T : Tween
		{
			if (t != null && t.Controllable) t.DoPlay();
			return t;
		}

		public static T Pause<T>(this T t) where T : Tween
		{
			if (t != null && t.Controllable) t.DoPause();
			return t;
		}

		public static void TogglePause(this Tween t)
		{
			if (t == null || !t.Controllable) return;
			if (t.isPlaying) t.DoPause();
			else t.DoPlay();
		}

		// Back to the start values taken the first time it ran, then playing again.
		public static void Restart(this Tween t, bool includeDelay = true)
		{
			if (t == null || !t.Controllable) return;
			bool wasPaused = !t.isPlaying;
			t.DoRewind();
			if (!t.active) return;
			t.isPlaying = true;
			if (wasPaused && t.playedOnce) t.Call(t.onPlay);
		}

		public static void Kill(this Tween t)
		{
			if (t == null || !t.Controllable) return;
			t.DoKill();
		}

		public static bool IsPlaying(this Tween t) => t != null && t.active && t.isPlaying;
	}
}

namespace DG.Tweening.Core
{
	// The script on DOTween's hidden kept object: advances every tween once a frame.
	public class DOTweenComponent : MonoBehaviour
	{
		void Update()
		{
			DOTween.Update();
		}
	}
}
