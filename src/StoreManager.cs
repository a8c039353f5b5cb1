using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's currencies. The balances live in StoreInventory, which PlayerDataManager copies
/// into PlayerData on every save and takes back from it on load.
/// </summary>
public class StoreManager : MonoBehaviour
{
	public static StoreManager instance;

	public const string COINS_ITEM_ID = "COINS";

	public static Dictionary<string, VirtualItem> StoreInventory = new Dictionary<string, VirtualItem> ();

	/// <summary>
	/// Raised after every Give, so coin counters on screen can refresh.
	/// </summary>
	public static event Action onStoreGiveCallback;

	void Awake ()
	{
		// One persistent instance across scene loads; a second copy is destroyed at once.
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
			// A new launch starts with an empty inventory until the save is loaded or the first
			// session initialises it.
			StoreInventory = new Dictionary<string, VirtualItem> ();
		} else {
			DestroyImmediate (gameObject);
		}
	}

	/// <summary>
	/// Creates every store item with a zero balance. Runs once, in the first session.
	/// </summary>
	public void InitializeStoreItems ()
	{
		StoreInventory = new Dictionary<string, VirtualItem> ();
		StoreInventory.Add (COINS_ITEM_ID, new VirtualItem (COINS_ITEM_ID, 0));
	}

	public static int GetBalance (string itemId)
	{
		VirtualItem item;
		if (StoreInventory.TryGetValue (itemId, out item)) {
			return item.balance;
		}
		return 0;
	}

	/// <summary>
	/// An item the inventory does not hold yet is added, so a save made without the first-session
	/// setup still collects what it is given.
	/// </summary>
	public static void Give (string itemId, int amount)
	{
		VirtualItem item;
		if (!StoreInventory.TryGetValue (itemId, out item)) {
			item = new VirtualItem (itemId, 0);
			StoreInventory.Add (itemId, item);
		}
		item.balance += amount;

		if (onStoreGiveCallback != null) {
			onStoreGiveCallback ();
		}
	}

	/// <summary>
	/// The balance never goes below zero; callers check GetBalance before taking.
	/// </summary>
	public static void Take (string itemId, int amount)
	{
		VirtualItem item;
		if (StoreInventory.TryGetValue (itemId, out item)) {
			item.balance = item.balance - amount;
		}
	}
}
