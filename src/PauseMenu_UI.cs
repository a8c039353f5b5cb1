/*
 * Runs the in-match pause menu. Pausing freezes Time.timeScale and sets the shared static
 * isGamePaused flag, resuming restores both through the game UI, and quitting returns to the main
 * menu and may show an interstitial ad. The sound and music toggles mute the sound manager and
 * persist the choice in PlayerPrefs, and checkPreviousSettings reapplies the stored choices.
 * Enabling the menu rebuilds its centre panel for the current game mode, and most actions are
 * logged as Game_Pause analytics events.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;

public class PauseMenu_UI : MonoBehaviour {

    /// <summary>
    /// The flag is static, so it is shared by every instance and outlives scene loads; Init clears
    /// it for each new level.
    /// </summary>
    public static bool isGamePaused = false;
    public Button pauseButton;

	[Header ("Center Panels")]
	public GameObject objectivesCareerGO;
	public GameObject objectivesRewardModeGO;
    public GameObject objectives_CT_ModeGO;
	public List<Objectives_C> objectives;
	public Text championsTrophyObjective;
	private LevelDef level;

	public void Init(LevelDef level) {
		this.level = level;
		isGamePaused = false;
	}

    public void onPause () {
        isGamePaused = true;
        Time.timeScale = 0;
        event_GamePause ("pause_loaded");
	}
    public void onResume() {
        isGamePaused = false;
        FullGameUI.instance.OnResume();
        Time.timeScale = 1;
        event_GamePause ("resume");
    }
    public void onQuitMatch() {
        // Time.timeScale is global and survives a scene load, so it is reset before leaving;
        // otherwise the main menu would start with scaled time stopped.
        Time.timeScale = 1;
        // LoadScene takes effect at the end of the frame, so the analytics event and the ad call
        // below still run in this scene.
        SceneManager.LoadScene("MainMenu");
        event_GamePause("quit_match");
        ShowInterstitialAd();
    }

    public void PauseButtonStatus(bool isEnabled)
    {
        pauseButton.interactable = isEnabled;
        if (isEnabled == true)
        {
            // A usable button swaps sprites when pressed, while a disabled one falls back to
            // colour tint so that its disabled tint shows.
            pauseButton.transition = Selectable.Transition.SpriteSwap;
        }
        else
        {
            pauseButton.transition = Selectable.Transition.ColorTint;
        }
    }

    private void ShowInterstitialAd()
    {
        if ((GenericAdManager.instance != null) && (GenericAdManager.instance.IsInterstitialAdLoaded() == true))
        {
            GenericAdManager.instance.ShowInterstitialAd();
        }
    }

	
    public void checkPreviousSettings() {
        // A missing key counts as on, a stored 1 means on, and any other value means off. Each
        // call also writes the value back through volumeToggle.
        if (PlayerPrefs.HasKey("SoundStatus"))
        {
            volumeToggle((PlayerPrefs.GetInt("SoundStatus",  1) == 1) ? true : false, true, "SoundStatus");
        }
        else
        {
            volumeToggle(true, true, "SoundStatus");
        }
        if (PlayerPrefs.HasKey("MusicStatus"))
        {
            volumeToggle((PlayerPrefs.GetInt("MusicStatus", 1) == 1) ? true : false, false, "MusicStatus");
        }
        else
        {
            volumeToggle(true, false, "MusicStatus");
        }

    }
	public void onToggleSound(bool isOn) {
		volumeToggle(isOn, true, "SoundStatus");
		event_GamePause ((!isOn)?"sound_off":"sound_on");
    }

	public void onToggleMusic(bool isOn) {
		volumeToggle(isOn, false, "MusicStatus");
		event_GamePause ((!isOn)?"music_off":"music_on");
    }

    /// <summary>
    /// isSFX selects sound effects over music. The flag is stored as 1 for on and 0 for off and is
    /// saved at once.
    /// </summary>
    private void volumeToggle (bool isOn, bool isSFX, string PlayerPrefsString) {
        if (isSFX == true) {
            SoundManager.MuteSFX(!isOn);
        } else {
            SoundManager.MuteMusic(!isOn);
        }
        PlayerPrefs.SetInt(PlayerPrefsString, (!isOn) ? 0 : 1);
        PlayerPrefs.Save();
    }

	private void updateCenter() {

        if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.CHAMPIONS_TROPHY)
        {
            objectives_CT_ModeGO.SetActive(true);
            objectivesCareerGO.SetActive(false);
            objectivesRewardModeGO.SetActive(false);
        }
        else if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.REWARD_MODE)
        {
            objectives_CT_ModeGO.SetActive(false);
            objectivesCareerGO.SetActive(false);
            objectivesRewardModeGO.SetActive(true);
        }
		else {
            objectives_CT_ModeGO.SetActive(false);
            objectivesCareerGO.SetActive(true);
            objectivesRewardModeGO.SetActive(false);
			
			foreach (Objectives_C objective in objectives) {
				objective.Init (level, objectives.IndexOf(objective)+1);
			}
		} 

		// Reads the panel state set above, so the chase line is written only in champions trophy
		// mode, using the global manager instance.
		if (objectives_CT_ModeGO.activeSelf) {
			championsTrophyObjective.text = "Chase " + (FullGameManager.instance.targetToChase - FullGameManager.instance.teamRuns).ToString () 
				+ "\n in " + FullGameManager.instance.getBallsLeftInMatch ().ToString () + " balls";
		}
	}

	private void OnEnable () {
		updateCenter ();
	}
	private void updateUI () {
		
	}


    #region analytics event

    //  ***************** Game Pause Event *******************

    /**
	 *	Event to track when popup is clicked, pause, resume or Quit Match.
	 */
    public void event_GamePause(string action)
    {
        Dictionary<string, string> eventDataSource = new Dictionary<string, string>();
        eventDataSource.Add("Action", action);
        eventDataSource.Add("Level", FullGameManager.instance.gameLevel.levelNumber.ToString());
        eventDataSource.Add("Mode", FullGameManager.instance.gameLevel.matchCategory.ToString());

        AnalyticsManager.RecordEvent("Game_Pause", eventDataSource, false);
    }
    #endregion

}
