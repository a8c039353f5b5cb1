/*
 * Checks that loading a save written by BinaryFormatter with a type the game does not allow fails
 * with null and logs the rejected type. Each test gets its own random folder under the temp path,
 * passed to Engine.Reset.
 */
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class SerializerTests
{
	static string NewDataFolder ()
	{
		string dir = Path.Combine (Path.GetTempPath (), "cricket-tests", Path.GetRandomFileName ());
		Engine.Reset (dir);
		return dir;
	}

	[Fact]
	public void LoadRefusesTypesFromOutsideTheGame ()
	{
		string dir = NewDataFolder ();
		using (var file = File.Create (Path.Combine (dir, "PlayerData.dat"))) {
#pragma warning disable SYSLIB0011
			// An ArrayList is a .NET type that the save loader must refuse.
			new BinaryFormatter ().Serialize (file, new ArrayList { "not a save" });
#pragma warning restore SYSLIB0011
		}
		var log = new System.Collections.Generic.List<string> ();
		var previous = Engine.LogSink;
		// The log sink is swapped to collect messages and restored in finally, so later tests get
		// the previous sink even if the load throws.
		Engine.LogSink = (type, message) => log.Add (message);
		try {
			Assert.Null (MySerializer.Load<PlayerDataSaveWrapperV1> ("PlayerData.dat"));
		} finally {
			Engine.LogSink = previous;
		}
		Assert.Contains ("Type not allowed in save file: System.Collections.ArrayList", log);
	}
}
