// Stands in for DOTween (DG.Tweening): tweens, tweeners and sequences, their loops, callbacks and eases.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease { Linear, OutSine, InOutSine, InQuad, OutQuad, OutCubic, OutExpo, OutElastic, InBack, OutBack, OutBounce }
	public enum LoopType { Restart, Yoyo, Incremental }
	public enum RotateMode { Fast, FastBeyond360 }
	public enum PathType { Linear, CatmullRom }
	public enum PathMode { Ignore, Full3D }

	public abstract class Tween
	{
		internal bool active = true, isPlaying = true, playedOnce, startupDone, isComplete, autoKill = true, isIndependentUpdate, isSequenced;
		internal float duration, position, sequencedPosition, sequencedEnd;
		internal int loops = 1, completedLoops;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal object id;
		internal UnityEngine.Object target;
		internal TweenCallback onStart, onPlay, onUpdate, onStepComplete, onComplete;
		// Frame times add up in floats; an end missed by less than this still counts as reached.
		internal const float Slack = 1e-4f;

		internal float FullDuration => loops == -1 ? float.PositiveInfinity : duration * loops;
		internal bool Controllable => active && !isSequenced;

		// Takes the start values; false when the tween cannot run and must die.
		internal abstract bool Startup();
		// Sets the values for a position inside the current loop; true when the tween must die.
		internal abstract bool Apply(float prevPosition, float position, bool update);

		// Callbacks run as in DOTween's safe mode: an exception is logged and the tweens go on.
		internal void Call(TweenCallback c)
		{
			if (c == null) return;
			try { c(); }
			catch (Exception e) { Debug.LogException(e); }
		}

		// Places the tween at a position inside loop toLoops; true when it must be killed.
		internal bool Goto(float to, int toLoops, bool update)
		{
			if (!startupDone)
			{
				if (!Startup()) return true;
				startupDone = true;
			}
			if (!playedOnce && update)
			{
				playedOnce = true;
				Call(onStart);
				if (!active) return true;
				Call(onPlay);
				if (!active) return true;
			}
			float prev = position;
			int prevLoops = completedLoops;
			completedLoops = toLoops;
			bool wasComplete = isComplete;
			if (loops != -1) isComplete = completedLoops == loops;
			int steps = update && completedLoops > prevLoops ? completedLoops - prevLoops : 0;
			position = to > duration ? duration : to > 0 ? to : completedLoops > 0 || isComplete ? duration : 0;
			if (isPlaying) isPlaying = !isComplete;
			bool inverse = loops != 1 && loopType == LoopType.Yoyo && (position < duration ? completedLoops % 2 != 0 : completedLoops % 2 == 0);
			if (Apply(prev, inverse ? duration - position : position, update)) return true;
			Call(onUpdate);
			for (int i = 0; i < steps && active; i++) Call(onStepComplete);
			if (isComplete && !wasComplete) Call(onComplete);
			return autoKill && isComplete;
		}

		// Goes to a time counted over all loops, as a sequence does with its children.
		internal bool GotoTime(float to, bool update)
		{
			isPlaying = false;
			int l = duration <= 0 ? 1 : (int)Math.Floor(to / duration);
			float p = duration <= 0 ? 0 : to % duration;
			if (loops != -1 && l >= loops) { l = loops; p = duration; }
			else if (p >= duration) p = 0;
			return Goto(p, l, update);
		}

		internal void Tick(float dt)
		{
			if (!isPlaying || dt < 0.000001f) return;
			float to = position;
			int toLoops = completedLoops;
			bool wasEnd = to >= duration;
			if (duration <= 0) { to = 0; toLoops = loops == -1 ? completedLoops + 1 : loops; }
			else
			{
				to += dt;
				while (to >= duration - Slack && (loops == -1 || toLoops < loops)) { to -= duration; toLoops++; }
				if (wasEnd) toLoops--;
				if (loops != -1 && toLoops >= loops) to = duration;
			}
			if (Goto(to, toLoops, true)) DoKill();
		}

		internal bool DoPlay()
		{
			if (isPlaying || isComplete) return false;
			isPlaying = true;
			if (playedOnce) Call(onPlay);
			return true;
		}

		internal bool DoPause()
		{
			if (!isPlaying) return false;
			isPlaying = false;
			return true;
		}

		internal void DoRewind()
		{
			isPlaying = false;
			if ((position > 0 || completedLoops > 0 || !startupDone) && Goto(0, 0, false)) DoKill();
		}

		internal void DoComplete()
		{
			if (loops == -1 || isComplete) return;
			Goto(duration, loops, false);
			isPlaying = false;
		}

		internal void DoKill()
		{
			if (!active) return;
			active = isPlaying = false;
			DOTween.tweens.Remove(this);
			if (this is Sequence s) foreach (Tween c in s.children) c.active = false;
		}
	}

	public abstract class Tweener : Tween
	{
		internal bool isFrom;
		internal abstract void SetFrom();
	}

	// A tweener of one value read and written through a getter and a setter, like DOTween's TweenerCore.
	internal sealed class ValueTweener<T> : Tweener
	{
		readonly Func<T> get;
		readonly Action<T> set;
		readonly Func<T, T, float, T> lerp;
		T start, end;
		// Gives the end actually used from the start value, when it depends on it (rotations, paths, shakes).
		internal Func<T, T> endFrom;
		bool TargetGone => target == null;

		internal ValueTweener(UnityEngine.Object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp)
		{
			this.target = target;
			this.get = get;
			this.set = set;
			this.end = end;
			this.duration = duration;
			this.lerp = lerp;
		}

		internal override bool Startup()
		{
			if (TargetGone) return false;
			if (!isFrom)
			{
				start = get();
				if (endFrom != null) end = endFrom(start);
			}
			return true;
		}

		// From(): the given end becomes the start, set at once; the current value becomes the end.
		internal override void SetFrom()
		{
			isFrom = true;
			start = end;
			end = get();
			set(start);
		}

		internal override bool Apply(float prevPosition, float position, bool update)
		{
			if (TargetGone) return true;
			int k = loopType == LoopType.Incremental ? (isComplete ? completedLoops - 1 : completedLoops) : 0;
			set(lerp(start, end, k + Eases.Evaluate(ease, duration > 0 ? position / duration : 1)));
			return false;
		}
	}

	public sealed class Sequence : Tween
	{
		internal readonly List<Tween> children = new List<Tween>();
		internal float lastInsert;

		internal Sequence()
		{
			ease = Ease.Linear;
		}

		internal Sequence Add(Tween t, float at)
		{
			if (!active || t == null || !t.Controllable || t == this) return this;
			DOTween.tweens.Remove(t);
			t.isSequenced = true;
			t.autoKill = t.isPlaying = false;
			if (t.loops == -1) t.loops = 1;
			lastInsert = t.sequencedPosition = at;
			t.sequencedEnd = at + t.FullDuration;
			if (t.sequencedEnd > duration) duration = t.sequencedEnd;
			children.Add(t);
			return this;
		}

		internal override bool Startup()
		{
			if (children.Count == 0 && onStart == null && onPlay == null && onUpdate == null && onStepComplete == null && onComplete == null)
				return false;
			List<Tween> sorted = children.OrderBy(c => c.sequencedPosition).ToList();
			children.Clear();
			children.AddRange(sorted);
			return true;
		}

		// Moves every child the span from..to crosses, forwards in start order or backwards in reverse;
		// a child whose target is gone leaves the sequence, which goes on.
		internal override bool Apply(float from, float to, bool update)
		{
			if (to >= from)
			{
				for (int i = 0; i < children.Count; i++)
				{
					Tween c = children[i];
					if (c.sequencedPosition > to + Slack || (c.sequencedPosition > 0 ? c.sequencedEnd <= from + Slack : c.sequencedEnd < from)) continue;
					float at = Math.Max(0, to - c.sequencedPosition);
					if (to >= c.sequencedEnd - Slack) at = Math.Max(at, c.FullDuration);
					if (c.GotoTime(at, update)) { c.active = false; children.RemoveAt(i--); }
					if (!active) return true;
				}
			}
			else
			{
				for (int i = children.Count - 1; i >= 0; i--)
				{
					Tween c = children[i];
					if (c.sequencedEnd < to || c.sequencedPosition > from || !c.startupDone) continue;
					if (c.GotoTime(Math.Max(0, to - c.sequencedPosition), update)) { c.active = false; children.RemoveAt(i); }
					if (!active) return true;
				}
			}
			return false;
		}
	}

	internal static class Eases
	{
		const float Back = 1.70158f;

		internal static float Evaluate(Ease ease, float x)
		{
			switch (ease)
			{
				case Ease.Linear: return x;
				case Ease.OutSine: return (float)Math.Sin(x * Math.PI / 2);
				case Ease.InOutSine: return (float)(-0.5 * (Math.Cos(Math.PI * x) - 1));
				case Ease.InQuad: return x * x;
				case Ease.OutQuad: return -x * (x - 2);
				case Ease.OutCubic: x -= 1; return x * x * x + 1;
				case Ease.OutExpo: return x >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * x);
				case Ease.InBack: return x * x * ((Back + 1) * x - Back);
				case Ease.OutBack: x -= 1; return x * x * ((Back + 1) * x + Back) + 1;
				case Ease.OutElastic:
					if (x <= 0 || x >= 1) return x <= 0 ? 0 : 1;
					const double period = 0.3;
					double s = period / (2 * Math.PI) * Math.Asin(1 / Back);
					return (float)(Back * Math.Pow(2, -10 * x) * Math.Sin((x - s) * 2 * Math.PI / period) + 1);
				case Ease.OutBounce:
					if (x < 1 / 2.75f) return 7.5625f * x * x;
					if (x < 2 / 2.75f) { x -= 1.5f / 2.75f; return 7.5625f * x * x + 0.75f; }
					if (x < 2.5f / 2.75f) { x -= 2.25f / 2.75f; return 7.5625f * x * x + 0.9375f; }
					x -= 2.625f / 2.75f;
					return 7.5625f * x * x + 0.984375f;
			}
			return x;
		}
	}
}
