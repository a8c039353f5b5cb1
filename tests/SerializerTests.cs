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
	public void PlayerDataSurvivesSaveAndLoad ()
	{
		NewDataFolder ();
		var data = new PlayerData ();
		data.StoreInventory.Add (StoreManager.COINS_ITEM_ID, new VirtualItem (StoreManager.COINS_ITEM_ID, 1234));
		var level = new LevelDef (2, MatchCategory.T20, ObjectiveType.RUN_TARGET, 185, ObjectiveType.CONSECUTIVE_BOUNDARY_COUNT, 2, ObjectiveType.SCORE_WITH_OTHERS, -1,
			"Match 1", "RR", "DD", 20, 10, 0, 159, 10, 3, 2008, "Sunday", true, "", true);
		data.gameLevels.Add (level);

		MySerializer.Save ("PlayerData.dat", new PlayerDataSaveWrapperV1 (StringSerializationAPI.Serialize (typeof(PlayerData), data)));
		var wrapper = MySerializer.Load<PlayerDataSaveWrapperV1> ("PlayerData.dat");
		var loaded = (PlayerData)StringSerializationAPI.Deserialize (typeof(PlayerData), wrapper.playerDataString);

		Assert.Equal (1234, loaded.StoreInventory [StoreManager.COINS_ITEM_ID].balance);
		Assert.Single (loaded.gameLevels);
		Assert.Equal (StringSerializationAPI.Serialize (typeof(LevelDef), level), StringSerializationAPI.Serialize (typeof(LevelDef), loaded.gameLevels [0]));
	}

	[Fact]
	public void LoadRefusesTypesFromOutsideTheGame ()
	{
		string dir = NewDataFolder ();
		using (var file = File.Create (Path.Combine (dir, "PlayerData.dat"))) {
#pragma warning disable SYSLIB0011
			new BinaryFormatter ().Serialize (file, new ArrayList { "not a save" });
#pragma warning restore SYSLIB0011
		}
		var log = new System.Collections.Generic.List<string> ();
		var previous = Engine.LogSink;
		Engine.LogSink = (type, message) => log.Add (message);
		try {
			Assert.Null (MySerializer.Load<PlayerDataSaveWrapperV1> ("PlayerData.dat"));
		} finally {
			Engine.LogSink = previous;
		}
		Assert.Contains ("Type not allowed in save file: System.Collections.ArrayList", log);
	}
}
