/*
 * Fills the between-overs panel from the game manager: team names and logos, each batsman's name,
 * hand, runs and balls, the bowler, and a centre panel chosen by game mode. Init must supply the
 * level and the manager before the object is enabled, because OnEnable immediately switches the
 * screen manager to its over-change state and builds every section from those fields. Disabling
 * the panel returns the screen manager to the main game screen, and Continue defers to the shared
 * game UI.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class OverChange_UI : MonoBehaviour {

	public TextMeshProUGUI panelHeading;
	public TextMeshProUGUI player1Details;
	public TextMeshProUGUI player2Details;
	public TextMeshProUGUI bowlerDetails;
	public TextMeshProUGUI playerTeamName;
	public TextMeshProUGUI opponentTeamName;
	public Image playerTeamLogo;
	public Image opponentTeamLogo;

	[Header ("Center Panels")]
	public GameObject objectivesCareerGO;
	public GameObject objectivesRewardModeGO;
	public GameObject objectives_CT_ModeGO;
	public Image player1Image;
	public Image player2Image;
	public Image bowlerImage;

	public List<Objectives_C> objectives;
	public Text championsTrophyObjective;

	private FullGameManager fullGameManager;
	private LevelDef level;

	public void Init(LevelDef level, FullGameManager fullGameManager) {
		this.level = level;
		this.fullGameManager = fullGameManager;
	}

	public void OnClickContinue() {
        FullGameUI.instance.overChangeContinueButton();
	}

	private void OnEnable() {
		ScreenManager.instance.ChangeScene2Screen(ScreenManager.Scene2Screens.OVER_CHANGE);
		updateUI();
	}

	private void OnDisable() {
		ScreenManager.instance.ChangeScene2Screen(ScreenManager.Scene2Screens.MAIN_GAME);
	}
	private void updateUI () {
		updateHeader ();
		UpdateScores ();
		updateCenter ();
		updatePlayerImages ();
	}

	private void updateHeader() {
		// If either batsman is out, the panel acts as a scorecard rather than a plain over break.
		if (fullGameManager.player1.isOut || fullGameManager.player2.isOut) {
			panelHeading.text = "SCORECARD";
		} else {
			panelHeading.text = "OVER CHANGE";
		}
	}

	private void UpdateScores () {
		playerTeamName.text = PlayerLogoLoader.instance.GetTeamName (fullGameManager.playerTeam.shortName).ToUpper ();
		opponentTeamName.text = PlayerLogoLoader.instance.GetTeamName (fullGameManager.opponentTeam.shortName).ToUpper ();
		playerTeamLogo.sprite = PlayerLogoLoader.instance.GetTeamLogo (fullGameManager.playerTeam.shortName);
		opponentTeamLogo.sprite = PlayerLogoLoader.instance.GetTeamLogo (fullGameManager.opponentTeam.shortName);
		bowlerDetails.text = string.Format ("{0}\n({1})", fullGameManager.bowler1.bowlerName, fullGameManager.bowlerDescription);
		// For example, a right-handed batsman on 34 off 20 balls reads as name, RHB, 34(20) over
		// three lines; any batsman not flagged right-handed prints LHB.
		player1Details.text = string.Format ("{0}\n{1}\n{2}({3})", 
			fullGameManager.player1.PlayerName, (fullGameManager.player1.isBattingRightHanded == false) ? "LHB" : "RHB", 
			fullGameManager.player1.game_Runs, fullGameManager.player1.game_BallsFaced);
		player2Details.text = string.Format ("{0}\n{1}\n{2}({3})", 
			fullGameManager.player2.PlayerName, (fullGameManager.player2.isBattingRightHanded == false) ? "LHB" : "RHB", 
			fullGameManager.player2.game_Runs, fullGameManager.player2.game_BallsFaced);
	}

	private void updateCenter() {
        // Exactly one of the three centre panels is left active, and only the career branch
        // refreshes the objective rows. That branch is used for every mode other than champions
        // trophy and reward.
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
        else
        {
            objectivesCareerGO.SetActive(true);
            objectivesRewardModeGO.SetActive(false);
            objectives_CT_ModeGO.SetActive(false);
            foreach (Objectives_C objective in objectives)
            {
                objective.Init(level, objectives.IndexOf(objective) + 1);
            }
        }

		// The chase line reads the panel state just set. With a target of 150, 125 team runs and
		// 18 balls left, it shows Chase 25 and then in 18 balls.
		if (objectives_CT_ModeGO.activeSelf) {
			championsTrophyObjective.text = "Chase " + (fullGameManager.targetToChase - fullGameManager.teamRuns).ToString () 
				+ "\n in " + fullGameManager.getBallsLeftInMatch().ToString () + " balls";
		}
	}
	private void updatePlayerImages() {
		player1Image.sprite = PlayerLogoLoader.instance.GetPlayerImage (fullGameManager.player1.GetFullName());
		player2Image.sprite = PlayerLogoLoader.instance.GetPlayerImage (fullGameManager.player2.GetFullName());
		bowlerImage.sprite = PlayerLogoLoader.instance.GetBowlerImage (fullGameManager.bowlerDescription);

		// Both portraits are reset to full white first, so a batsman greyed out earlier is
		// restored once he is no longer out; an out batsman is then tinted to 100 of 255 per
		// colour channel.
		player1Image.color = CommonMethods.colorRGBA (255, 255, 255, 255);
		player2Image.color = CommonMethods.colorRGBA (255, 255, 255, 255);
		if (fullGameManager.player1.isOut) {
			player1Image.color = CommonMethods.colorRGBA (100, 100, 100, 255);
		}
		if (fullGameManager.player2.isOut) {
			player2Image.color = CommonMethods.colorRGBA (100, 100, 100, 255);
		}
	}
}
