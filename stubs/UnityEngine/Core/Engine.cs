// Stands in for Unity's player loop: frames, script messages, coroutines, Invoke, destruction, scene loads, Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>What Unity's player does around the scripts, driven by the host and the tests.</summary>
	public static class Engine
	{
		/// <summary>
		/// Each Step lasts exactly 1/30 s of unscaled time in this stub. In Unity, deltaTime is the
		/// measured length of the frame.
		/// </summary>
		const float FixedStep = 1f / 30f;
		public static List<Exception> Exceptions { get; } = new List<Exception>();
		public static Action<LogType, string> LogSink { get; set; } = (type, text) => Console.WriteLine(type == LogType.Log ? text : $"{type}: {text}");
		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested { get; internal set; }

		internal static event Action PreLateUpdate, PostLateUpdate;

		internal class Invocation { public MonoBehaviour owner; public string method; public double due, rate; public bool cancelled; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> running = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<(Object obj, double at)> toDestroy = new List<(Object, double)>();
		internal static readonly Dictionary<int, (string name, Action builder)> scenes = new Dictionary<int, (string, Action)>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static int pendingLoad = -1;
		internal static Scene activeScene = new Scene(-1, "");
		static int hold; // while a scene builder or a clone runs, messages wait

		public static void Reset(string dataPath)
		{
			foreach (GameObject go in objects) Kill(go);
			objects.Clear(); behaviours.Clear(); running.Clear(); invokes.Clear(); toDestroy.Clear(); loads.Clear();
			pendingLoad = -1; hold = 0;
			Input.pressed.Clear(); Input.down.Clear();
			Time.Reset();
			// Each reset seeds Random with 0, so runs repeat the same sequence. Unity seeds it
			// differently on each launch.
			Random.InitState(0);
			activeScene = new Scene(-1, "");
			Exceptions.Clear();
			QuitRequested = false;
			Application.persistentDataPath = dataPath;
			Directory.CreateDirectory(dataPath);
			PlayerPrefs.Load();
		}

		public static void RegisterScene(int buildIndex, string name, Action builder) => scenes[buildIndex] = (name, builder);

		/// <summary>An object kept outside every scene: never found, its scripts get no messages; Instantiate clones it.</summary>
		public static GameObject CreatePrefab(string name) => new GameObject(name) { prefab = true };

		public static void PressKey(KeyCode key) => Input.pressed.Add(key);

		public static void SetPaused(bool paused)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.live && !mb.destroyed) Call(mb, "OnApplicationPause", paused);
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Ceiling(seconds / FixedStep - 1e-3); n > 0; n--) Step();
		}

		public static void Step()
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = FixedStep;
			Time.deltaTime = FixedStep * Time.timeScale;
			Time.now += Time.deltaTime;
			(Input.down, Input.pressed) = (Input.pressed, Input.down);
			Input.pressed.Clear();

			foreach (AsyncOperation op in loads.ToArray())
			{
				// Loads advance on fixed frames in this stub: progress rises by 0.3 a frame up to
				// 0.9. The scene loads on a later frame once activation is allowed. In Unity,
				// progress follows the real loading.
				if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.3f);
				else if (op.allowSceneActivation) { loads.Remove(op); LoadNow(op.sceneIndex); op.progress = 1f; op.isDone = true; }
			}
			if (pendingLoad >= 0) { int i = pendingLoad; pendingLoad = -1; LoadNow(i); }

			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.live && !mb.started)
				{
					mb.started = true;
					if (Call(mb, "Start") is IEnumerator e) StartCoroutine(mb, e);
				}
			// Step sends Update and LateUpdate but no FixedUpdate, unlike Unity, which calls
			// FixedUpdate on its fixed timestep.
			Message("Update");

			foreach (Coroutine co in running.ToArray())
				if (!co.done && co.waitFor is not WaitForEndOfFrame && Ready(co)) Advance(co);

			foreach (Invocation inv in invokes.ToArray())
			{
				if (inv.cancelled || Time.now < inv.due - Time.Slack) continue;
				if (inv.owner.destroyed) { inv.cancelled = true; continue; }
				if (inv.rate > 0f) inv.due += inv.rate; else inv.cancelled = true;
				MethodInfo m = Method(inv.owner.GetType(), inv.method);
				if (m == null || m.GetParameters().Length > 0) Debug.LogError($"Trying to Invoke method: {inv.owner.GetType().Name}.{inv.method} couldn't be called.");
				else Invoke(inv.owner, m, null);
			}
			invokes.RemoveAll(i => i.cancelled);

			Hook(PreLateUpdate);
			Message("LateUpdate");
			Hook(PostLateUpdate);

			foreach (Coroutine co in running.ToArray())
				if (!co.done && co.waitFor is WaitForEndOfFrame) Advance(co);
			running.RemoveAll(c => c.done);

			var due = toDestroy.Where(d => d.at <= Time.now + Time.Slack).ToList();
			toDestroy.RemoveAll(d => d.at <= Time.now + Time.Slack);
			foreach (var (obj, _) in due)
			{
				if (obj.destroyed) continue;
				if (obj is GameObject go) DestroyNow(go);
				else if (obj is Component c) DestroyNow(c);
				else obj.destroyed = true;
			}
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
		}

		static void Hook(Action hook)
		{
			foreach (Action a in hook?.GetInvocationList() ?? Array.Empty<Delegate>())
				try { a(); }
				catch (Exception e) { Debug.LogException(e); }
		}

		static void Message(string name)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.live && mb.started && !mb.destroyed) Call(mb, name);
		}

		// ---- objects ----

		internal static GameObject[] Live() => objects.Where(g => !g.destroyed && g.activeInHierarchy && !g.root.prefab).ToArray();

		static List<GameObject> Tree(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform c in go.transform.children.ToArray()) Tree(c.gameObject, into);
			return into;
		}

		internal static void RefreshTree(GameObject go)
		{
			foreach (GameObject g in Tree(go, new List<GameObject>()))
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour mb) Refresh(mb);
		}

		// Sends Awake/OnEnable/OnDisable as the behaviour's state now asks, and stops coroutines on inactive objects.
		internal static void Refresh(MonoBehaviour mb)
		{
			if (hold > 0 || mb.destroyed || mb.gameObject.root.prefab) return;
			GameObject go = mb.gameObject;
			if (!go.activeInHierarchy) mb.StopAllCoroutines();
			else if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
				if (mb.destroyed) return;
			}
			bool on = mb.awoken && mb.enabled && go.activeInHierarchy;
			if (on && !mb.live) { mb.live = true; Call(mb, "OnEnable"); }
			else if (!on && mb.live) { mb.live = false; Call(mb, "OnDisable"); }
		}

		internal static Component Add(GameObject go, Type type)
		{
			if (go.destroyed) return null;
			if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
			{
				Debug.LogError($"AddComponent asking for invalid type '{type.Name}'");
				return null;
			}
			if (typeof(Transform).IsAssignableFrom(type))
			{
				if (type.IsInstanceOfType(go.t)) return go.t;
				var rt = new RectTransform { go = go };
				rt.TakeOver(go.t);
				go.t.destroyed = true;
				go.components[0] = go.t = rt;
				return rt;
			}
			// Only the first type named by each RequireComponent is added here. Unity also adds
			// the second and third.
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (r.m_Type0 != null && go.GetComponent(r.m_Type0) == null) Add(go, r.m_Type0);
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = go;
			go.components.Add(c);
			if (c is MonoBehaviour mb) { behaviours.Add(mb); Refresh(mb); }
			return c;
		}

		static void Kill(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) Kill(c);
		}

		static void Kill(Component c)
		{
			c.destroyed = true;
			if (c is MonoBehaviour mb)
			{
				mb.StopAllCoroutines();
				invokes.RemoveAll(i => ReferenceEquals(i.owner, mb) && (i.cancelled = true));
			}
		}

		internal static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			List<GameObject> tree = Tree(go, new List<GameObject>());
			var scripts = tree.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour mb in scripts)
				if (mb.live && !mb.destroyed) { mb.live = false; Call(mb, "OnDisable"); }
			foreach (MonoBehaviour mb in scripts)
				if (mb.awoken && !mb.destroyed) Call(mb, "OnDestroy");
			if (go.destroyed) return;
			go.transform.parentT?.children.Remove(go.transform);
			foreach (GameObject g in tree) Kill(g);
		}

		internal static void DestroyNow(Component c)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour mb)
			{
				if (mb.live) { mb.live = false; Call(mb, "OnDisable"); }
				if (mb.awoken) Call(mb, "OnDestroy");
			}
			if (c.destroyed) return;
			c.gameObject.components.Remove(c);
			Kill(c);
		}

		// ---- scenes ----

		static void LoadNow(int index)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.kept && !go.prefab) DestroyNow(go);
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			var (name, builder) = scenes[index];
			activeScene = new Scene(index, name);
			hold++;
			try { builder?.Invoke(); }
			catch (Exception e) { Debug.LogException(e); }
			finally { hold--; }
			foreach (MonoBehaviour mb in behaviours.ToArray()) Refresh(mb);
		}

		// ---- messages ----

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1)
					.OrderBy(m => m.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = found;
		}

		internal static object Call(MonoBehaviour mb, string name, object arg = null)
		{
			MethodInfo m = Method(mb.GetType(), name);
			return m == null ? null : Invoke(mb, m, arg);
		}

		static object Invoke(object target, MethodInfo m, object arg)
		{
			object[] args = null;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				if (arg == null) arg = pt.IsValueType ? Activator.CreateInstance(pt) : null;
				else if (!pt.IsInstanceOfType(arg))
				{
					if (!(arg is IConvertible) || !pt.IsPrimitive)
					{
						Debug.LogError($"Failed to call function {m.Name} of class {target.GetType().Name}: the argument doesn't fit.");
						return null;
					}
					arg = Convert.ChangeType(arg, pt);
				}
				args = new[] { arg };
			}
			try { return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
			catch (Exception e) { Debug.LogException(e); return null; }
		}

		internal static void Send(GameObject go, string name, object value, SendMessageOptions options)
		{
			bool found = false;
			if (!go.destroyed && go.activeInHierarchy)
				foreach (Component c in go.components.ToArray())
				{
					if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
					MethodInfo m = Method(mb.GetType(), name);
					if (m == null) continue;
					found = true;
					Invoke(mb, m, value);
				}
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError($"SendMessage {name} has no receiver!");
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) { Debug.LogError("Coroutine continue failure: routine is null"); return null; }
			if (mb.destroyed || !mb.gameObject.activeInHierarchy)
			{
				Debug.LogError($"Coroutine couldn't be started because the the game object '{mb.name}' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = mb };
			co.stack.Push(routine);
			mb.coroutines.Add(co);
			running.Add(co);
			Advance(co);
			return co;
		}

		static bool Ready(Coroutine co) => co.waitFor switch
		{
			WaitForSeconds _ => Time.now >= co.waitUntil - Time.Slack && Time.frameCount > co.waitFrame,
			Coroutine c => c.done,
			AsyncOperation op => op.isDone,
			_ => Time.frameCount > co.waitFrame,
		};

		static void Advance(Coroutine co)
		{
			co.waitFor = null;
			while (!co.done)
			{
				if (co.stack.Count == 0) { co.done = true; co.owner.coroutines.Remove(co); return; }
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); co.Stop(); co.owner.coroutines.Remove(co); return; }
				if (co.done) return;
				if (!more) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator inner) { co.stack.Push(inner); continue; }
				co.waitFor = y;
				co.waitFrame = Time.frameCount;
				if (y is WaitForSeconds w) co.waitUntil = Time.now + w.seconds;
				return;
			}
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			// Only GameObjects and Components can be cloned in this stub. Unity's Instantiate also
			// copies other Objects, such as ScriptableObjects.
			if (src == null) throw new NotSupportedException("Instantiate clones GameObjects and Components only.");
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root;
			hold++;
			try
			{
				root = CloneTree(src, map);
				foreach (var pair in map.ToArray())
					if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map, 0);
			}
			finally { hold--; }
			root.name = src.name + "(Clone)";
			RefreshTree(root);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name) { active = src.active, tag = src.tag };
			if (src.transform is RectTransform) Add(go, typeof(RectTransform));
			go.t.lp = src.t.lp; go.t.lr = src.t.lr; go.t.ls = src.t.ls;
			map[src] = go;
			map[src.t] = go.t;
			foreach (Component c in src.components.Skip(1))
			{
				if (c.destroyed) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.go = go;
				go.components.Add(copy);
				if (copy is Behaviour b) b.on = ((Behaviour)c).on;
				if (copy is MonoBehaviour mb) behaviours.Add(mb);
				map[c] = copy;
			}
			foreach (Transform child in src.t.children)
			{
				GameObject g = CloneTree(child.gameObject, map);
				g.t.parentT = go.t;
				go.t.children.Add(g.t);
			}
			return go;
		}

		static readonly Type[] bases = { typeof(MonoBehaviour), typeof(Behaviour), typeof(Component), typeof(Object), typeof(object) };

		// Copies what Unity serializes (public or [SerializeField] fields of serializable types); stand-ins' own types copy every field.
		static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
		{
			for (Type t = src.GetType(); t != null && Array.IndexOf(bases, t) < 0; t = t.BaseType)
			{
				bool all = t.Assembly == typeof(Engine).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (all || Serialized(f)) f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
			}
		}

		static bool Serialized(FieldInfo f) =>
			!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Serializable(f.FieldType);

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]);
			if (t.IsValueType && t.Namespace == "UnityEngine") return true;
			return Plain(t);
		}

		static bool Plain(Type t) => (t.IsDefined(typeof(SerializableAttribute), false) || t.IsSubclassOf(typeof(Events.UnityEventBase))) && !typeof(Delegate).IsAssignableFrom(t)
			&& !t.IsAbstract && !t.IsGenericType && !(t.Namespace ?? "").StartsWith("System");

		static object CopyValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null) return null;
			Type t = v.GetType();
			if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
			// Values nested deeper than ten levels are shared with the original rather than
			// copied. Unity instead stops serializing past a depth of ten.
			if (t.IsPrimitive || t.IsEnum || v is string || depth > 10) return v;
			if (v is Delegate d) return d.Target != null && map.TryGetValue(d.Target, out object target) && d.GetInvocationList().Length == 1
				? Delegate.CreateDelegate(t, target, d.Method) : d;
			if (v is Array a && t.GetArrayRank() == 1)
			{
				var copy = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var copy = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) copy.Add(CopyValue(e, map, depth + 1));
				return copy;
			}
			if (!Plain(t)) return v;
			object n = t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) == null
				? RuntimeHelpers.GetUninitializedObject(t) : Activator.CreateInstance(t, true);
			CopyFields(v, n, map, depth + 1);
			return n;
		}
	}
}
