/*
 * Drives the pre-match objectives screen. Enabling it logs an analytics event, shows or hides the
 * chase target, numbers each listed objective from 1, and switches the screen manager to its
 * game-start state. Continue hands control to the main game screen. Back fades a panel in and then
 * loads the main menu scene.
 */
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MatchStart_UI : MonoBehaviour {

	public CanvasGroup screenTransitionPanel;

	public Text targetText, targetValue;
	/// <summary>
	/// Each entry is numbered by IndexOf plus one, so a component listed twice gets its first
	/// position's number both times.
	/// </summary>
	public List<Objectives_C> objectives;
	private void OnEnable() {
		event_LevelObjective("Objectivescreenopened");
		updateFooter();
		foreach (Objectives_C objective in objectives) {
			objective.Init(FullGameManager.instance.gameLevel, objectives.IndexOf(objective) + 1);
		}
		ScreenManager.instance.ChangeScene2Screen(ScreenManager.Scene2Screens.GAME_START);
	}

	public void updateFooter() {
		// Reward mode has no target to chase, so both the label and its value are hidden; other
		// modes show the manager's targetToChase as text.
		if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.REWARD_MODE) {
			targetText.gameObject.SetActive(false);
			targetValue.gameObject.SetActive(false);
		} else {
			targetText.gameObject.SetActive(true);
			targetValue.gameObject.SetActive(true);
			targetValue.text = FullGameManager.instance.targetToChase.ToString();
		}
	}
	public void onClickContinue() {
		ScreenManager.instance.ChangeScene2Screen(ScreenManager.Scene2Screens.MAIN_GAME);
		FullGameUI.instance.overChangeContinueButton();
		event_LevelObjective("Continue");
		event_GameStart();
	}

	public void onCLickBack() {
		event_LevelObjective("Back");
		startScreenTransition("MainMenu");
	}

	public void startScreenTransition(string levelName) {
		screenTransitionPanel.gameObject.SetActive(true);
		// The panel is activated first so the fade to full opacity over half a second is visible;
		// the scene loads only once that tween completes.
		screenTransitionPanel.DOFade(1.0f, 0.5f).OnComplete(() => {
			SceneManager.LoadScene(levelName);
		});
	}

	#region analytics event

	//  ***************** game events *******************

	public void event_GameStart() {
		
	}

#endregion



	#region analytics event

	//  ***************** level objectives *******************

	public void event_LevelObjective(string action) {
		Dictionary<string, string> eventDataSource = new Dictionary<string, string>();
		eventDataSource.Add("Action", action);
		eventDataSource.Add("Level", FullGameManager.instance.gameLevel.levelNumber.ToString());
		eventDataSource.Add("Mode", FullGameManager.instance.gameLevel.matchCategory.ToString());
		AnalyticsManager.RecordEvent("Level_Objective", eventDataSource, true);
	}
	#endregion



}
