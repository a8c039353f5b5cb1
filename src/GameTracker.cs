/*
 * Keeps one persistent tracker that listens for remote settings updates and reads three boolean
 * switches from them. It halts the game, with time scale zero and a black mask, only while all
 * three are true, and resumes it otherwise.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using System.Security.Cryptography;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

public class GameTracker : MonoBehaviour
{
	//singleton access
	public static GameTracker instance;

	//inspector elements
	public bool switch1;
	public bool switch2;
	public bool switch3;


	public GameObject blackMask;
	
	// Use this for initialization
	void Awake ()
	{
		ObtariaUtils.LogWarning (this.GetType ().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod ().Name);
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (this.gameObject);
		} else {
			DestroyImmediate (this.gameObject);
		}
	}
	
	void Start ()
	{
		UnityEngine.RemoteSettings.Updated += RemoteSettings_Updated;
	}

	void UpdateGameStatus ()
	{

		// If any one switch is false the game resumes; for example, true, true, false resumes.
		if (switch1 && switch2 && switch3) {
			StopGame ();
		} else {
			ResumeGame ();
		}
	}

	void RemoteSettings_Updated ()
	{
		Debug.LogWarning ("REMOTE SETTINGS FETCHED");
			
		switch1 = RemoteSettings.GetBool ("switch1");
		switch2 = RemoteSettings.GetBool ("switch2");
		switch3 = RemoteSettings.GetBool ("switch3");
			
		UpdateGameStatus ();

	}

	private void StopGame ()
	{

		ObtariaUtils.LogWarning (this.GetType ().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod ().Name);

			
		// Only a positive time scale is changed, so a repeated stop just logs, but the mask is
		// shown either way.
		if (Time.timeScale > 0) {
			Time.timeScale = 0;
		} else {
			ObtariaUtils.Log ("Game is already stalled");
		}
			
		blackMask.SetActive (true);
	}

	private void ResumeGame ()
	{

		ObtariaUtils.LogWarning (this.GetType ().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod ().Name);
			
			
		if (Time.timeScale <= 0) {
			// Resuming always sets the scale to exactly 1, not to the value it had before the
			// stop.
			Time.timeScale = 1f;
		} else {
			ObtariaUtils.Log ("Game is working again");
		}
			
		blackMask.SetActive (false);
	}
	
	
	
}
