/*
 * Wraps the ad SDK as a persistent singleton. It checks whether interstitial or rewarded video ads
 * are ready, shows them, and logs each check and display as a Unity Analytics custom event.
 * Showing an interstitial saves the current time scale and sets it to zero, and
 * OnInterstitialAdFinished restores it through ResumeGameAfterAd. When a video ad finishes, the
 * reward stored by ShowRewardedAd and the active scene's build index decide which UI singleton
 * gets its completion flag set.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;
using UnityEngine.UI;


using UnityEngine.SceneManagement;

public class GenericAdManager : MonoBehaviour
{

	//singleton access
	public static GenericAdManager instance;

	public bool rewardedAdSeen = false;
	
	public bool videoAdStarted;
	public bool videoAdCompleted;

	/// <summary>
	/// Holds the time scale captured at the last interstitial pause; it starts at 1, so a resume
	/// with no earlier pause sets normal speed.
	/// </summary>
	private float timeScaleBeforePause = 1;

	public RewardTypes rewardDesired;

	public enum RewardTypes
	{
		EXTRA_LIFE,
		ENERGY
	}


	// Use this for initialization
	void Start()
	{
	    timeScaleBeforePause = 1;

	}


	void Awake ()
	{
		Debug.LogWarning(this.GetType().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name);
		if(instance == null)
		{
			instance = this;
			
			DontDestroyOnLoad(this.gameObject);
		}
		else
		{
			DestroyImmediate(this.gameObject);
		}
	}

	public void ShowRewardedAd (RewardTypes rewardDesired)
	{ 
		ObtariaUtils.Log ("Showing Rewarded ad");
		// Stored so that OnVideoAdFinished and the VideoAd_Shown event know which reward this
		// video is for.
		this.rewardDesired = rewardDesired;
		NazaraUnityWrapper.NSDK.instance.ShowVideo ();
		RecordEvent_VideoAdShown ();
	}

	public bool IsRewardedVideoAdLoaded ()
	{
		ObtariaUtils.Log ("Checking if video ad is Loaded");
		// Each readiness check also sends an analytics event with its result, so polling this
		// method logs one request per call.
		bool isAdLoaded = NazaraUnityWrapper.NSDK.instance.isVideoAvailable ();
		RecordEvent_VideoAdRequested (isAdLoaded);
		return isAdLoaded;
	}

	public void ShowInterstitialAd ()
	{
		ObtariaUtils.Log ("Showing Interstitial ad");
		PauseGameForAd ();
		NazaraUnityWrapper.NSDK.instance.ShowInterstitial ();
		RecordEvent_InterstitialAdShown ();
	}

	public bool IsInterstitialAdLoaded ()
	{
		ObtariaUtils.Log ("Checking if Interstitial ad is Loaded");
		bool isAdLoaded = NazaraUnityWrapper.NSDK.instance.IsReady ();
		RecordEvent_InterstitialAdRequested (isAdLoaded);
		return isAdLoaded;
	}
	

	void PauseGameForAd ()
	{
		Debug.LogWarning ("Pausing game for ad");
		// The previous scale is saved first so the resume can restore it; for example, a game
		// running at 0.5 goes back to 0.5 rather than to 1.
		timeScaleBeforePause = Time.timeScale;
		Time.timeScale = 0;
	}

	public void ResumeGameAfterAd ()
	{
		Debug.LogWarning ("Resuming game after ad");
		Time.timeScale = timeScaleBeforePause;
	}

	
	public void OnInterstitialAdFinished ()
	{
		Debug.LogWarning (this.GetType ().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod ().Name);
		ResumeGameAfterAd ();
	}

	public void OnVideoAdFinished ()
	{
		Debug.LogWarning (this.GetType ().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod ().Name);

		Scene currentScene = SceneManager.GetActiveScene ();

		// Scene 1 sets the energy flag whatever rewardDesired is; scene 2 chooses between the
		// energy flag and the save-me flag by rewardDesired; any other scene sets nothing.
		if (currentScene.buildIndex == 1) {
			//if this is triggered from out of resource canvas
			if (OutOfResource_C.instance != null) {
				OutOfResource_C.instance.wasVideoCompletedForEnergy = true;
			}
		} else if (SceneManager.GetActiveScene ().buildIndex == 2) {
			//if this is triggered from Save me canvas
			//if this is triggered from out of resource canvas
			if (rewardDesired == RewardTypes.ENERGY) {
				if (OutOfResource_C.instance != null) {
					OutOfResource_C.instance.wasVideoCompletedForEnergy = true;
				}
			} else {
				if (SaveMe_UI.instance != null) {
					SaveMe_UI.instance.wasVideoCompleted = true;
				}
			}
		}
	}

	public void RecordEvent_InterstitialAdRequested (bool adStatus)
	{

		string eventName = "Interstitial_Requested";

		var paramList = new Dictionary<string,object> ();
		paramList.Add ("AdStatus", adStatus);

		Analytics.CustomEvent (eventName, paramList);
	}

	public void RecordEvent_InterstitialAdShown ()
	{
		string eventName = "Interstitial_Shown";
		Analytics.CustomEvent (eventName);

	}

	public void RecordEvent_VideoAdRequested (bool adStatus)
	{
		
		string eventName = "VideoAd_Requested";
		
		var paramList = new Dictionary<string,object> ();
		paramList.Add ("AdStatus", adStatus);
		
		Analytics.CustomEvent (eventName, paramList);
	}
	
	public void RecordEvent_VideoAdShown ()
	{
		string eventName = "VideoAd_Shown";
		
		var paramList = new Dictionary<string,object> ();
		paramList.Add ("RewardDesired", rewardDesired);
		
		Analytics.CustomEvent (eventName, paramList);
	}
	
}
