// Stands in for Unity's object model: Object (fake null), GameObject, Component, Behaviour.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public class Object
	{
		static int lastId;
		readonly int id = ++lastId;
		internal bool destroyed;
		string objName = "";

		public string name { get => this is Component c ? c.gameObject.name : objName; set { if (this is Component c) c.gameObject.name = value; else objName = value; } }

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object x, Object y) => IsNull(x) ? IsNull(y) : !IsNull(y) && ReferenceEquals(x, y);
		public static bool operator !=(Object x, Object y) => !(x == y);
		public static implicit operator bool(Object exists) => !IsNull(exists);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
		public override int GetHashCode() => id;
		public override string ToString() => IsNull(this) ? "null" : $"{name} ({GetType().FullName})";

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t)
		{
			if (obj is Transform) Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
			else if (!IsNull(obj)) Engine.toDestroy.Add((obj, Time.now + t));
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj is Transform) Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
			else if (IsNull(obj)) return;
			else if (obj is GameObject go) Engine.DestroyNow(go);
			else if (obj is Component c) Engine.DestroyNow(c);
			else obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (IsNull(go)) return;
			if (go.transform.parent != null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
			go.kept = true;
		}

		public static Object Instantiate(Object original) => Engine.Clone(original);
		public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object FindObjectOfType(Type type) => Found(type).FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object => Found(typeof(T)).Cast<T>().ToArray();
		public static Object[] FindObjectsOfType(Type type) => Found(type).ToArray();

		static IEnumerable<Object> Found(Type type)
		{
			foreach (GameObject go in Engine.Live())
			{
				if (type.IsInstanceOfType(go)) yield return go;
				foreach (Component c in go.components.ToArray())
					if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Transform t;
		internal bool active = true, kept, prefab;
		string objTag = "Untagged";

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			t = new Transform { go = this };
			this.components.Add(t);
			Engine.objects.Add(this);
			foreach (Type type in components) AddComponent(type);
		}

		public Transform transform => t;
		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws for a tag that is not defined.
		/// </summary>
		public string tag { get => objTag; set => objTag = value; }
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (t.parent == null || t.parent.gameObject.activeInHierarchy);
		internal GameObject root => t.root.gameObject;

		public void SetActive(bool value)
		{
			if (active == value || destroyed) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.RefreshTree(this);
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		public T[] GetComponents<T>() => GetComponents(typeof(T)).Cast<T>().ToArray();
		public Component[] GetComponents(Type type) => components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();

		public T GetComponentInChildren<T>(bool includeInactive = false) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
		public Component GetComponentInChildren(Type type, bool includeInactive = false) => InChildren(type, includeInactive).FirstOrDefault();

		IEnumerable<Component> InChildren(Type type, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			foreach (Component c in GetComponents(type)) yield return c;
			foreach (Transform child in t.children.ToArray())
				foreach (Component c in child.gameObject.InChildren(type, includeInactive)) yield return c;
		}

		public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));
		public Component GetComponentInParent(Type type)
		{
			for (Transform p = t; p != null; p = p.parent)
			{
				Component c = p.gameObject.activeInHierarchy ? p.gameObject.GetComponent(type) : null;
				if (c != null) return c;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type componentType) => Engine.Add(this, componentType);

		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => Engine.Send(this, methodName, value, options);

		/// <summary>
		/// The whole name is compared as one string here, while Unity treats a name containing '/'
		/// as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.objTag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.objTag == tag).ToArray();
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public string tag => go.tag;

		public T GetComponent<T>() => go.GetComponent<T>();
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
	}

	public class Behaviour : Component
	{
		internal bool on = true;
		public bool enabled
		{
			get => on;
			set { if (on == value) return; on = value; if (this is MonoBehaviour mb && !destroyed) Engine.Refresh(mb); }
		}
		public bool isActiveAndEnabled => on && !destroyed && go.activeInHierarchy;
	}
}
