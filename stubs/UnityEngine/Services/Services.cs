// Stands in for Unity Analytics, RemoteSettings and the Android JNI bridge: plain, no device or server behind them.
using System;
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok }

	public static class Analytics
	{
		/// <summary>Every event sent, in order, with a copy of its data (none: empty).</summary>
		public static readonly List<(string name, Dictionary<string, object> data)> events = new();

		public static AnalyticsResult CustomEvent(string customEventName) => CustomEvent(customEventName, new Dictionary<string, object>());

		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			events.Add((customEventName, new Dictionary<string, object>(eventData)));
			Debug.Log("Unity Analytics event " + customEventName + " " + string.Join(", ", System.Linq.Enumerable.Select(eventData, p => p.Key + "=" + p.Value)));
			return AnalyticsResult.Ok;
		}
	}
}

namespace UnityEngine
{
	public static class RemoteSettings
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public delegate void UpdatedEventHandler();
		public static event UpdatedEventHandler Updated;

		public static bool GetBool(string key) => values.TryGetValue(key, out object v) && v is bool b && b;

		// Host/test side: the value the server would send for key (null removes it); ForceUpdate then delivers them.
		public static void Set(string key, object value)
		{
			if (value == null) values.Remove(key);
			else values[key] = value;
		}

		public static void ForceUpdate() { Updated?.Invoke(); }
	}

	public static class AndroidJNI
	{
		public static IntPtr FindClass(string name) => IntPtr.Zero;
		public static IntPtr GetStaticFieldID(IntPtr clazz, string name, string sig) => IntPtr.Zero;
		public static int GetStaticIntField(IntPtr clazz, IntPtr fieldID) => 0;
	}

	public class AndroidJavaObject
	{
	}
}
