// Stands in for Unity's Debug, Application, PlayerPrefs, Input, Random, Time and the inspector/script attributes.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
	/// <summary>
	/// Unity's Assert, value 1, is missing here.
	/// </summary>
	public enum LogType { Error = 0, Warning = 2, Log = 3, Exception = 4 }

	public static class Debug
	{
		static string Text(object message) => message == null ? "Null" : message.ToString();
		public static void Log(object message) => Engine.LogSink?.Invoke(LogType.Log, Text(message));
		public static void LogWarning(object message) => Engine.LogSink?.Invoke(LogType.Warning, Text(message));
		public static void LogError(object message) => Engine.LogSink?.Invoke(LogType.Error, Text(message));
		public static void LogException(Exception exception)
		{
			Engine.Exceptions.Add(exception);
			Engine.LogSink?.Invoke(LogType.Exception, exception.ToString());
		}
		// Pauses the editor; a player ignores it.
		public static void Break() { }
	}

	public static class Application
	{
		/// <summary>
		/// The path is a folder under the system temp directory, not Unity's per-application data
		/// folder.
		/// </summary>
		public static string persistentDataPath { get; internal set; } = Path.Combine(Path.GetTempPath(), "unity-data");
		public static void Quit() => Engine.QuitRequested = true;
	}

	public static class Time
	{
		// Kept in double so that waits of whole steps end on the frame they should.
		internal static double now;
		internal const double Slack = 1e-5;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
		static float scale = 1f;
		public static float timeScale
		{
			get => scale;
			// Only negative values are rejected here, while Unity also rejects values above 100,
			// as the message says.
			set { if (value < 0f) Debug.LogError("Time.timeScale is out of range. Needs to be between 0 and 100."); else scale = value; }
		}
		internal static void Reset() { now = 0; deltaTime = unscaledDeltaTime = 0f; frameCount = 0; scale = 1f; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

		internal static void Load() =>
			ints = (File.Exists(FilePath) ? JsonConvert.DeserializeObject<Dictionary<string, int>>(File.ReadAllText(FilePath)) : null) ?? new Dictionary<string, int>();

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonConvert.SerializeObject(ints));
		}

		public static bool HasKey(string key) => ints.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
		// Written at once too, so a run that ends without Save keeps them, as Unity does on quit.
		public static void SetInt(string key, int value) { ints[key] = value; Save(); }
	}

	public enum KeyCode { None = 0, Escape = 27, N = 110, Q = 113, V = 118, W = 119 }

	public static class Input
	{
		internal static HashSet<KeyCode> pressed = new(), down = new();
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	public static class Random
	{
		static uint s0, s1, s2, s3;
		static Random() { InitState(0); }

		public static void InitState(int seed)
		{
			s0 = (uint)seed; s1 = s0 * 1812433253u + 1u; s2 = s1 * 1812433253u + 1u; s3 = s2 * 1812433253u + 1u;
		}

		static uint Next()
		{
			uint t = s0 ^ (s0 << 11);
			s0 = s1; s1 = s2; s2 = s3;
			return s3 = s3 ^ (s3 >> 19) ^ t ^ (t >> 8);
		}

		// In [0, 1], both ends included, as Unity's.
		public static float value => (Next() & 0x7FFFFFu) / 8388607f;
		public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;
		public static int Range(int minInclusive, int maxExclusive)
		{
			if (minInclusive == maxExclusive) return minInclusive;
			if (maxExclusive > minInclusive) return minInclusive + (int)(Next() % (uint)(maxExclusive - minInclusive));
			return maxExclusive + 1 + (int)(Next() % (uint)(minInclusive - maxExclusive));
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public abstract class PropertyAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
}
