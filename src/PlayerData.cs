/*
 * Defines the serializable player save data, a store inventory keyed by string and a list of
 * levels, plus a wrapper that carries the data as a single string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using FullSerializer;

[System.Serializable]
public class PlayerData
{ 

	public Dictionary<string, VirtualItem> StoreInventory;

	public List<LevelDef> gameLevels;

	public PlayerData ()
	{
		Debug.LogWarning("Player Data Empty Constructor called");
		
		// Both collections start empty rather than null, so new data can be filled in without null
		// checks.
		StoreInventory = new Dictionary<string, VirtualItem>();

		gameLevels = new List<LevelDef>();
	}
	
}


[System.Serializable]
public class PlayerDataSaveWrapperV1
{
	///////////////////////////////
	//Wrapper with standard types//
	///////////////////////////////
	public string playerDataString;


	public PlayerDataSaveWrapperV1(string playerDataString)
	{
	    this.playerDataString = playerDataString;
	}
	
}
