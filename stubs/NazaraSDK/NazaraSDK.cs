// Stands in for the Nazara publisher SDK: the NSDK component (ads, permission request), device facts and analytics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace NazaraUnityWrapper
{
	public class NSDK : MonoBehaviour
	{
		/// <summary>Set by the host or a test: whether a video ad is loaded and can be shown.</summary>
		public static bool videoAvailable = true;

		static NSDK current;
		/// <summary>The SDK's kept object; made on first use when no scene holds one.</summary>
		public static NSDK instance => current != null ? current : current = new GameObject("NSDK").AddComponent<NSDK>();

		void Awake()
		{
			if (current != null && current != this) { Destroy(gameObject); return; }
			current = this;
			DontDestroyOnLoad(gameObject);
		}

		public bool isVideoAvailable() => videoAvailable;
		public bool IsReady() => true;
		public void ShowVideo() => Show(videoAvailable, "OnVideoAdFinished");
		public void ShowInterstitial() => Show(true, "OnInterstitialAdFinished");

		void Show(bool available, string finished)
		{
			if (available) StartCoroutine(FullScreenAd(finished));
			else Debug.LogWarning("NSDK: no ad loaded");
		}

		// The ad's screen opens on the next frame: the app loses focus, the ad is watched to its end and reported
		// with a message to every live object (GenericAdManager takes it), then the app regains focus.
		IEnumerator FullScreenAd(string finished)
		{
			yield return null;
			Engine.SetPaused(true);
			foreach (GameObject go in FindObjectsOfType<MonoBehaviour>().Select(b => b.gameObject).Distinct().ToArray())
				go.SendMessage(finished, SendMessageOptions.DontRequireReceiver);
			Engine.SetPaused(false);
		}

		/// <summary>The native permission dialog; the stand-in's user grants everything.</summary>
		public void AskPermissionWrapper() => File.WriteAllText(NAZARASDK.Util.GrantFile, "granted");

		public void onAskPermission(bool granted) => Debug.Log("NSDK: permissions granted " + granted);
	}
}

namespace NAZARASDK
{
	public static class Util
	{
		// Grants live with the app's data, as they do with an install.
		internal static string GrantFile => Path.Combine(Application.persistentDataPath, "NazaraPermissions");
		public static bool hasPermissionGranted(string permission) => File.Exists(GrantFile);

		public static string getAppVersion() => "1.0";
		public static string getCurrentDate() => DateTime.Now.ToString("yyyy-MM-dd");
		public static string getCurrentTime() => DateTime.Now.ToString("HH:mm:ss");
		public static string getUserId() => "device-user";
		public static bool isOnline() => true;
		public static int getLifeTimeDay() => 1;
		public static int getLifeTimeSessionNumber() => 1;
	}

	public static class Analytics
	{
		/// <summary>Every event logged, in order: which service ("Flurry" or "TD"), its name and a copy of its parameters.</summary>
		public static readonly List<(string service, string name, Dictionary<string, string> parameters)> events = new();

		public static void FlurryLogEvent(string eventName, Dictionary<string, string> parameters) => Record("Flurry", eventName, parameters);
		public static void TDLogEvent(string eventName, Dictionary<string, string> parameters) => Record("TD", eventName, parameters);

		// Kept, and printed through the engine's log.
		static void Record(string service, string eventName, Dictionary<string, string> parameters)
		{
			events.Add((service, eventName, new Dictionary<string, string>(parameters)));
			Debug.Log(service + " event " + eventName + " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
		}
	}
}
