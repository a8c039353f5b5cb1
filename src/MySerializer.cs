using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using FullSerializer;

// This class handles serializing the score to disk
// Uses the runtime serializer to save/load our score object

public class MySerializer : ISerializable
{

	// Static Methods

	// Adding constraint so we can only convert classes
	public static T Load<T> (string filename) where T : class
	{
			
		// Path to userdata from platform
		string userDataPath = Application.persistentDataPath;
			
		// If our path to the file exists
		if (File.Exists (userDataPath + "/" + filename)) {
					
			// try/catch error handling
			try {
						
				// Create a binary formatter to serialize
				BinaryFormatter bf = new BinaryFormatter ();
				// The binder limits which types the file can recreate. Without it, any
				// serializable type named in the file would be built during load.
				bf.Binder = new SaveDataBinder (typeof(T).Assembly);
				using FileStream file = File.Open (userDataPath + "/" + filename, FileMode.Open);
						
				// Return our converted score
				var returnObject = bf.Deserialize (file) as T;
				file.Close ();
				return returnObject;
						
			} catch (Exception e) {
						
				// Errors are only logged. Callers must handle null from both a missing and an
				// unreadable file.
				Debug.Log (e.Message);
			}
					
		} else {
					
			// Warn that no save file found
			Debug.LogWarning ("Save file not found");
		}
				
		// Return null if cannot find file
		return null;
	}

		public static void Save<T> (string filename, T data) where T: class
	{
		// Path to userdata from platform
		string userDataPath = Application.persistentDataPath;

		// Create a binary formatter
		BinaryFormatter bf = new BinaryFormatter ();
		// File.Create overwrites any existing save with this name.
		FileStream file = File.Create (userDataPath + "/" + filename);// Create a file

		// Serialize it
		bf.Serialize (file, data);
		
		file.Close (); // Close the file
	}


	// Functions from interface
	public void GetObjectData (SerializationInfo info, StreamingContext context)
	{
	}

	// Only lets the save file bring back the game's own types and plain system data types
	private sealed class SaveDataBinder : SerializationBinder
	{
		private readonly Assembly allowedAssembly;

		public SaveDataBinder (Assembly allowedAssembly)
		{
			this.allowedAssembly = allowedAssembly;
		}

		public override Type BindToType (string assemblyName, string typeName)
		{
			Type type = Type.GetType (typeName + ", " + assemblyName, false);
			if (type == null || !IsAllowed (type)) {
				throw new SerializationException ("Type not allowed in save file: " + typeName);
			}
			return type;
		}

		private bool IsAllowed (Type type)
		{
			// Arrays and generics pass only if every element or argument type passes. For example,
			// List<LevelDef> also needs LevelDef allowed.
			if (type.IsArray) {
				return IsAllowed (type.GetElementType ());
			}
			if (type.IsGenericType) {
				foreach (Type argument in type.GetGenericArguments ()) {
					if (!IsAllowed (argument)) {
						return false;
					}
				}
				type = type.GetGenericTypeDefinition ();
			}
			if (type.Assembly == allowedAssembly) {
				return true;
			}
			if (typeof(Delegate).IsAssignableFrom (type)) {
				return false;
			}
			// Outside the game assembly, only core-library types in System or
			// System.Collections.Generic are allowed, and never delegates.
			return type.Assembly == typeof(object).Assembly
				&& (type.Namespace == "System" || type.Namespace == "System.Collections.Generic")
				&& type.FullName != "System.DelegateSerializationHolder";
		}
	}
	
}
