using UnityEngine;
using System.Collections.Generic;
using NazaraUnityWrapper;
using UnityEngine.SocialPlatforms;

public class AnalyticsManager
{

	//a bunch of empty constructors as we are not extending MonoBehaviour
	public AnalyticsManager () {
	}

	private void Awake () { }

	/// <summary>
	/// Adds the common fields to the caller's paramList, so that dictionary changes, and it must
	/// not already hold these keys because Dictionary.Add throws on a duplicate.
	/// </summary>
	public static void RecordEvent (string eventName, Dictionary<string,string> paramList, bool sendFirstEvent = false)
	{
		//adding common params
		paramList.Add("Game_Date", NAZARASDK.Util.getCurrentDate());
		paramList.Add("Game_Time", NAZARASDK.Util.getCurrentTime());
		paramList.Add("Game_Version", NAZARASDK.Util.getAppVersion());
		paramList.Add("User_id", NAZARASDK.Util.getUserId());
		paramList.Add("User_Online", NAZARASDK.Util.isOnline() ? "Online" : "Offline");

		//if its the first event, record it accordingly
		if (sendFirstEvent && SessionTracker.SessionNumber == 1)
		{
			// Sent before the lifetime and currency fields are added, so the First_ event carries
			// only the common fields.
			NAZARASDK.Analytics.TDLogEvent("First_" + eventName, paramList);
			NAZARASDK.Analytics.FlurryLogEvent("First_" + eventName, paramList);
		}

		//save the life time values for lifetime dependent evens
		//add this data after first time check is done
		paramList.Add("Lifetime_Session_Number", NAZARASDK.Util.getLifeTimeSessionNumber().ToString());
		paramList.Add("Lifetime_Day", NAZARASDK.Util.getLifeTimeDay().ToString());
		paramList.Add("Currency", StoreManager.GetBalance(StoreManager.COINS_ITEM_ID).ToString());

		//actual recording of game events
		NAZARASDK.Analytics.TDLogEvent(eventName, paramList);
		NAZARASDK.Analytics.FlurryLogEvent(eventName, paramList);
	}

	/// <summary>
	/// Sends only in the first session, but always adds the common fields to paramList.
	/// </summary>
	public static void RecordEventOnlyFirst (string eventName, Dictionary<string,string> paramList)
	{
		//adding common params
		paramList.Add("Game_Date", NAZARASDK.Util.getCurrentDate());
		paramList.Add("Game_Time", NAZARASDK.Util.getCurrentTime());
		paramList.Add("Game_Version", NAZARASDK.Util.getAppVersion());
		paramList.Add("User_id", NAZARASDK.Util.getUserId());
		paramList.Add("User_Online", NAZARASDK.Util.isOnline() ? "Online" : "Offline");

		//if its the first event, record it accordingly
		if (SessionTracker.SessionNumber == 1)
		{
			NAZARASDK.Analytics.TDLogEvent(eventName, paramList);
			NAZARASDK.Analytics.FlurryLogEvent(eventName, paramList);
		}
	}
}
