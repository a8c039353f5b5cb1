using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/*****************************************************************
** FullGameUI
** Handles all UI-related operations for the full cricket match game
** Manages in-game UI, match start, over changes, game over, and pause screens
******************************************************************/

/// <summary>
/// Struct to hold delivery information for a single ball
/// Contains all details about a single delivery in the game
/// </summary>
public struct DeliveryStruct
{
    public int deliveryNumber;
    public bool isSpin;
    public int contactPointNumber;
    public bool isOTW; // isSwingOTW
    public string swingDirection;
    
    /// <summary>
    /// Constructor to initialize all delivery parameters
    /// </summary>
    public DeliveryStruct(int deliveryNumber, bool isSpin, int contactPointNumber, bool isOTW, string swingDirection)
    {
        this.deliveryNumber = deliveryNumber;
        this.isSpin = isSpin;
        this.contactPointNumber = contactPointNumber;
        this.isOTW = isOTW;
        this.swingDirection = swingDirection;
    }
}

/// <summary>
/// Main UI controller for the full cricket match game
/// Controls all UI elements, transitions, and powerup notifications
/// </summary>
public class FullGameUI : MonoBehaviour
{
    // =====================================================
    // SINGLETON INSTANCE
    // =====================================================
    #region Singleton Pattern
    /// <summary>
    /// Singleton instance for global access to FullGameUI
    /// </summary>
    public static FullGameUI instance;
    #endregion
    
    // =====================================================
    // UI PANEL REFERENCES
    // =====================================================
    #region UI Panel References
    /// <summary>
    /// Reference to the match start UI panel
    /// </summary>
    public MatchStart_UI matchStart_UI;
    
    /// <summary>
    /// Reference to the over change UI panel
    /// Shown between overs during gameplay
    /// </summary>
    public OverChange_UI overChange_UI;
    
    /// <summary>
    /// Reference to the game over UI panel
    /// </summary>
    public GameOver_UI gameOver_UI;
    
    /// <summary>
    /// Reference to the pause menu UI panel
    /// </summary>
    public PauseMenu_UI pauseMenu_UI;
    
    /// <summary>
    /// Reference to the full game UI panel (parent of all UI)
    /// </summary>
    public GameObject FullGameUIPanel;
    
    /// <summary>
    /// UI elements shown during active gameplay
    /// </summary>
    [Header("InGame UI")]
    public GameObject inGameDisplay;
    #endregion

    // =====================================================
    // SCORE COUNTER DISPLAY REFERENCES
    // =====================================================
    #region Score Display References
    /// <summary>
    /// Top right corner label (usually shows player 1 score)
    /// </summary>
    public TextMeshProUGUI rightTopLabel;
    
    /// <summary>
    /// Top right corner data (usually shows player 1 runs)
    /// </summary>
    public TextMeshProUGUI rightTopData;
    
    /// <summary>
    /// Bottom right corner label (usually shows player 2 score)
    /// </summary>
    public TextMeshProUGUI rightBotLabel;
    
    /// <summary>
    /// Bottom right corner data (usually shows player 2 runs)
    /// </summary>
    public TextMeshProUGUI rightBotData;
    
    /// <summary>
    /// Shows bowler type and current over status
    /// </summary>
    public TextMeshProUGUI bowlerType;
    
    /// <summary>
    /// Top left corner label (usually shows team name)
    /// </summary>
    public TextMeshProUGUI leftTopLabel;
    
    /// <summary>
    /// Shows team score and wickets
    /// </summary>
    public TextMeshProUGUI score_UI;
    
    /// <summary>
    /// Shows runs for each ball of the current over
    /// </summary>
    public TextMeshProUGUI[] runsPerBall_UI;
    
    /// <summary>
    /// In-game 3D text display (shown in certain game modes)
    /// </summary>
    public TextMeshPro _3DText;
    
    /// <summary>
    /// Text notification for invalid actions or wrong one called
    /// </summary>
    public Text wrongOneNotification;
    #endregion
    
    // =====================================================
    // OVER CHANGE SCREEN REFERENCES
    // =====================================================
    #region Over Change Panel References
    /// <summary>
    /// Parent object for the match start panel
    /// </summary>
    [Header("Over Change - Center Panels")]
    public GameObject matchStartParent;
    
    /// <summary>
    /// Parent object for the over change panel
    /// </summary>
    public GameObject overChangeParent;
    
    /// <summary>
    /// Parent object for the team sheet panel
    /// </summary>
    public GameObject teamSheetParent;
    
    /// <summary>
    /// Parent object for bowler and batsman details panel
    /// </summary>
    public GameObject bowlerBatsmanDetailsParent;
    
    /// <summary>
    /// Parent object for the first screen panel
    /// </summary>
    public GameObject firstScreenParent;
    
    /// <summary>
    /// Career mode objectives UI elements
    /// </summary>
    public GameObject objectivesCareer;
    
    /// <summary>
    /// Challenger mode objectives UI elements
    /// </summary>
    public GameObject objectivesChallenger;
    
    /// <summary>
    /// Player team name in over change screen
    /// </summary>
    [Header("Header Footer Elements")]
    public Text playerTeamName_OCUI;
    
    /// <summary>
    /// Opponent team name in over change screen
    /// </summary>
    public Text opponentTeamName_OCUI;
    
    /// <summary>
    /// Current over number display in over change screen
    /// </summary>
    public Text overs_OCUI;
    
    /// <summary>
    /// Target runs display in over change screen
    /// </summary>
    public Text target_OCUI;
    
    /// <summary>
    /// Team score display in over change screen
    /// </summary>
    public Text score_OCUI;
    
    /// <summary>
    /// Weather condition text display in first screen panel
    /// </summary>
    [Header("First Screen Elements")]
    public Text weatherCondition_OCUI;
    
    /// <summary>
    /// Pitch type text display in first screen panel
    /// </summary>
    public Text pitchType_OCUI;
    
    /// <summary>
    /// Time of day text display in first screen panel
    /// </summary>
    public Text time_OCUI;
    
    /// <summary>
    /// Weather condition icon in first screen panel
    /// </summary>
    public Image weatherIcon_OCUI;
    
    /// <summary>
    /// References to all bowler info panels with images in first screen
    /// </summary>
    public BowlerStartScreen_UI[] bowlerStartScreenUI;
    
    /// <summary>
    /// Opponent team logo image display
    /// </summary>
    public Image opponentTeamLogo;
    
    /// <summary>
    /// Array of team logo sprites for displaying the opponent team
    /// </summary>
    public Sprite[] teamLogos;
    #endregion
    
    // =====================================================
    // SAVE ME PANEL REFERENCES
    // =====================================================
    #region Save Me Panel
    /// <summary>
    /// Reference to the save me panel for extra life shown after batsman getting out
    /// </summary>
    public SaveMe_UI saveMePanel;
    #endregion
    
    // =====================================================
    // CUTSCENE UI
    // =====================================================
    #region Cutscene Panel
    /// <summary>
    /// Reference to the cutscene UI panel
    /// </summary>
    public GameObject cutsceneUI;
    
    /// <summary>
    /// Reference to the cutscene manager that controls cutscene progression
    /// </summary>
    public CutsceneManager cutsceneManager;
    #endregion
    
    // =====================================================
    // SCREEN TRANSITION SCRIPTS
    // =====================================================
    #region Screen Transitions
    /// <summary>
    /// Reference to the dark overlay for screen transitions
    /// </summary>
    public CanvasGroup screenTransitionPanel;
    #endregion
    
    // =====================================================
    // GAME OVER & OBJECTIVES UI
    // =====================================================
    #region Game Over & Objectives
    /// <summary>
    /// Text displays for match objectives and final results
    /// </summary>
    public Text[] objectiveMsg;

    /// <summary>
    /// Reference to the game over screen panel
    /// </summary>
    public GameOver_UI gameOverScreenUI;
    
    /// <summary>
    /// Text displaying game result (win/loss/draw)
    /// </summary>
    public Text gameResultText;
    #endregion

    // =====================================================
    // POWER UP NOTIFIER PANEL
    // =====================================================
    #region PowerUp Notification
    /// <summary>
    /// Image holder for powerup notification
    /// </summary>
    [Header("PowerupNotifier")]
    public Image powerupNotifierHolder;
    
    /// <summary>
    /// Canvas group for powerup notification fade effects
    /// </summary>
    public CanvasGroup powerupNotifierCG;
    
    /// <summary>
    /// Sprites for different powerup types
    /// </summary>
    public Sprite superShot_Sprite;
    public Sprite bounceAssist_Sprite;
    public Sprite swingAssist_Sprite;
    
    /// <summary>
    /// Animation sequence for powerup notifications
    /// </summary>
    private Sequence powerupNotifierSequence;
    #endregion

    // =====================================================
    // EXTRA LIFE (SAVE ME) FUNCTIONS
    // =====================================================
    #region Extra Life Methods
    /// <summary>
    /// Shows the extra life panel when batsman gets out
    /// Allows player to choose between accepting out or using powerup save
    /// </summary>
    public void showExtraLifePanel()
    {
        inGameDisplay.SetActive(false);
        saveMePanel.showExtraLifePanel();
    }

    /// <summary>
    /// Closes the extra life panel and returns to gameplay
    /// Used when player accepts being out
    /// </summary>
    public void closeExtraLifePanel()
    {
        Debug.Log(this.GetType().Name + "  " + MethodBase.GetCurrentMethod().Name);
        inGameDisplay.SetActive(true);
        updateScoreBoard();
        Camera.main.gameObject.GetComponent<BoxBlur>().deactivateBoxBlur();
        saveMePanel.gameObject.SetActive(false);
    }
    #endregion
    
    // =====================================================
    // CUTSCENE FUNCTIONS
    // =====================================================
    #region Cutscene Methods
    /// <summary>
    /// Shows or hides the cutscene UI
    /// </summary>
    /// <param name="status">True to show cutscene UI, false to hide it</param>
    public void showCutsceneUI(bool status)
    {
        if (status)
            ScreenManager.instance.ChangeScene2Screen(ScreenManager.Scene2Screens.CUTSCENE);
        else
            ScreenManager.instance.ChangeScene2Screen(ScreenManager.Scene2Screens.MAIN_GAME);
        
        inGameDisplay.SetActive(!status);
        cutsceneUI.SetActive(status);
    }
    #endregion

    // =====================================================
    // SCREEN TRANSITION METHODS
    // =====================================================
    #region Screen Transition Methods
    /// <summary>
    /// Handles smooth fading transitions between screens
    /// </summary>
    public void smoothFadeScreens()
    {
        // The overlay is shown at zero alpha before time stops, so the first frame after the call
        // is not a flash of black.
        screenTransitionPanel.gameObject.SetActive(true);
        screenTransitionPanel.alpha = 0f;
        // Gameplay is frozen for the whole fade; the tween is set to unscaled update so it still
        // runs while timeScale is 0.
        Time.timeScale = 0;
        
        // The yoyo runs twice, so OnStepComplete fires twice; this flag limits the reset to the
        // first step, when the screen is fully dark.
        bool initializationDone = false;
        screenTransitionPanel.DOFade(1f, 0.2f).SetLoops(2, LoopType.Yoyo)
            .SetUpdate(true).SetEase(Ease.OutCubic)
            .OnStepComplete(() => {
                if (!initializationDone)
                {
                    initializationDone = true;
                    // Objects are reset while the overlay is opaque, so the player never sees them
                    // jump back into place.
                    FullGameManager.instance.initializeAllObjects();
                }
            })
            .OnComplete(() => {
                ObtariaUtils.LogWarning("Pause Menu Static Flag status - " + PauseMenu_UI.isGamePaused);
                // Time is restarted only when the pause menu is not open; otherwise ending the
                // fade would unpause a game the player paused during it.
                if (!PauseMenu_UI.isGamePaused)
                    Time.timeScale = 1;
                // The overlay is hidden after the second step, once alpha is back at 0, so it no
                // longer blocks input.
                screenTransitionPanel.gameObject.SetActive(false);
            });
    }

    /// <summary>
    /// Shows the dark screen immediately (for transitions away from game)
    /// </summary>
    public void ShowDarkScreen()
    {
        screenTransitionPanel.gameObject.SetActive(true);
        screenTransitionPanel.alpha = 1f;
    }

    /// <summary>
    /// Fades out the screen transition panel
    /// </summary>
    public void FadeOutScreen()
    {
        // This tween runs on scaled time, so it does not advance while timeScale is 0.
        screenTransitionPanel.DOFade(0f, 1f);
    }
    #endregion
    
    // =====================================================
    // PAUSE MENU METHODS
    // =====================================================
    #region Pause Menu Methods
    /// <summary>
    /// Handles pause button click, shows pause menu
    /// </summary>
    public void OnPause()
    {
        ScreenManager.instance.ChangeScene2Screen(ScreenManager.Scene2Screens.PAUSE);
        pauseMenu_UI.gameObject.SetActive(true);
        inGameDisplay.SetActive(false);
        pauseMenu_UI.onPause();
    }
	
	/// <summary>
    /// Handles resume button click, returns to gameplay
    /// </summary>
    public void OnResume()
    {
        ScreenManager.instance.ChangeScene2Screen(ScreenManager.Scene2Screens.MAIN_GAME);
        pauseMenu_UI.gameObject.SetActive(false);
        inGameDisplay.SetActive(true);
    }
    #endregion
    
    // =====================================================
    // INITIALIZATION METHODS
    // =====================================================
    #region Initialization Methods
    /// <summary>
    /// Awake method to initialize the singleton instance
    /// </summary>
    public void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Initialize UI elements and animations
    /// </summary>
    public void Init()
    {
        pauseMenu_UI.checkPreviousSettings();
        
        // Deactivate the 3D text for Career mode
        if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.CAREER_MODE)
            _3DText.gameObject.SetActive(false);
        
        // Setup powerup notification animation sequence
        powerupNotifierSequence = DOTween.Sequence().SetAutoKill(false).Pause()
            .OnComplete(() => {
                // The holder is hidden once the sequence ends; showPowerupActivatedNotification
                // turns it back on before each restart.
                powerupNotifierHolder.gameObject.SetActive(false);
            });
        
        // Fade-in and scale-up take 0.2s while the slide to y -30 runs for 1.5s. At 1.2s the
        // fade-out and shrink to 0.8 begin, lasting 0.3s, so both end together at 1.5s.
        powerupNotifierSequence
            .Append(powerupNotifierCG.DOFade(1f, 0.2f))
            .Join(powerupNotifierHolder.rectTransform.DOScale(1f, 0.2f))
            .Join(powerupNotifierHolder.rectTransform.DOAnchorPos(new Vector2(0, -30f), 1.5f).SetEase(Ease.OutExpo))
            .Insert(1.2f, powerupNotifierHolder.rectTransform.DOScale(0.8f, 0.3f))
            .Insert(1.2f, powerupNotifierCG.DOFade(0f, 0.3f));
        
        // Both scoreboards are filled right away, so the first frame shows real values and not the
        // placeholders set in the editor.
        updateScoreBoard();
        updateOverChangeScoreBoard();
    }

    /// <summary>
    /// Start match simulation after initialization
    /// </summary>
    public void StartSimulation()
    {
        showOverChangeScoreBoard(3);
        event_Game_Start();
    }
    #endregion
    
    // =====================================================
    // SCOREBOARD UPDATE METHODS
    // =====================================================
    #region Scoreboard Updates
    /// <summary>
    /// Updates the main scoreboard (score, wickets, overs, etc.)
    /// </summary>
    public void updateScoreBoard()
    {
        updateScore();
        updateRunsPerBall();

        // Both branches call showPlayerScores, so ballNumber has no effect on what is shown here;
        // showTarget_ReqdRR is never called from this method.
        if (FullGameManager.instance.ballNumber == 2 || FullGameManager.instance.ballNumber == 4)
        {
            // Easier to set batsmen to other stats then showing Target and RequiredRunRate every 2 balls
            showPlayerScores();
        }
        else
        {
            // Updating Player Scores
            showPlayerScores();
        }

        update3DText();
    }
    
    /// <summary>
    /// Updates the 3D text display with the runs and balls left in the match
    /// </summary>
    private void update3DText()
    {
        // This shows runs still needed, a line break, then "in" and the balls left. For example,
        // target 50 with 38 scored and 9 balls left gives "12\nin 9".
        _3DText.text = (FullGameManager.instance.targetToChase - FullGameManager.instance.teamRuns) // Print runs left in the match
                       + "\nin " // Print Adverb of the balls left
                       + FullGameManager.instance.getBallsLeftInMatch(); // Print balls left
    }

    /// <summary>
    /// Inverts the 3D text orientation based on batsman handedness
    /// </summary>
    /// <param name="isBatsmanRightHanded">True if batsman is right-handed</param>
    public void invert3DText(bool isBatsmanRightHanded)
    {
        if (isBatsmanRightHanded)
        {
            _3DText.transform.localScale = new Vector3(1, 1, 1);
            _3DText.alignment = TextAlignmentOptions.Left;
        }
        else
        {
            // Scaling x by -1 mirrors the text for a left-hander. Right alignment keeps the
            // mirrored text anchored on the same side.
            _3DText.transform.localScale = new Vector3(-1, 1, 1);
            _3DText.alignment = TextAlignmentOptions.Right;
        }
    }
    #endregion

    // =====================================================
    // SCORE DISPLAY METHODS
    // =====================================================
    #region Score Display Methods
    /// <summary>
    /// Updates the team score display
    /// </summary>
    private void updateScore()
    {
        // The short team name is set only before the first ball; after that the label keeps
        // whatever text it already has.
        if (FullGameManager.instance.teamBallsFaced < 1)
        {
            leftTopLabel.text = FullGameManager.instance.playerTeam.shortName;            
        }
        // This produces, for example, "45/2 (3.4)": runs/wickets (completed overs.ball in over).
        score_UI.text = FullGameManager.instance.teamRuns.ToString() + "/" + FullGameManager.instance.teamWickets.ToString() + " ("+
               FullGameManager.instance.oversCompleted + "." + FullGameManager.instance.ballNumber + ")";
    }
    
    /// <summary>
    /// Shows the target and required run rate (used every 2 balls)
    /// </summary>
    private void showTarget_ReqdRR()
    {
        rightTopLabel.text = "TARGET";
        rightTopData.text = FullGameManager.instance.targetToChase.ToString();
        rightBotLabel.text = "REQD RR";
        rightBotData.text = FullGameManager.instance.teamRequiredRunRate.ToString("F1"); 
    }

    /// <summary>
    /// Shows player scores with indicator of which player is on strike
    /// </summary>
    public void showPlayerScores()
    {
        rightTopLabel.text = CommonMethods.playerNameShorten(FullGameManager.instance.player1.PlayerName, 12).ToUpper();
        rightTopData.text = FullGameManager.instance.player1.game_Runs.ToString();

        rightBotLabel.text = CommonMethods.playerNameShorten(FullGameManager.instance.player2.PlayerName, 12).ToUpper();
        rightBotData.text = FullGameManager.instance.player2.game_Runs.ToString();

        if (FullGameManager.instance.isPlayer_1_OnStrike)
        {
            // The striker is marked with "*"; the other name gets three spaces so both names line
            // up at roughly the same indent.
            rightTopLabel.text = "*" + rightTopLabel.text;
            rightBotLabel.text = "   " + rightBotLabel.text;
        }
        else
        {
            rightTopLabel.text = "   " + rightTopLabel.text;
            rightBotLabel.text = "*" + rightBotLabel.text;
        }
    }
    
    /// <summary>
    /// Updates the runs per ball display for the current over
    /// </summary>
    private void updateRunsPerBall()
    {
        Debug.LogWarning("Updating runs per ball");
        updateRunsPerBallCommon();
    }

    private void updateRunsPerBallCommon()
    {
        // Convert ballNumber to 0-5 format (instead of 1-6) and set run value in appropriate run_per_ball_UI element
        int ballIndex = FullGameManager.instance.ballNumber - 1;

        // -2 marks a no ball and leaves the slot as it is; -1 marks a wicket. Any other value is
        // written as the run count.
        if (FullGameManager.instance.lastBallRuns == -2)
        {
            // No ball. Do nothing
        }
        else if (FullGameManager.instance.lastBallRuns != -1)
        {
            // Not out, update score normally
            runsPerBall_UI[ballIndex == -1 ? 5 : ballIndex].text = FullGameManager.instance.lastBallRuns.ToString();
        }
        else
        {
            // Out, show W instead of run score
            runsPerBall_UI[ballIndex == -1 ? 5 : ballIndex].text = "W";
        }
    }
    
    /// <summary>
    /// Called at the end of each over to reset over type and clear run per ball display
    /// </summary>
    public void updateOverTypeAndResetRunsPerBall()
    {
        foreach (TextMeshProUGUI text in runsPerBall_UI)
        {
            // Clearing every slot means the next over begins with an empty strip;
            // updateRunsPerBallCommon never clears a slot on its own.
            text.text = string.Empty;
        }

        bowlerType.text = FullGameManager.instance.currentBowler;
    }
    #endregion

    // =====================================================
    // OVER CHANGE SCREEN UPDATE METHODS
    // =====================================================
    #region Over Change Screen Updates
    /// <summary>
    /// Updates all sections of the over change scoreboard
    /// </summary>
    public void updateOverChangeScoreBoard()
    {
        updateOC_Header();
        updateOC_Footer();        
        updateOC_TeamSheet();
    }
    
    /// <summary>
    /// Shows a notification message with animation
    /// </summary>
    /// <param name="s">The message text to display</param>
    public IEnumerator textNotificationAnim(string s)
    {
        RectTransform rt = wrongOneNotification.GetComponent<RectTransform>();
        wrongOneNotification.text = s;
        rt.anchoredPosition = new Vector2(93, 40);
        wrongOneNotification.gameObject.SetActive(true);
        rt.DOAnchorPos(new Vector3(93, -25, 0), 0.5f).SetEase(Ease.OutBack);
        yield return new WaitForSeconds(2.5f);
        wrongOneNotification.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Counts the bowler info panels of the first screen
    /// </summary>
    private void updateOC_FirstScreen()
    {
        int count = 0;
        foreach (BowlerStartScreen_UI bssUI in bowlerStartScreenUI)
        {
            count++;
        }
    }

    /// <summary>
    /// Updates the header portion of the over change scoreboard with team names
    /// </summary>
    private void updateOC_Header()
    {
        playerTeamName_OCUI.text = FullGameManager.instance.playerTeam.fullName.ToUpper();
        opponentTeamName_OCUI.text = FullGameManager.instance.opponentTeam.fullName.ToUpper();
    }
    
    /// <summary>
    /// Updates the footer portion with match statistics
    /// </summary>
    private void updateOC_Footer()
    {
        // After the sixth ball, the over counter shows as the next whole over, e.g. 4.0, rather
        // than 3.6.
        if (FullGameManager.instance.ballNumber == 6)
            overs_OCUI.text = (FullGameManager.instance.oversCompleted + 1) + ".0" +
                              " (" + FullGameManager.instance.maximumOvers + ")";
        else
            overs_OCUI.text = FullGameManager.instance.oversCompleted + "." + FullGameManager.instance.ballNumber +
                              " (" + FullGameManager.instance.maximumOvers + ")";

        target_OCUI.text = FullGameManager.instance.targetToChase.ToString();
        score_OCUI.text = FullGameManager.instance.teamRuns + "/" + FullGameManager.instance.teamWickets;
    }

    /// <summary>
    /// Placeholder for updating a batsman image in the over change screen
    /// This method is disabled
    /// </summary>
    /// <param name="updatePlayer1">True to update player1, false for player2</param>
    /// <param name="squadPosition">The squad position of the batsman</param>
    public void updateBatsmanImage(bool updatePlayer1, int squadPosition)
    {
        if (updatePlayer1)
        {
        }
    }

    /// <summary>
    /// Placeholder for getting the sprite for a batsman by their number
    /// This method is disabled
    /// </summary>
    /// <param name="batsmanNumber">The batsman number to get the image for</param>
    /// <returns>Always null</returns>
    private Sprite getBatsmanImage(int batsmanNumber)
    {
        return null;
    }

    /// <summary>
    /// Updates the team sheet in the over change screen
    /// </summary>
    private void updateOC_TeamSheet()
    {
        int count = 0;
    }
    
    /// <summary>
    /// Gets a team player by squad position
    /// </summary>
    /// <param name="position">The squad position to retrieve</param>
    /// <returns>The team player at the specified position</returns>
    private TeamPlayer getBatsman_Bowler_Wicketkeeper(int position)
    {
        return FullGameManager.instance.playerTeam.teamPlayers[position];
    }

    /// <summary>
    /// Shows the over change scoreboard with the specified panel number
    /// </summary>
    /// <param name="panelNumber">The panel number to show (2 for overChange, 3 for matchStart)</param>
    public void showOverChangeScoreBoard(int panelNumber)
    {
        // The camera's field of view is reset to 60 before the overlay panel is shown.
        Camera.main.fieldOfView = 60;
        inGameDisplay.SetActive(false);
        // Only 2 and 3 open a panel. Any other value, including the 1 passed by
        // overChangeSwitchDisplay, only hides the in-game display.
        if (panelNumber == 2)
        {
            overChangeParent.SetActive(true);
        }
        else if (panelNumber == 3)
        {
            matchStartParent.SetActive(true);

            // In CAREER mode the career objectives are shown and the challenger ones hidden, and
            // the reverse in every other mode.
            if (SuperGameManager.instance.currentGame != SuperGameManager.GameModes.CAREER_MODE)
            {
                objectivesChallenger.SetActive(true);
                objectivesCareer.SetActive(false);
            }
            else
            {
                objectivesChallenger.SetActive(false);
                objectivesCareer.SetActive(true);
            }
        }
    }
    
    /// <summary>
    /// Switches between different panels in the center of the over change scoreboard
    /// Not used anymore after update to use single panel for over change and match start screens
    /// </summary>
    /// <param name="panelNumber">The panel number to switch to</param>
    private void switchCenterPanel(int panelNumber)
    {
        if (panelNumber == 1)
        {
            teamSheetParent.SetActive(true);
            bowlerBatsmanDetailsParent.SetActive(false);
            firstScreenParent.SetActive(false);
        }

        if (panelNumber == 2)
        {
            teamSheetParent.SetActive(false);
            bowlerBatsmanDetailsParent.SetActive(true);
            firstScreenParent.SetActive(false);
        }

        if (panelNumber == 3)
        {
            teamSheetParent.SetActive(false);
            bowlerBatsmanDetailsParent.SetActive(false);
            firstScreenParent.SetActive(true);
        }
    }
    
    /// <summary>
    /// Handles the continue button click in the over change screen
    /// </summary>
    public void overChangeContinueButton()
    {
        // The panel closes first; after that the next over starts, or, after a dismissal, the team
        // sheet is updated instead.
        closeOverChangeScoreBoard();
        if (!FullGameManager.instance.outFlag)
            FullGameManager.instance.startNextOver();
        else
            FullGameManager.instance.updateTeamSheet();
    }

    /// <summary>
    /// Switches between different displays in the over change screen (team sheet vs bowler details)
    /// </summary>
    public void overChangeSwitchDisplay()
    {
        if (bowlerBatsmanDetailsParent.activeSelf)
        {
            showOverChangeScoreBoard(1);
        }
        else
        {
            showOverChangeScoreBoard(2);
        }
    }
    
    /// <summary>
    /// Closes the over change scoreboard
    /// </summary>
    public void closeOverChangeScoreBoard()
    {
        overChangeParent.SetActive(false);
        matchStartParent.SetActive(false);
        inGameDisplay.SetActive(true);
    }

    /// <summary>
    /// Updates the bowler description in the over change screen
    /// </summary>
    /// <param name="rightArmBowler">True if bowler is right-arm, false if left-arm</param>
    /// <param name="currentBowler">The current bowler type ("OS", "LS", or "F")</param>
    public void updateBowlerDescription(bool rightArmBowler, string currentBowler)
    {
        if (rightArmBowler)
        {
        }
        else
        {
            string mirroredBowlerType;
            if (currentBowler == "OS")
                mirroredBowlerType = "LS";
            else if (currentBowler == "LS")
                mirroredBowlerType = "OS";
            else
                mirroredBowlerType = "F";
        }
    }
    #endregion

    // =====================================================
    // GAME OVER METHODS
    // =====================================================
    #region Game Over Methods
    /// <summary>
    /// Simulates remainder of match and shows game over screen
    /// </summary>
    public void onClickSimulateMatch()
    {
        // The match result comes only from the batting simulation's return value.
        bool isPlayerTeamWon = MatchSimulator.instance.simulateBattingForPlayerTeam();
        FullGameManager.instance.currentGameResult = isPlayerTeamWon 
            ? FullGameManager.GameResult.WIN 
            : FullGameManager.GameResult.LOSS;
        FullGameManager.instance.addPointsAndSimulateOtherGames(isPlayerTeamWon);
        // A fade between deliveries is cut short before it sets up the next ball.
        DOTween.Kill(screenTransitionPanel);
        screenTransitionPanel.gameObject.SetActive(false);
        Time.timeScale = 1;
        FullGameManager.instance.endSimulatedMatch();
    }
    
    /// <summary>
    /// Shows the game over screen with a star rating for the match
    /// </summary>
    /// <param name="starRatingOfMatch">The star rating for the match (0-3)</param>
    public void showGameOverScreen(int starRatingOfMatch)
    {
        // To get the final score display in UI
        updateOC_Footer();

        inGameDisplay.SetActive(false);
        gameOverScreenUI.gameObject.SetActive(true);
    }

    /// <summary>
    /// Sets the game result in the UI based on match outcome
    /// </summary>
    /// <param name="starRatingOfMatch">The star rating for the match</param>
    private void setGameResultInUI(int starRatingOfMatch)
    {
    }

    /// <summary>
    /// Gets description text for a match objective
    /// </summary>
    /// <param name="requiredObjectType">The type of objective</param>
    /// <param name="value">The required value for the objective</param>
    /// <returns>Display string for the objective</returns>
    public string getObjectivesInStatement(ObjectiveType requiredObjectType, int value)
    {
        return string.Empty;
    }
    #endregion
    
    // =====================================================
    // POWERUP METHODS
    // =====================================================
    #region Powerup Methods
    /// <summary>
    /// Shows notification when a powerup is activated
    /// </summary>
    /// <param name="powerupNumber">The type of powerup activated</param>
    public void showPowerupActivatedNotification(int powerupNumber)
    {
        switch (powerupNumber)
        {
            case 0:
                powerupNotifierHolder.sprite = superShot_Sprite;
                break;
            case 1:
                powerupNotifierHolder.sprite = bounceAssist_Sprite;
                break;
            default:
                powerupNotifierHolder.sprite = swingAssist_Sprite;
                break;
        }

        // The holder is reset to its start position and alpha 0 before each restart, so it always
        // slides up from y -200 and fades in.
        powerupNotifierHolder.rectTransform.anchoredPosition = new Vector2(0, -200f);
        powerupNotifierCG.alpha = 0f;
        powerupNotifierHolder.gameObject.SetActive(true);
        // Restart replays the whole sequence even if the previous notification has not finished.
        powerupNotifierSequence.Restart(true);
    }
    #endregion
    
    // =====================================================
    // UNITY LIFECYCLE METHODS
    // =====================================================
    #region Unity Lifecycle Methods
    /// <summary>
    /// Called when the application is paused or resumed
    /// </summary>
    /// <param name="pauseStatus">True if application is paused, false if resumed</param>
    private void OnApplicationPause(bool pauseStatus)
    {
        ObtariaUtils.Log("GameScene Pause Status - " + pauseStatus);
        // Nothing is done when the app goes to the background; only resuming is handled.
        if (pauseStatus)
        {
        }
        else if (ScreenManager.instance.currentScene2Screen == ScreenManager.Scene2Screens.VIDEO_AD)
        {
            // Coming back from a video ad grants the revive only if SaveMe_UI reports the video as
            // completed.
            if (SaveMe_UI.instance.wasVideoCompleted)
            {
                ScreenManager.instance.ChangeScene2Screen(ScreenManager.Scene2Screens.SAVE_ME);
                StartCoroutine(SaveMe_UI.instance.changeUmpireAndGrantLife());
                FullGameManager.instance.event_GameAcceptDefeat("Video_Revive");
            }
            else
                Debug.Log("Video not completed");
            
        }
        else if (ScreenManager.instance.currentScene2Screen == ScreenManager.Scene2Screens.MAIN_GAME)
        {
            // Returning to the app during play opens the pause menu, so play does not carry on at
            // once.
            OnPause();
        }
    }
    #endregion
    
    // =====================================================
    // ANALYTICS EVENT METHODS
    // =====================================================
    #region Analytics Events
    /// <summary>
    /// Records analytics when game starts
    /// </summary>
    public void event_Game_Start()
    {
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("Level", FullGameManager.instance.gameLevel.levelNumber.ToString());
        dict.Add("Mode", FullGameManager.instance.gameLevel.matchCategory.ToString());
        AnalyticsManager.RecordEvent("Game_Start",dict,true);
    }
    #endregion
}
