// Stands in for Unity's Animator, RuntimeAnimatorController, AnimatorStateInfo and AnimationEvent; the host gives the clip data.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationEvent
	{
		public float time { get; set; }
		public string functionName { get; set; } = "";
	}

	public struct AnimatorStateInfo
	{
		internal int fullPathHash;
		public int shortNameHash { get; internal set; }
		public float normalizedTime { get; internal set; }
		public float length { get; internal set; }
		public bool IsName(string name) { int h = Animator.StringToHash(name); return h == shortNameHash || h == fullPathHash; }
	}

	// What the controller asset and its clips would hold: states, the triggers that enter them, their events and motions.
	public class RuntimeAnimatorController : Object
	{
		internal sealed class State
		{
			public string name;
			public float length;
			public AnimationEvent[] events;
			public bool moves;
			public Vector3 from, to;
		}

		internal readonly Dictionary<string, State> states = new Dictionary<string, State>();
		internal readonly Dictionary<int, State> triggers = new Dictionary<int, State>();
		internal State entry;

		// SetTrigger(trigger) enters state (trigger null: the state the animator starts in); events are sent at their time.
		public RuntimeAnimatorController AddState(string trigger, string state, float length, params AnimationEvent[] events)
		{
			if (!states.TryGetValue(state, out State s))
				states[state] = s = new State { name = state };
			s.length = length;
			s.events = (AnimationEvent[])(events ?? new AnimationEvent[0]).Clone();
			System.Array.Sort(s.events, (x, y) => x.time.CompareTo(y.time));
			if (trigger == null) entry = s;
			else triggers[Animator.StringToHash(trigger)] = s;
			return this;
		}

		// While in state the object's localPosition moves straight from fromLocal to toLocal over the state's length.
		public RuntimeAnimatorController AddMotion(string state, Vector3 fromLocal, Vector3 toLocal)
		{
			State s = states[state];
			s.moves = true;
			s.from = fromLocal;
			s.to = toLocal;
			return this;
		}
	}

	public class Animator : Behaviour
	{
		[SerializeField] RuntimeAnimatorController m_Controller;
		RuntimeAnimatorController.State current, next;
		float time, firedUpTo;
		int lastFrame = -2;

		static Animator() { Engine.PreLateUpdate += TickAll; }

		public float speed { get; set; } = 1f;

		public RuntimeAnimatorController runtimeAnimatorController
		{
			get { return m_Controller; }
			set { m_Controller = value; current = next = null; lastFrame = -2; }
		}

		public Animator AddState(string trigger, string state, float length, params AnimationEvent[] events)
		{
			if (m_Controller == null) runtimeAnimatorController = new RuntimeAnimatorController();
			m_Controller.AddState(trigger, state, length, events);
			return this;
		}

		public Animator AddMotion(string state, Vector3 fromLocal, Vector3 toLocal)
		{
			m_Controller.AddMotion(state, fromLocal, toLocal);
			return this;
		}

		public static int StringToHash(string name)
		{
			uint c = 0xFFFFFFFF;
			foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name))
			{
				c ^= b;
				for (int k = 0; k < 8; k++) c = (c >> 1) ^ (0xEDB88320u & (0u - (c & 1u)));
			}
			return (int)~c;
		}

		// An animator that is not playing ignores triggers, as Unity's does. Simpler than Unity: a trigger no state
		// answers is dropped, and of several triggers set before the animator's update the last one wins.
		public void SetTrigger(string name) { SetTrigger(StringToHash(name)); }

		public void SetTrigger(int id)
		{
			if (isActiveAndEnabled && m_Controller != null && m_Controller.triggers.TryGetValue(id, out var s)) next = s;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			if (current == null) return default;
			return new AnimatorStateInfo
			{
				shortNameHash = StringToHash(current.name),
				fullPathHash = StringToHash("Base Layer." + current.name),
				length = current.length,
				normalizedTime = current.length > 0f ? time / current.length : 1f
			};
		}

		static void TickAll()
		{
			foreach (Animator a in Object.FindObjectsOfType<Animator>())
			{
				try { if (a && a.isActiveAndEnabled) a.Tick(); }
				catch (System.Exception e) { Debug.LogException(e); }
			}
		}

		void Enter(RuntimeAnimatorController.State s) { current = s; time = 0f; firedUpTo = -1f; }

		void Tick()
		{
			if (m_Controller == null) return;
			// An animator that was inactive or disabled starts again from its entry state, as Unity's does.
			if (lastFrame != Time.frameCount - 1 || current == null) Enter(m_Controller.entry);
			lastFrame = Time.frameCount;
			if (next != null) { Enter(next); next = null; }
			var s = current;
			if (s == null) return;
			time += Time.deltaTime * speed;
			if (s.moves) transform.localPosition = Vector3.Lerp(s.from, s.to, s.length > 0f ? time / s.length : 1f);
			float from = firedUpTo, to = firedUpTo = time;
			foreach (AnimationEvent e in s.events)
			{
				if (current != s || !isActiveAndEnabled) break;
				if (e.time > from && e.time <= to) Send(e);
			}
		}

		void Send(AnimationEvent e)
		{
			foreach (MonoBehaviour m in GetComponents<MonoBehaviour>())
				if (Engine.Method(m.GetType(), e.functionName) != null)
				{
					gameObject.SendMessage(e.functionName, SendMessageOptions.DontRequireReceiver);
					return;
				}
			Debug.LogError("AnimationEvent '" + e.functionName + "' on state '" + current.name + "' has no receiver! Are you missing a component?");
		}
	}
}
