/*
 * Fills the pre-match panel for one level and starts the match. Init stores the level and helpers,
 * fills texts, logos and objective rows, shows the panel and reports the screen to ScreenManager.
 * Play goes through the StartMatch coroutine, where a guard flag blocks repeated taps. An energy
 * check then either plays the minus-one animation, spends a life, saves play data and finishes the
 * scene activation, or shows the out-of-resource panel. OnEnable rebuilds the animation sequence
 * and clears the guard each time the panel appears.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;
using DG.Tweening;

public class MatchDetails_C : MonoBehaviour
{
	MatchDetails_M matchDetails_M;
	LivesManager livesManager;
	OutOfResource_C outOfResource_C;

	/// <summary>
	/// Set by Init before SetActive(true), so OnEnable, UpdateUI, StartMatch and the analytics
	/// event all see the chosen level.
	/// </summary>
	LevelDef level;

	/// <summary>
	/// Guard against starting a match twice from repeated Play taps.
	/// </summary>
	bool isAnyButtonClicked;

	[Header ("UI Elements")]
	public Image homeTeamLogo;
	public Image awayTeamLogo;
	public TextMeshProUGUI matchYear;
	public TextMeshProUGUI tourNameHomeTeam;
	public TextMeshProUGUI tourNameAwayTeam;
	public TextMeshProUGUI oversCompleted;
	public TextMeshProUGUI target;
	public TextMeshProUGUI currentScore;
	public List<Objectives_C> objectives;

	public RectTransform minusOneEnergy_Career;
	public CanvasGroup minusOneEnergyCG_Career;
	Sequence minusOneEnergySequence_Career;
	/// <summary>
	/// The animation rises 50 units, from y 10 to y 60.
	/// </summary>
	Vector2 minusOneEnergyStartPos = new Vector2 (133, 10);
	Vector2 minusOneEnergyEndPos = new Vector2 (133, 60);

	#region PUBLIC FUNCTIONS
	public void Init (MatchDetails_M matchDetails_M, LevelDef level, LivesManager livesManager, OutOfResource_C outOfResource_C)
	{
		this.matchDetails_M = matchDetails_M;
		this.level = level;
		this.livesManager = livesManager;
		this.outOfResource_C = outOfResource_C;
		UpdateUI ();
		gameObject.SetActive (true);
		ScreenManager.instance.ChangeScene1Screen (ScreenManager.Scene1Screens.LEVEL_MAP_MATCH_DETAILS);
	}

	void OnEnable ()
	{
		isAnyButtonClicked = false;
		SetupTween ();
	}

	void UpdateUI ()
	{
		matchYear.text = level.matchYear.ToString ();
		tourNameHomeTeam.text = PlayerLogoLoader.instance.GetTeamName (level.playerTeamKey).ToUpper ();
		tourNameAwayTeam.text = PlayerLogoLoader.instance.GetTeamName (level.opponentTeamKey).ToUpper ();
		homeTeamLogo.sprite = PlayerLogoLoader.instance.GetTeamLogo (level.playerTeamKey);
		awayTeamLogo.sprite = PlayerLogoLoader.instance.GetTeamLogo (level.opponentTeamKey);
		
		// Shows completed overs with the maximum in brackets: 12 of 20 overs gives "12(20)". The
		// score below reads as runs/wickets, for example "145/3".
		oversCompleted.text = level.oversComplete.ToString () + "(" + level.maxOvers.ToString () + ")";
		// The target shown is the one-star objective value.
		target.text = level.star1_matchObjectiveValue.ToString ();
		currentScore.text = level.currentScore.ToString () + "/" + level.wicketsLost.ToString ();
		
		foreach (Objectives_C objective in objectives) {
			// Rows are numbered from 1 by list position. IndexOf returns the first match, so a row
			// listed twice gets its first number.
			objective.Init (level, objectives.IndexOf (objective) + 1);
		}
	}

	public void CloseMatchDetails ()
	{
		matchDetails_M.CloseMatchDetails ();
		gameObject.SetActive (false);
		ScreenManager.instance.ChangeScene1Screen (ScreenManager.Scene1Screens.LEVEL_MAP);

		event_ObjectivesScreenOpened ("Back_To_Career_Map");
	}

	public void StartMatchWrapper ()
	{
		StartCoroutine (StartMatch ());
	}

	/// <summary>
	/// Timeline: start the animation, wait 0.2 s, spend a life, wait 1 s, then start the match.
	/// </summary>
	IEnumerator StartMatch ()
	{
		if (isAnyButtonClicked == false) {
			isAnyButtonClicked = true;

			if (IsEnergyAvailableForPlay ()) {
				PlayMinusOneEnergyAnimation ();
				yield return new WaitForSeconds (0.2f);
				livesManager.looseOneLife ();
				yield return new WaitForSeconds (1f);

				StartMatchWithEnergy ();
				// Logged after StartMatchWithEnergy, so the event carries HasPlayedLevelBefore as
				// true and the already incremented play count.
				event_ObjectivesScreenOpened ("Game_Start");
			} else {
				// The guard is cleared only on the out-of-energy path. After a successful start it
				// stays set until the next OnEnable.
				isAnyButtonClicked = false;
				ShowOutOfResource ();

				event_ObjectivesScreenOpened ("Out_Of_Energy");
			}
		} else {
			ObtariaUtils.Log ("Already hit Play");
		}
	}

	/// <summary>
	/// Play data is saved before the selected level is stored. At this point the return screen is
	/// LEVEL_MAP_MATCH_DETAILS, which Init set, and MainMenu_M.LoadLastActiveScreen uses it to
	/// reopen the map.
	/// </summary>
	void StartMatchWithEnergy ()
	{
		level.hasPlayedLevelBefore = true;
		level.levelPlayCount++;
		PlayerDataManager.instance.SaveData ();
		PlayerDataManager.instance.selectedLevel = level;
		ScreenManager.instance.screenBeforeLevelChange = ScreenManager.instance.currentScene1Screen;
		SceneLoader.instance.FinishAsyncActivation ();
	}

	void ShowOutOfResource ()
	{
		ObtariaUtils.Log ("Out of Energy");

		if (ShowToast.instance != null) {
			ShowToast.instance.MyShowToastMethod ("Out of Energy");
		}
		outOfResource_C.ShowOutOfResource (OutOfResource_C.ResourceType.ENERGY);
	}
	#endregion
	string GetMatchTypeInString ()
	{
		if (level.matchCategory == MatchCategory.TEST) {
			return "Test";
		} else if (level.matchCategory == MatchCategory.T20) {
			return "T20";
		} else {
			return "ODI";
		}
	}

	string GetMatchLocationInString ()
	{
		if (level.isMatchHomeGame) {
			return "India";
		} else {
			return "Australia";
		}
	}

	bool IsEnergyAvailableForPlay ()
	{
		return livesManager.canPlay ();
	}

	/// <summary>
	/// Reset and rebuild: kill the old sequence and create a paused, reusable one that hides the
	/// label when done. Timeline: from 0 to 0.2 s it fades in and scales to 1, and it rises to the
	/// end position over 1.1 s with OutExpo easing. From 0.7 s to 1.0 s it shrinks to 0.6 and fades
	/// out.
	/// </summary>
	void SetupTween ()
	{
		ResetMinusOneEnergyPostion ();

		minusOneEnergySequence_Career.Kill ();
		minusOneEnergySequence_Career = DOTween.Sequence ().Pause ().SetAutoKill (false).OnComplete (() => {
			minusOneEnergy_Career.gameObject.SetActive (false);
		});

		minusOneEnergySequence_Career
			.Append (minusOneEnergyCG_Career.DOFade (1.0f, 0.2f)).Join (minusOneEnergy_Career.DOScale (1.0f, 0.2f)).Join (minusOneEnergy_Career.DOAnchorPos (minusOneEnergyEndPos, 1.1f, true).SetEase (Ease.OutExpo))
			.Insert (0.7f, minusOneEnergy_Career.DOScale (0.6f, 0.3f))
			.Insert (0.7f, minusOneEnergyCG_Career.DOFade (0f, 0.3f));
	}

	public void PlayMinusOneEnergyAnimation ()
	{
		// Moves the label back to the start, fully visible, before replaying the sequence from the
		// beginning.
		ResetMinusOneEnergyPostion ();
		minusOneEnergySequence_Career.Restart (true);
	}

	void ResetMinusOneEnergyPostion ()
	{
		minusOneEnergy_Career.anchoredPosition = minusOneEnergyStartPos;
		minusOneEnergyCG_Career.alpha = 1f;
		minusOneEnergy_Career.gameObject.SetActive (true);
	}

	#region ANALYTICS

	public void event_ObjectivesScreenOpened (string action)
	{
		// Reads level, so this is only valid after Init.
		Dictionary<string, string> attributeList = new Dictionary<string, string> ();
		attributeList.Add ("Action", action);
		attributeList.Add ("HasPlayedLevelBefore", level.hasPlayedLevelBefore.ToString ());
		attributeList.Add ("PlayCount", level.levelPlayCount.ToString ());
		attributeList.Add ("StarsAchieved", level.starsAchieved.ToString ());
		AnalyticsManager.RecordEvent ("ObjectivesScreenOpened", attributeList, true);
	}

	#endregion
}
