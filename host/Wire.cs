// Scene building: makes objects and fills what a scene file's inspector values would hold.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

static class Wire
{
	static readonly List<GameObject> made = new List<GameObject>();
	static readonly Assembly game = typeof(PlayerDataManager).Assembly;

	// Starts a scene (or the prefab set): the objects made from here on are filled together.
	public static void Begin() => made.Clear();

	public static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
	{
		var go = new GameObject(name);
		return Track(go, parent, tag, active);
	}

	public static GameObject Track(GameObject go, GameObject parent = null, string tag = null, bool active = true)
	{
		if (parent != null) go.transform.SetParent(parent.transform, false);
		if (parent != null && parent.transform is RectTransform) go.AddComponent<RectTransform>();
		if (tag != null) go.tag = tag;
		if (!active) go.SetActive(false);
		made.Add(go);
		return go;
	}

	public static T Add<T>(string name, GameObject parent = null, string tag = null, bool active = true) where T : Component
		=> Obj(name, parent, tag, active).AddComponent<T>();

	// A UI root: everything made under it gets a RectTransform, as UI objects have.
	public static GameObject Canvas(string name)
	{
		GameObject go = Obj(name);
		go.AddComponent<RectTransform>();
		go.AddComponent<Canvas>();
		return go;
	}

	public static RectTransform Rect(string name, GameObject parent, Vector2 position, bool active = true)
	{
		RectTransform r = Add<RectTransform>(name, parent, null, active);
		r.anchoredPosition = position;
		return r;
	}

	// A panel over the whole screen: its background takes the taps for what lies under it.
	public static GameObject Cover(GameObject go)
	{
		go.AddComponent<Image>();
		var r = (RectTransform)go.transform;
		r.anchorMin = Vector2.zero;
		r.anchorMax = Vector2.one;
		return go;
	}

	// A UI text, as the scene's labels are.
	public static Text Label(string name, GameObject parent, string text)
	{
		var t = Add<Text>(name, parent);
		t.text = text;
		return t;
	}

	// A button the user can `click NAME`, with its caption.
	public static Button Button(string name, GameObject parent, string caption, UnityAction onClick)
	{
		var b = Add<Button>(name, parent);
		if (caption != null) Label(name + "Text", b.gameObject, caption);
		b.onClick.AddListener(onClick);
		return b;
	}

	public static Toggle Toggle(string name, GameObject parent, string caption, UnityAction<bool> onChange)
	{
		var t = Add<Toggle>(name, parent);
		t.isOn = true;
		if (caption != null) Label(name + "Text", t.gameObject, caption);
		t.onValueChanged.AddListener(onChange);
		return t;
	}

	// The scene's one component of that type (inactive objects included).
	static Component One(Type t)
	{
		foreach (GameObject go in made)
		{
			Component c = go ? go.GetComponent(t) : null;
			if (c != null) return c;
		}
		return null;
	}

	// Fills every empty serialized reference of the game's components made since Begin: a field of a game
	// component type points at the scene's one instance; other engine references get a new object named after
	// the field; arrays and lists of references get `sizes` entries ("Class.field" or "field"), each a new object.
	// A size of -1 keeps a reference empty, as the scene leaves it.
	public static void Fill(params (string field, int size)[] sizes)
	{
		var size = sizes.ToDictionary(s => s.field, s => s.size);
		for (int i = 0; i < made.Count; i++)
		{
			if (!made[i]) continue;
			foreach (MonoBehaviour mb in made[i].GetComponents<MonoBehaviour>())
				if (mb.GetType().Assembly == game) FillFields(mb, size);
		}
	}

	// Makes the named empty references of mb under parent, where the scene keeps them.
	public static void Place(MonoBehaviour mb, GameObject parent, params string[] fields)
	{
		var size = new Dictionary<string, int>();
		foreach (string f in fields)
		{
			string[] p = f.Split(':');
			size[p[0]] = p.Length > 1 ? int.Parse(p[1]) : 0;
		}
		FillFields(mb, size, parent, size.Keys.ToList());
	}

	static void FillFields(MonoBehaviour mb, Dictionary<string, int> size, GameObject owner = null, List<string> only = null)
	{
		owner = owner ?? mb.gameObject;
		for (Type t = mb.GetType(); t != null && t.Assembly == game; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || only != null && !only.Contains(f.Name)) continue;
				Type ft = f.FieldType;
				object v = f.GetValue(mb);
				if ((size.TryGetValue(t.Name + "." + f.Name, out int n) || size.TryGetValue(f.Name, out n)) && n < 0) continue;
				if (typeof(Object).IsAssignableFrom(ft))
				{
					if ((Object)v == null) f.SetValue(mb, ft.Assembly == game ? One(ft) : Make(ft, f.Name, owner));
					continue;
				}
				Type et = ft.IsArray ? ft.GetElementType() : ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) ? ft.GetGenericArguments()[0] : null;
				if (et == null || !typeof(Object).IsAssignableFrom(et))
				{
					if (v == null && Serialized(ft)) f.SetValue(mb, Default(ft, 0));
					continue;
				}
				var list = (IList)v;
				if (list == null || list.Count == 0)
				{
					list = ft.IsArray ? Array.CreateInstance(et, n) : (IList)Activator.CreateInstance(ft);
					if (!ft.IsArray) for (int j = 0; j < n; j++) list.Add(null);
					f.SetValue(mb, list);
				}
				for (int j = 0; j < list.Count; j++)
					if ((Object)list[j] == null) list[j] = Make(et, f.Name + j, owner);
			}
	}

	// A new object of an engine type, or a child object holding a component of that type.
	static Object Make(Type t, string name, GameObject owner)
	{
		t = Concrete(t);
		if (t == typeof(GameObject)) return Obj(name, owner);
		if (typeof(Component).IsAssignableFrom(t))
		{
			GameObject child = Obj(name, owner);
			Component c = t == typeof(Transform) ? child.transform : child.GetComponent(t) ?? child.AddComponent(t);
			if (c is Renderer r) r.sharedMaterials = new[] { Mat(), Mat(), Mat(), Mat(), Mat() };
			return c;
		}
		if (t == typeof(AudioClip)) return AudioClip.Create(name, 4 * 44100, 1, 44100, false);
		var o = t == typeof(Material) ? Mat() : (Object)Activator.CreateInstance(t, true);
		o.name = name;
		return o;
	}

	// What Unity's serializer leaves in a field it never holds null: an empty array or list, or an instance of a
	// serializable class of the game with its own such fields filled.
	static bool Serialized(Type t) => t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)
		|| t.IsClass && t.Assembly == game && t.IsDefined(typeof(SerializableAttribute), false);

	static object Default(Type t, int depth)
	{
		if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
		object o = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
			? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
		if (depth < 2 && !t.IsGenericType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (!f.IsNotSerialized && f.GetValue(o) == null && Serialized(f.FieldType)) f.SetValue(o, Default(f.FieldType, depth + 1));
		return o;
	}

	static Material Mat() => new Material(Shader.Find("Standard"));

	static Type Concrete(Type t) => !t.IsAbstract ? t
		: t.Assembly.GetTypes().First(s => s.IsSubclassOf(t) && !s.IsAbstract && s.IsPublic);
}
