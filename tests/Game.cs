using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

// Starts the game through the host in this process, as a fresh launch would: every static field of
// the game and the stand-ins goes back to its first value, then the host sets up on a data folder.
public static class Game
{
	static Dictionary<FieldInfo, object> firstValues;

	public static string NewDataFolder ()
	{
		return Path.Combine (Path.GetTempPath (), "cricket-tests", Path.GetRandomFileName ());
	}

	public static string Launch (string dataPath = null, int scene = 0)
	{
		dataPath = dataPath ?? NewDataFolder ();
		RestoreStatics ();
		Host.Out = TextWriter.Null;
		Host.Setup (dataPath, scene);
		return dataPath;
	}

	// Runs typed commands, one a line, and fails on any exception a script logged.
	public static string Run (params string[] commands)
	{
		var said = new StringWriter ();
		Host.Out = said;
		foreach (string command in commands) {
			Host.Execute (command);
		}
		Host.Out = TextWriter.Null;
		Xunit.Assert.Empty (Engine.Exceptions);
		return said.ToString ();
	}

	public static List<string> Show ()
	{
		return Host.Show ();
	}

	static void RestoreStatics ()
	{
		if (firstValues == null) {
			firstValues = new Dictionary<FieldInfo, object> ();
			var assemblies = new[] { typeof(PlayerData).Assembly, typeof(Engine).Assembly, typeof(Host).Assembly };
			foreach (Type type in assemblies.SelectMany (a => a.GetTypes ()).Where (t => !t.IsGenericTypeDefinition && t != typeof(Engine))) {
				RuntimeHelpers.RunClassConstructor (type.TypeHandle);
				foreach (FieldInfo f in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where (f => !f.IsLiteral)) {
					firstValues [f] = Copy (f.GetValue (null));
				}
			}
		}
		foreach (var first in firstValues) {
			if (!first.Key.IsInitOnly) {
				first.Key.SetValue (null, Copy (first.Value));
			} else if (first.Key.GetValue (null) is IList list && !list.IsFixedSize) {
				list.Clear ();
				foreach (object item in (IList)first.Value) list.Add (item);
			} else if (first.Key.GetValue (null) is IDictionary dictionary) {
				dictionary.Clear ();
				foreach (DictionaryEntry e in (IDictionary)first.Value) dictionary [e.Key] = e.Value;
			}
		}
	}

	// Collections are copied, so what a run adds to them stays out of the first values.
	static object Copy (object value)
	{
		if (value is Array array) {
			return array.Clone ();
		}
		if (value is IList list) {
			var copy = (IList)Activator.CreateInstance (value.GetType ());
			foreach (object item in list) copy.Add (item);
			return copy;
		}
		if (value is IDictionary dictionary) {
			var copy = (IDictionary)Activator.CreateInstance (value.GetType ());
			foreach (DictionaryEntry e in dictionary) copy [e.Key] = e.Value;
			return copy;
		}
		return value;
	}
}
