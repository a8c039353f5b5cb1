/*
 * Runs one batting innings of a cricket match. setupGame loads the level, the teams and the
 * starting score from CricketSimStarter, picks the first bowler and sends out the opening pair.
 * For each ball, getNextDelivery either ends the over or checks strike and starts the
 * startNextDelivery coroutine, which picks and classifies a delivery number. initializeAllObjects
 * then hands those values to the scene controllers. ballConnected turns the collider hit into
 * lastBallRuns and outFlag, endOfDelivery folds them into the totals and sets hasGameEnded, and
 * endOf_NPC_Anims continues play, pauses for a wicket or ends the match, after which acceptDefeat
 * rates the counters against the star objectives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;
using Random = UnityEngine.Random;

public class FullGameManager : MonoBehaviour
{
    /// <summary>
    /// Replaced in setupGame by CricketSimStarter's level. It supplies the target, the overs, the
    /// wickets, the score and balls already completed, and the three star objectives read at game
    /// end.
    /// </summary>
    public LevelDef gameLevel;

    /// <summary>
    /// When true, startNextDelivery leaves lowForm untouched, so it keeps whatever value it held
    /// before.
    /// </summary>
    public bool testingMode;

    /// <summary>
    /// FIXED_DELIVERY_TESTING lets the W and Q keys step deliveryNumber and derives the bowler from
    /// it. CALMELIX_MODE plays fixed six-ball sequences. TUTORIAL_MODE fixes the first bowler and
    /// then alternates "F" and "LS". Any other mode leaves the choice to the random rotation and to
    /// DeliverySets.
    /// </summary>
    public GameTestingMode gameTestingMode;

    public Text deliveryNumberText;

    /// <summary>
    /// Set in Awake, so whichever instance woke last is the one other scripts reach through this
    /// field.
    /// </summary>
    public static FullGameManager instance;

    public CameraController camera2;
    public BatsmanController batsman1;
    public BowlerController bowler1;
    public DeliveryController spinDelivery1;
    public BallColliderDetect ballColliderDetect;
    public Stump1 stump1;
    public Ball3 ball3;
    public BodyHit1 bodyHit1;
    public Fielders3Controller fielders3Controller;
    public WicketkeeperController wicketkeepr1;
    public NonStrikerController nonStriker1;
    public DeliverySets bowlerDeliveries;
    public FormControl formControl;
    public FlashText flashTextScript;
    public InvertCamera invertCameraScript;
    public TutorialManager tutorialManager;

    /// <summary>
    /// Limits copied from gameLevel in setupGame; hasGameEndedCheck compares teamWickets and
    /// teamBallsFaced against them.
    /// </summary>
    public int maximumWickets;
    public int maximumOvers;
    public int targetToChase;
    public bool hasGameEnded;

    /// <summary>
    /// Running innings totals, seeded in setupGame from the level so a match can resume part way.
    /// teamBallsFaced counts every ball, including those completed before this session; for
    /// example, 3 overs and 2 balls seed it to 20.
    /// </summary>
    public int teamRuns;
    public int teamWickets;
    public float teamCurrentRunRate;
    public float teamRequiredRunRate;
    public int oversCompleted;
    public int teamBallsFaced;

    public float currentRunRate;
    public float requiredRunRate;

    public int targetLeft;
    /// <summary>
    /// -1 marks a wicket and 0 to 6 the runs off the ball. startNextDelivery sets it back to 0
    /// after checkBatsmanOnStrike has read it.
    /// </summary>
    public int lastBallRuns = -2;

    private int lastOverRuns; // total runs made in the last over
    private int lastOverRunsTemp;
    /// <summary>
    /// Takes values 1 to 4. Bowlers 1 and 3 are the "F" bowlers and count as pace in
    /// updateRunsScoredInOverCount and in the CALMELIX sequences; 2 and 4 land in the spin bucket.
    /// </summary>
    private int currentBowlerNumber = 2;
    /// <summary>
    /// Holds one of "F", "OS" or "LS", and is passed to DeliverySets.setDeliveryType and to the
    /// bowler description UI.
    /// </summary>
    public string currentBowler = "F";
    /// <summary>
    /// Only indexes 2 and 5 are read, so deliverySpeed is either 1 or 1.4.
    /// </summary>
    private float[] speeds = new float[6] {.8f, .9f, 1, 1.4f, 1.4f, 1.4f};

    /// <summary>
    /// Set by hasGameEndedCheck or checkDrawOrLoss and reset to NO_RSULT by getExtraLife. Several
    /// objective checks pass only when it is WIN.
    /// </summary>
    public GameResult currentGameResult;

    public int arcadeHighScore;
    public int currentScore;

    public float formFillAmount;
    /// <summary>
    /// Recomputed for each delivery in startNextDelivery. When true, a ball striking the body is
    /// given out LBW; the value is also passed to the batsman and fielders controllers.
    /// </summary>
    public bool lowForm;
    public bool isPlayer_1_OnStrike = true;
    public bool isCameraForRightHanded = true;
    /// <summary>
    /// Raised by ballConnected on any wicket, so that updateAllStats records a wicket instead of
    /// runs. Cleared by callNextBatsman and by getExtraLife.
    /// </summary>
    public bool outFlag;
    public bool centuryAnimationCheck;

    public OutType currentOutType;
    /// <summary>
    /// Holds back the OUT text for a catch until endOf_NPC_Anims, so it appears after the fielding
    /// animation instead of at contact.
    /// </summary>
    private bool showCatchOutNotification;

    private int powerupsAtStartOfGame = 5;
    /// <summary>
    /// Identifies the current delivery. Its numeric range decides speed, spin and inverse timing in
    /// startNextDelivery, and initializeAllObjects hands it to the scene controllers.
    /// </summary>
    public int deliveryNumber;
    public float deliverySpeed;
    private bool spinBowler;
    private bool inverseTiming;
    /// <summary>
    /// Balls bowled in the current over. startNextDelivery increments it at the end of each
    /// delivery setup, and hasOverEnded wraps 6 back to 0.
    /// </summary>
    public int ballNumber;

    /// <summary>
    /// Runs off the bat in the current over. incrementRuns adds to it, and the total is filed into
    /// the pace or spin list when the over is closed.
    /// </summary>
    public int runsScoredInOver;

    /// <summary>
    /// Each entry holds one filed over's runs. The spin, pace and best-over objectives read these
    /// lists.
    /// </summary>
    private List<int> runsScoreAgainstSpinner = new List<int>();
    private List<int> runsScoreAgainstPacer = new List<int>();

    /// <summary>
    /// Chosen at random each over outside the tutorial and set true for the tutorial's first over;
    /// passed to setDeliveryType.
    /// </summary>
    public bool OTW;
    public bool rightArmBowler;
    public string bowlerDescription;

    public bool sixMultiplierOn;
    public int sixMultiplierCount;

    public bool fourMultiplierOn;
    public int fourMultiplierCount;

    public bool boundaryMultiplierOn;
    public int boundaryMultiplierCount;

    /// <summary>
    /// Passed straight to batsman1.startIdle for each delivery.
    /// </summary>
    public bool timingActivated;
    public bool biActivted;
    /// <summary>
    /// When set, startNextDelivery calls formControl.formChange(1) before each delivery and keeps
    /// the result in formFillAmount.
    /// </summary>
    public bool freeHitActivated;
    public bool vibrationOff;

    public ParticleSystem playerPowerParticle;

    /// <summary>
    /// player1 starts as teamPlayers[0] in callOpeningBatsmanPair and player2 as the partner. When
    /// one of them is out, callNextBatsman puts the next team member into that same slot.
    /// </summary>
    public TeamDef playerTeam;
    public TeamDef opponentTeam;
    public TeamPlayer player1;
    public TeamPlayer player2;
    public TeamPlayer currentBowlerPlayer;

    /// <summary>
    /// True when the last checkBatsmanOnStrike swapped the striker. updateScoreBoard then refreshes
    /// the form bar without animation.
    /// </summary>
    public bool strikeChanged;

    /// <summary>
    /// Revive counts handed in by acceptDefeatCoroutineCaller and sent with the Game_Over analytics
    /// event.
    /// </summary>
    private int coinsReviveCount; //Pool coins as a currency for GAMEOVER SCREEN
    private int videoReviveCount;

    /// <summary>
    /// Filled once by addAllDeliveriesToDict during Init and keyed by delivery number.
    /// </summary>
    public Dictionary<int, DeliveryStruct> deliveryStruct = new Dictionary<int, DeliveryStruct>();

    #region  Game Over Objectives

    /// <summary>
    /// Cached by getBallsLeftInMatch each time it runs.
    /// </summary>
    private int ballsLeftInMatch;
    /// <summary>
    /// boundaryCount includes sixes, because updateSixCount calls updateBoundaryCount.
    /// wasLastBallBoundary links consecutive balls for the streak counters.
    /// </summary>
    private int boundaryCount;
    private bool wasLastBallBoundary;

    /// <summary>
    /// The running boundary streak and its best length so far. The best is written only when a
    /// streak ends through updateWasLastBallBoundary(false).
    /// </summary>
    private int consecutiveBoundaryCount;
    private int consecutiveBoundaryCountMax;
    private bool consecutiveBoundaryStreakGoingOn;

    /// <summary>
    /// Six counterparts of the boundary fields, with the best streak written only in
    /// updateWasLastBallSix(false).
    /// </summary>
    private int sixCount;
    private bool wasLastBallSix;

    private int consecutiveSixCount;
    private int consecutiveSixCountMax;
    private bool consecutiveSixStreakGoingOn;

    /// <summary>
    /// Incremented for misses, body hits, bowled balls and NONE contacts, including balls that are
    /// given out.
    /// </summary>
    private int dotBallCount;
    /// <summary>
    /// Runs split by the striker's batting hand in incrementRuns. Of the two, only the left-hand
    /// total is read by an objective check.
    /// </summary>
    private int runsScoredByLefties;
    private int runsScoredByRighties;
    
    /// <summary>
    /// Wickets of these two kinds, counted in updateOutTypeCount for the NO_LBWS and NO_HIT_WICKETS
    /// objectives.
    /// </summary>
    private int lbwCount;
    private int hitWicketCount;

    #endregion

    public void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Builds the delivery table before setupGame, then starts crowd chatter if MatchSounds exists.
    /// Dictionary.Add throws an ArgumentException on a key already present, so a second Init on the
    /// same object stops at the first table entry.
    /// </summary>
    public void Init()
    {
        addAllDeliveriesToDict();
        setupGame();
        if (MatchSounds.instance != null)
        {
            MatchSounds.instance.crowdChatter();
        }
    }


    /// <summary>
    /// Developer keys read every frame. In FIXED_DELIVERY_TESTING, W and Q step deliveryNumber up
    /// and down, and the label shows the current value.
    /// </summary>
    void Update()
    {
        if (gameTestingMode == GameTestingMode.FIXED_DELIVERY_TESTING)
        {
            if (Input.GetKeyDown(KeyCode.W))
            {
                deliveryNumber++;
            }

            if (Input.GetKeyDown(KeyCode.Q))
            {
                deliveryNumber--;
            }

            deliveryNumberText.text = "Delivery:" + deliveryNumber.ToString();
        }

        // Sets the score equal to the target, so the next hasGameEndedCheck reports a WIN.
        if (Input.GetKeyDown(KeyCode.V))
        {
            teamRuns = targetToChase;
        }

        // Sets ballNumber to 5. The next startNextDelivery raises it to 6, and the getNextDelivery
        // after that ends the over.
        if (Input.GetKeyDown(KeyCode.N))
        {
            ballNumber = 5;
        }
    }

    /// <summary>
    /// Loads the match state from CricketSimStarter. The order matters: teamBallsFaced must hold
    /// the seeded value before setupNextOver runs, because its first-over checks compare against
    /// it.
    /// </summary>
    public void setupGame()
    {
        Debug.Log(GetType().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name);
        gameLevel = CricketSimStarter.instance.simLevel;
        playerTeam = CricketSimStarter.instance.playerTeam;
        opponentTeam = CricketSimStarter.instance.opponentTeam;
        targetToChase = gameLevel.star1_matchObjectiveValue;
        maximumOvers = gameLevel.maxOvers;
        oversCompleted = gameLevel.oversComplete;
        ballNumber = gameLevel.ballsComplete;
        teamRuns = gameLevel.currentScore;
        teamWickets = gameLevel.wicketsLost;
        maximumWickets = gameLevel.maxWickets;
        // For example, 4 overs and 3 balls already played give 27.
        teamBallsFaced = oversCompleted * 6 + ballNumber;
        // Because teamBallsFaced still equals the level's starting balls here, this first call
        // files no over runs.
        setupNextOver();
        callOpeningBatsmanPair();
    }

    /// <summary>
    /// Refreshes the UI board and the striker's form bar. The bar animates only when strike did not
    /// just change, because checkBatsmanOnStrike has already set it without animation in that case.
    /// </summary>
    public void updateScoreBoard()
    {
        FullGameUI.instance.updateScoreBoard();

        if (isPlayer_1_OnStrike)
        {
            formControl.updateFormValue(player1.startingForm, player1.maxForm, !strikeChanged);
        }
        else
        {
            formControl.updateFormValue(player2.startingForm, player2.maxForm, !strikeChanged);
        }
    }

    public void showOverChangeScoreBoard()
    {
        Debug.Log(GetType().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name);
        FullGameUI.instance.updateOverChangeScoreBoard();
        FullGameUI.instance.showOverChangeScoreBoard(2);
    }

    /// <summary>
    /// Started by getNextDelivery when hasOverEnded reports the sixth ball. After half a second it
    /// prepares the next bowler and shows the over-change board. It does not request a delivery;
    /// startNextOver does that.
    /// </summary>
    IEnumerator endOfOver()
    {
        updateScoreBoard();
        yield return new WaitForSeconds(.5f);
        setupNextOver();
        showOverChangeScoreBoard();
    }

    /// <summary>
    /// Closes the previous over and prepares the next. The over's runs are filed under
    /// currentBowlerNumber before setupBowler changes it; calling setupBowler first would credit
    /// them to the new bowler's type.
    /// </summary>
    public void setupNextOver()
    {
        // Skipped when no ball has been faced since setupGame. For example, when resuming at 27
        // balls with teamBallsFaced still 27, no empty over is recorded.
        if (teamBallsFaced != (gameLevel.oversComplete * 6 + gameLevel.ballsComplete))
        {
            updateRunsScoredInOverCount(runsScoredInOver, currentBowlerNumber);
        }

        setupBowler();
        batsman1.resetSuperShotButton();
        rotateStadium();
        // teamBallsFaced is 0 only for the first over of a new match.
        if (teamBallsFaced != 0)
            FullGameUI.instance.updateOverTypeAndResetRunsPerBall();

        // Reset only after setupBowler, which reads runsScoredInOver in its rotation test.
        runsScoredInOver = 0;
    }

    /// <summary>
    /// Begins the first delivery of a new over. hasOverEnded has already wrapped ballNumber to 0,
    /// so getNextDelivery goes straight to the strike checks and startNextDelivery.
    /// </summary>
    public void startNextOver()
    {
        Debug.Log(GetType().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name);
        FullGameUI.instance.updateOverTypeAndResetRunsPerBall();
        continueGettingNextDelivery();
        rotateStadium();
    }

    /// <summary>
    /// Chooses the bowler for the coming over, then configures DeliverySets, the bowler model and
    /// the UI from that choice.
    /// </summary>
    public void setupBowler()
    {
        Debug.Log(GetType().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name);
        // Random.Range on ints excludes the upper bound, so this is 1 or 2. It picks between pace
        // bowlers 1 and 3 and also sets rightArmBowler.
        var paceBowlerAndArmPick = Random.Range(1, 3);

        // teamBallsFaced is 0 only at the very start of a new match. A resumed match takes the
        // rotation branch even for its first over.
        if (teamBallsFaced == 0) //for first over
        {
            if (gameTestingMode != GameTestingMode.TUTORIAL_MODE)
            {
                if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.GLOBAL_LEAGUE_MATCH)
                {
                    currentBowlerNumber = 1;
                }
                else
                {
                    // Returns 1 to 4, mapped below: 1 or 3 to "F", 2 to "OS", and 4 to "LS".
                    currentBowlerNumber = Random.Range(1, 5);
                }

                if (currentBowlerNumber == 1 || currentBowlerNumber == 3)
                {
                    currentBowler = "F";
                }
                else if (currentBowlerNumber == 2)
                {
                    currentBowler = "OS";
                }
                else
                {
                    currentBowler = "LS";
                }

                OTW = Random.value > .5f;
                DeliverySets.instance.easy = true;
            }
            else
            {
                currentBowlerNumber = 1;
                currentBowler = "F";
                OTW = true;
                bowlerDeliveries.easy = true;
            }
        }
        else // for all other cases
        {
            if (gameTestingMode != GameTestingMode.TUTORIAL_MODE)
            {
                // Rotation: 1 goes to 2 ("OS"), 3 goes to 4 ("LS"), and 2 or 4 goes back to pace
                // bowler 1 or 3 according to the earlier pick. Pace and spin overs therefore
                // alternate.
                if (runsScoredInOver >= 0)
                {
                    if (currentBowlerNumber == 1)
                    {
                        currentBowlerNumber = 2;
                        currentBowler = "OS";
                    }
                    else if (currentBowlerNumber == 3)
                    {
                        currentBowlerNumber = 4;
                        currentBowler = "LS";
                    }
                    else
                    {
                        if (paceBowlerAndArmPick == 1)
                        {
                            currentBowlerNumber = 1;
                        }
                        else
                        {
                            currentBowlerNumber = 3;
                        }

                        currentBowler = "F";
                    }
                }

                OTW = Random.value > .5f;
            }
            else
            {
                // The tutorial alternates pace bowler 1 ("F") and bowler 4 ("LS") every over.
                if (currentBowler == "F")
                {
                    currentBowlerNumber = 4;
                    currentBowler = "LS";
                }
                else
                {
                    currentBowlerNumber = 1;
                    currentBowler = "F";
                }
            }
        }

        // Comes from the same pick. In the rotation branch, pace bowler 1 therefore comes with
        // rightArmBowler true and bowler 3 with false.
        if (paceBowlerAndArmPick == 1)
        {
            rightArmBowler = true;
        }
        else
        {
            rightArmBowler = false;
        }

        // Overrides the choice so the bowler matches the delivery under test. Integer division
        // makes blocks of 50: 120 / 50 = 2 is even, giving bowler 2 "OS"; 75 / 50 = 1 is odd,
        // giving bowler 3 "F".
        if (gameTestingMode == GameTestingMode.FIXED_DELIVERY_TESTING)
        {
            if (deliveryNumber / 50 % 2 == 0)
            {
                currentBowlerNumber = 2;
                currentBowler = "OS";
            }
            else
            {
                currentBowlerNumber = 3;
                currentBowler = "F";
            }
        }

        // teamRuns is passed along with the type and side. The UI reads handedness from the player
        // returned by GetNextBowler, not from rightArmBowler.
        DeliverySets.instance.setDeliveryType(currentBowler, OTW, teamRuns);
        currentBowlerPlayer = bowler1.GetNextBowler(currentBowlerNumber);
        bowlerDescription = bowler1.bowlingStyleDescription;
        FullGameUI.instance.updateBowlerDescription(currentBowlerPlayer.isBowlingRightHanded, currentBowler);
    }

    public void inverseBowler(bool isBatsmanRightHanded)
    {
        bowler1.invertBowlerMethod(isBatsmanRightHanded);
    }

    public void handleChangeOfOver()
    {
        Debug.Log(GetType().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name);
    }

    public void rotateStadium()
    {
        Debug.Log(GetType().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name);
        StadiumManager.instance.rotateStadium();
    }

    public void updateTeamSheet()
    {
        callNextBatsman();
    }

    /// <summary>
    /// Sends out two batsmen and resets strike to player1. A new match takes teamPlayers[0] and
    /// [1]. A resumed match with wickets down takes [0] and [teamWickets + 1], or [3] in a league
    /// match; with 2 wickets down both cases give [0] and [3]. Only the new-match branch updates
    /// the batsman images.
    /// </summary>
    public void callOpeningBatsmanPair()
    {
        if (teamWickets == 0) // <- this ensure this happens at start of each new game
        {
            player1 = getBatsman_Bowler_Wicketkeeper(teamWickets);
            player1.IntializeGameStatsToZero();
            player1.isBatting = true;
            FullGameUI.instance.updateBatsmanImage(true, teamWickets);
            player2 = getBatsman_Bowler_Wicketkeeper(teamWickets + 1);
            player2.IntializeGameStatsToZero();
            player2.isBatting = true;
            FullGameUI.instance.updateBatsmanImage(false, teamWickets + 1);
        }
        else
        {
            player1 = getBatsman_Bowler_Wicketkeeper(0);
            player1.IntializeGameStatsToZero();
            player1.isBatting = true;
            if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.GLOBAL_LEAGUE_MATCH)
            {
                player2 = getBatsman_Bowler_Wicketkeeper(3);
            }
            else
            {
                player2 = getBatsman_Bowler_Wicketkeeper(teamWickets + 1);
            }

            player2.IntializeGameStatsToZero();
            player2.isBatting = true;
        }

        // Strike, strikeChanged and the camera side are reset before the kit and form refresh,
        // which read them.
        isPlayer_1_OnStrike = true;
        strikeChanged = false;
        isCameraForRightHanded = true;
        updateBatsmanAppearance();
        updateFormWithoutAnimation(!isPlayer_1_OnStrike ? player2 : player1);

        // Turns the camera, bowler, 3D text, banners and kit to player1's batting hand.
        invertCamera(player1.isBattingRightHanded);
    }

    /// <summary>
    /// Brings in the next batsman after a wicket. incrementWicket has already raised teamWickets,
    /// so the newcomer is teamPlayers[teamWickets + 1]; the first wicket, for example, brings in
    /// [2]. The newcomer takes the dismissed player's slot, and if player1 is not out, player2 is
    /// the one replaced.
    /// </summary>
    public void callNextBatsman()
    {
        outFlag = false;
        if (teamWickets != 0)
        {
            if (player1.isOut)
            {
                CutsceneManager.instance.changeBatsmanAppearance(player1);
                // changeBatsmanAppearance receives the departing player and
                // changeNonStrikerAppearance the incoming one.
                player1 = getBatsman_Bowler_Wicketkeeper(teamWickets + 1);
                CutsceneManager.instance.changeNonStrikerAppearance(player1);
                player1.IntializeGameStatsToZero();
                player1.isBatting = true;
                FullGameUI.instance.updateBatsmanImage(true, teamWickets + 1);
            }
            else
            {
                CutsceneManager.instance.changeBatsmanAppearance(player2);
                player2 = getBatsman_Bowler_Wicketkeeper(teamWickets + 1);
                CutsceneManager.instance.changeNonStrikerAppearance(player2);
                player2.IntializeGameStatsToZero();
                player2.isBatting = true;
                FullGameUI.instance.updateBatsmanImage(false, teamWickets + 1);
            }
        }

        // Runs even when teamWickets is 0, in which case nobody is replaced.
        playNewBatsmanCutscene();
    }

    public void playNewBatsmanCutscene() //called from batsman-out activity. UI->animation->back to game
    {
        CutsceneManager.instance.playBatsmanOutCutscene();
    }

    /// <summary>
    /// Resumes play after the cutscene by refreshing the board and requesting the next delivery.
    /// </summary>
    public void resumeFromNewBatsmanCutscene()
    {
        updateScoreBoard();
        continueGettingNextDelivery();
    }

    /// <summary>
    /// Indexes playerTeam.teamPlayers directly. An index past the end throws, so the team size
    /// bounds teamWickets + 1.
    /// </summary>
    TeamPlayer getBatsman_Bowler_Wicketkeeper(int position)
    {
        return playerTeam.teamPlayers[position];
    }

    /// <summary>
    /// Decides who faces the coming ball from lastBallRuns and from whether a new over has begun.
    /// Mid-over, 1, 3 or any value other than 0, 2, 4, 6 and -1 swaps strike. At the start of an
    /// over (ballNumber 0) the ends change, so even runs and wickets swap strike while odd runs
    /// cancel out; a single off the sixth ball leaves the same batsman on strike.
    /// </summary>
    public void checkBatsmanOnStrike()
    {

        if (ballNumber == 0)
        {
            if (lastBallRuns == 0 || lastBallRuns == 2 || lastBallRuns == 4 || lastBallRuns == 6)
            {
                isPlayer_1_OnStrike = !isPlayer_1_OnStrike;
                strikeChanged = true;
            }
            else if (lastBallRuns == -1)
            {
                isPlayer_1_OnStrike = !isPlayer_1_OnStrike;
                strikeChanged = true;
            }
            else
            {
                strikeChanged = false;
            }
        }
        else
        {
            // A wicket keeps strike here. Because the new batsman occupies the dismissed player's
            // slot, the newcomer faces the next ball.
            if (lastBallRuns == 0 || lastBallRuns == 2 || lastBallRuns == 4 || lastBallRuns == 6)
            {
                strikeChanged = false;
            }
            else if (lastBallRuns == -1)
            {
                strikeChanged = false;
            }
            else
            {
                isPlayer_1_OnStrike = !isPlayer_1_OnStrike;
                strikeChanged = true;
            }
        }

        // Appearance is refreshed on every call, but the form bar only when strike changed.
        updateBatsmanAppearance();
        if (strikeChanged)
        {
            updateFormWithoutAnimation(!isPlayer_1_OnStrike ? player2 : player1);
        }
    }

    /// <summary>
    /// The striker's features go on the batsman model and the partner's on the non-striker.
    /// </summary>
    private void updateBatsmanAppearance()
    {
        KitColor.instance.setBatsmanFeatures(!isPlayer_1_OnStrike ? player2 : player1);
        KitColor.instance.setNonStrikerFeatures(!isPlayer_1_OnStrike ? player1 : player2);
    }

    /// <summary>
    /// Sets the striker's form bar immediately, with animation off.
    /// </summary>
    private void updateFormWithoutAnimation(TeamPlayer playerOnStrike)
    {
        formControl.updateFormValue(playerOnStrike.startingForm, playerOnStrike.maxForm, false);
    }

    /// <summary>
    /// Re-aims the scene for the striker's batting hand. invertCamera is called unless both the
    /// camera and the striker are right-handed. With the camera right and a left-hander on strike
    /// it gets false; with the camera left and a right-hander on strike it gets true.
    /// </summary>
    public void checkBatsmanSide()
    {
        bool batsmanRightHanded;
        if (isPlayer_1_OnStrike)
        {
            batsmanRightHanded = player1.isBattingRightHanded;
        }
        else
        {
            batsmanRightHanded = player2.isBattingRightHanded;
        }

        if (!isCameraForRightHanded || batsmanRightHanded == false)
        {
            invertCamera(batsmanRightHanded);
        }
    }

    /// <summary>
    /// Stores the side and forwards it to the camera, bowler, 3D text, stadium banners and team
    /// kit, so every view flips together.
    /// </summary>
    public void invertCamera(bool isBatsmanRightHanded)
    {
        isCameraForRightHanded = isBatsmanRightHanded;
        batsman1.isBatsmanRightHanded = isBatsmanRightHanded;

        invertCameraScript.switchCamera(isBatsmanRightHanded);
        inverseBowler(isBatsmanRightHanded);
        FullGameUI.instance.invert3DText(isBatsmanRightHanded);
        StadiumManager.instance.invertBanners(isBatsmanRightHanded);
        KitColor.instance.InvertTeamKitForCamera(isBatsmanRightHanded);
    }

    /// <summary>
    /// Entry point for each ball. When an over has just finished, only endOfOver runs. Otherwise
    /// strike, batting ability and player scores are updated before the delivery coroutine starts.
    /// </summary>
    public void getNextDelivery()
    {

        if (hasOverEnded())
        {
            StartCoroutine(endOfOver());
        }
        else
        {
            checkBatsmanOnStrike();
            updateBatsmanLevelAndComposure();
            FullGameUI.instance.showPlayerScores();
            StartCoroutine(startNextDelivery());
        }
    }

    /// <summary>
    /// Not a pure query. At ballNumber 6 it resets the count to 0 and adds an over, so a second
    /// call in a row returns false.
    /// </summary>
    public bool hasOverEnded()
    {
        if (ballNumber == 6) //after the 6th ball, go back to first ball with new over
        {
            ballNumber = ballNumber - 6;
            oversCompleted++;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Chooses deliveryNumber, classifies it and sets lowForm. It then fades the screen and, after
    /// 0.4 seconds, clears lastBallRuns and counts the ball. checkBatsmanOnStrike runs before this
    /// coroutine starts, so it still sees the previous ball's runs.
    /// </summary>
    IEnumerator startNextDelivery()
    {
        // Fixed six-ball sequences indexed by ballNumber. The index is 0 to 5 here because
        // hasOverEnded wraps 6 to 0 first.
        if (gameTestingMode == GameTestingMode.CALMELIX_MODE)
        {
            if (currentBowlerNumber == 1 || currentBowlerNumber == 3) //pacer
            {
                int[] paceDelSeqForCalmelixWCup2011 = new int[] {255, 170, 169, 59, 154, 253};
                deliveryNumber = paceDelSeqForCalmelixWCup2011[ballNumber]; //pace
            }
            else
            {
                int[] spinDelSeqForCalmelixWCup2011 = new int[] {120, 211, 305, 119, 107, 209};
                deliveryNumber = spinDelSeqForCalmelixWCup2011[ballNumber]; //spin
            }
        }
        else if (gameTestingMode == GameTestingMode.FIXED_DELIVERY_TESTING)
        {
        }
        else
        {
            // FIXED_DELIVERY_TESTING keeps the number set with the W and Q keys. Every other mode
            // asks DeliverySets for the delivery for this ball of the over.
            deliveryNumber = bowlerDeliveries.getNextDelivery(ballNumber);
        }


        // Ranges exclude both ends. 51-79, 151-179, 251-279 and 351-379 are fast with no spin.
        // 1-39, 101-139, 201-239 and 601-604 spin at normal speed. 451-479 and 551-554 are normal
        // speed, no spin, with inverse timing. 301-349 is fast spin with inverse timing, and
        // 501-539 spins with a notification. For example, 160 gives 1.4 with no spin, and 305
        // gives 1.4, spin and inverse timing.
        if ((deliveryNumber > 50 && deliveryNumber < 80) || (deliveryNumber > 150 && deliveryNumber < 180) || (deliveryNumber > 250 && deliveryNumber < 280) || (deliveryNumber > 350 && deliveryNumber < 380))
        {
            deliverySpeed = speeds[5];
            spinBowler = false;
            inverseTiming = false;
        }
        else if ((deliveryNumber > 0 && deliveryNumber < 40) || (deliveryNumber > 100 && deliveryNumber < 140) || (deliveryNumber > 200 && deliveryNumber < 240) || (deliveryNumber > 600 && deliveryNumber < 605))
        {
            deliverySpeed = speeds[2];
            spinBowler = true;
            inverseTiming = false;
        }
        else if ((deliveryNumber > 450 && deliveryNumber < 480) || (deliveryNumber > 550 && deliveryNumber < 555))
        {
            deliverySpeed = speeds[2];
            spinBowler = false;
            inverseTiming = true;
        }
        else if (deliveryNumber > 300 && deliveryNumber < 350)
        {
            deliverySpeed = speeds[5];
            spinBowler = true;
            inverseTiming = true;
        }
        else if (deliveryNumber > 500 && deliveryNumber < 540)
        {
            StartCoroutine(FullGameUI.instance.textNotificationAnim("Wrong 'Un"));
            deliverySpeed = speeds[2];
            spinBowler = true;
            inverseTiming = false;
        }
        else
        {
            // A number outside every range, such as 40 or 100, only logs a warning. The speed and
            // flags from the previous delivery stay in place.
            Debug.LogWarning("Unspecified delivery window");
        }

        // Runs before each delivery for as long as the flag stays on.
        if (freeHitActivated)
        {
            formFillAmount = formControl.formChange(1);
        }

        // Sets lowForm when the striker's startingForm is at or below 0.2; for example, 0.15 gives
        // true. This threshold applies in league matches and on levels above 1. CHAMPIONS_TROPHY
        // sets lowForm every time, and levels 1 and below clear it.
        if (!testingMode)
        {
            if (SuperGameManager.instance.currentGame ==
                SuperGameManager.GameModes.GLOBAL_LEAGUE_MATCH)
            {
                if (isPlayer_1_OnStrike)
                {
                    if (player1.startingForm <= 0.2f)
                    {
                        lowForm = true;
                    }
                    else
                    {
                        lowForm = false;
                    }
                }
                else
                {
                    if (player2.startingForm <= 0.2f)
                    {
                        lowForm = true;
                    }
                    else
                    {
                        lowForm = false;
                    }
                }
            }
            else if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.CHAMPIONS_TROPHY)
            {
                lowForm = true;
            }
            else {
                if (gameLevel.levelNumber <= 1) //Tut level
                {
                    lowForm = false;
                }
                else
                {
                    if (isPlayer_1_OnStrike)
                    {
                        if (player1.startingForm <= 0.2f)
                        {
                            lowForm = true;
                        }
                        else
                        {
                            lowForm = false;
                        }
                    }
                    else
                    {
                        if (player2.startingForm <= 0.2f)
                        {
                            lowForm = true;
                        }
                        else
                        {
                            lowForm = false;
                        }
                    }
                }
            }
        }

        FullGameUI.instance.smoothFadeScreens();
        yield return new WaitForSeconds(.4f);
        // Cleared so that a ball with no reported contact adds 0 runs when updateAllStats runs.
        lastBallRuns = 0;

        // From here on, ballNumber counts the ball about to be bowled (1 to 6), which is the value
        // initializeAllObjects passes on.
        ballNumber++; //before starting a new delivery, adjust earlier called 'get updated count values'
    }

    /// <summary>
    /// Hands the current delivery values to each scene controller for the coming ball.
    /// checkBatsmanSide runs first, so the camera and bowler already face the correct side before
    /// any controller starts.
    /// </summary>
    public void initializeAllObjects()
    {
        Debug.Log("dummy breakpoint");
        checkBatsmanSide();
        camera2.startIdle(deliveryNumber, deliverySpeed, spinBowler, teamBallsFaced);
        bowler1.startRunup(deliveryNumber, deliverySpeed, spinBowler);
        spinDelivery1.setDelivery(deliveryNumber, deliverySpeed);
        batsman1.startIdle(deliveryNumber, deliverySpeed, spinBowler, inverseTiming, lowForm, timingActivated);
        ballColliderDetect.startIdle();
        ball3.startIdle(deliveryNumber);
        bodyHit1.startIdle();
        wicketkeepr1.startIdle(deliveryNumber, spinBowler);
        // Fielders and tutorial receive the ballNumber already raised by startNextDelivery.
        fielders3Controller.startIdle(deliveryNumber, ballNumber, lowForm);
        nonStriker1.startIdle(deliveryNumber);
        stump1.startIdle(spinBowler);
        tutorialManager.startIdle(gameLevel.levelNumber, ballNumber, oversCompleted);
        MatchSounds.instance.PlayCrowdSoundWithLogic(); //for ambience sound
    }

    /// <summary>
    /// s is the collider that the ball hit. Each branch sets lastBallRuns, with -1 for a wicket and
    /// 0 for a very late edge, before endOfDelivery adds it to the stats.
    /// </summary>
    public void ballConnected(string s)
    {
        // The stats update at once, through the endOfDelivery call at the end, whichever branch
        // runs. Text, sounds, boundary counters and form follow either one second later in
        // ballConnectedDelayed for bat contact, or right here for the other colliders.
        if (s.Equals("Bat"))
        {
            if (batsman1.myShotTime == ShotTime.VERY_LATE)
            {
                lastBallRuns = 0;
            }
            else if (batsman1.myShotTime == ShotTime.LATE_OUT || batsman1.myShotTime == ShotTime.OFFENSIVE_WRONG_SIDE ||
                     batsman1.myShotTime == ShotTime.LATE_OUT_RIGHT_SIDE ||
                     batsman1.myShotTime == ShotTime.DEFENSIVE_WRONG_SIDE)
            {
                // A late or wrong-side bat contact is a catch. The OUT text waits for
                // endOf_NPC_Anims through showCatchOutNotification.
                showCatchOutNotification = true;
                batsman1.lateCut();
                lastBallRuns = -1;
                outFlag = true;
                currentOutType = OutType.CATCH;
                MatchSounds.instance.crowdOooh();
            }
            else if (batsman1.myShotTime == ShotTime.SIX || batsman1.myShotTime == ShotTime.SUPER_SHOT)
            {
                batsman1.sixRuns();
                lastBallRuns = 6;
            }
            else if (batsman1.myShotTime == ShotTime.FOUR)
            {
                batsman1.fourRuns();
                lastBallRuns = 4;
            }
            else if (batsman1.myShotTime == ShotTime.THREE)
            {
                batsman1.threeRuns();
                lastBallRuns = 3;
            }
            else if (batsman1.myShotTime == ShotTime.TWO)
            {
                batsman1.twoRuns();
                lastBallRuns = 2;
            }
            else if (batsman1.myShotTime == ShotTime.ONE)
            {
                batsman1.oneRun();
                lastBallRuns = 1;
            }
            else if (batsman1.myShotTime == ShotTime.NONE)
            {
                // NONE scores nothing, and Debug.Break pauses the player while running in the
                // editor.
                lastBallRuns = 0;
                Debug.Break();
            }

            // Invoke finds the method by its name, so renaming ballConnectedDelayed requires
            // changing this string too. The bat branch does not schedule endOf_NPC_Anims here.
            Invoke("ballConnectedDelayed", 1f);
        }
        else if (s.Equals("Stumps"))
        {
            lastBallRuns = -1;
            flashTextScript.flashTextAndGo("OUT");
            outFlag = true;
            // Stumps broken by the batsman's own action count as hit wicket; any other stumps
            // contact is bowled.
            currentOutType = batsman1.handleHitWicketException ? OutType.HITWICKET : OutType.BOWLED;
            Invoke("endOf_NPC_Anims", 1f);
            updateWasLastBallBoundary(false);
            updateDotBallCount();
            MatchSounds.instance.crowdOooh();
        }
        else if (s.Equals("ShotMiss"))
        {
            // ShotMiss never sets lastBallRuns, so the 0 from startNextDelivery stands and the
            // ball counts as a dot.
            if (batsman1.myShotTime == ShotTime.VERY_EARLY_MISS)
            {
                flashTextScript.flashTextAndGo("Early");
            }
            else if (batsman1.myShotTime == ShotTime.VERY_LATE)
            {
                flashTextScript.flashTextAndGo("Late");
            }

            MatchSounds.instance.crowdOooh();
            Invoke("endOf_NPC_Anims", 1f);
            updateWasLastBallBoundary(false);
            updateDotBallCount();
            formControl.UpdatePlayerForm(0, !isPlayer_1_OnStrike ? player2 : player1);
        }
        else if (s.Equals("Body"))
        {
            // A body hit is out only when lowForm was set for this delivery. Otherwise it is a dot
            // ball with no runs.
            if (lowForm)
            {
                flashTextScript.flashTextAndGo("LBW");
                MatchSounds.instance.howazzatSound();
                lastBallRuns = -1;
                outFlag = true;
                currentOutType = OutType.LBW;
            }

            // A dot is counted whether or not the LBW was given.
            MatchSounds.instance.crowdOooh();
            updateWasLastBallBoundary(false);
            updateDotBallCount();
            formControl.UpdatePlayerForm(0, !isPlayer_1_OnStrike ? player2 : player1);
            Invoke("endOf_NPC_Anims", 1f);
        }

        endOfDelivery();
    }

    /// <summary>
    /// Re-reads batsman1.myShotTime and uses it to show the run text, play the cheer, and update
    /// the boundary and six streaks and the striker's form.
    /// </summary>
    private void ballConnectedDelayed() // called after 1 sec from the time bat hits ball
    {
        if (batsman1.myShotTime == ShotTime.VERY_LATE)
        {
            updateWasLastBallBoundary(false);
        }
        else if (batsman1.myShotTime == ShotTime.LATE_OUT || batsman1.myShotTime == ShotTime.OFFENSIVE_WRONG_SIDE ||
                 batsman1.myShotTime == ShotTime.LATE_OUT_RIGHT_SIDE ||
                 batsman1.myShotTime == ShotTime.DEFENSIVE_WRONG_SIDE)
        {
            updateWasLastBallBoundary(false);
        }
        else if (batsman1.myShotTime == ShotTime.SIX || batsman1.myShotTime == ShotTime.SUPER_SHOT)
        {
            // updateSixCount also counts the six as a boundary.
            MatchSounds.instance.crowdBoundaryCheer();
            flashTextScript.flashTextAndGo("6");
            updateSixCount();
            formControl.UpdatePlayerForm(5, !isPlayer_1_OnStrike ? player2 : player1);
        }
        else if (batsman1.myShotTime == ShotTime.FOUR)
        {
            MatchSounds.instance.crowdBoundaryCheer();
            flashTextScript.flashTextAndGo("4");
            updateBoundaryCount();
            // A four ends any run of sixes while keeping the boundary streak going.
            updateWasLastBallSix(false);
            formControl.UpdatePlayerForm(4, !isPlayer_1_OnStrike ? player2 : player1);
        }
        else if (batsman1.myShotTime == ShotTime.THREE)
        {
            // Any non-boundary ball ends both streaks through updateWasLastBallBoundary(false).
            flashTextScript.flashTextAndGo("3");
            updateWasLastBallBoundary(false);
            formControl.UpdatePlayerForm(3, !isPlayer_1_OnStrike ? player2 : player1);
        }
        else if (batsman1.myShotTime == ShotTime.TWO)
        {
            flashTextScript.flashTextAndGo("2");
            updateWasLastBallBoundary(false);
            formControl.UpdatePlayerForm(2, !isPlayer_1_OnStrike ? player2 : player1);
        }
        else if (batsman1.myShotTime == ShotTime.ONE)
        {
            flashTextScript.flashTextAndGo("1");
            updateWasLastBallBoundary(false);
            formControl.UpdatePlayerForm(1, !isPlayer_1_OnStrike ? player2 : player1);
        }
        else if (batsman1.myShotTime == ShotTime.NONE)
        {
            updateWasLastBallBoundary(false);
            updateDotBallCount();
        }
    }

    /// <summary>
    /// Stats are added before the end check, so hasGameEndedCheck sees a score that includes this
    /// ball.
    /// </summary>
    public void endOfDelivery()
    {
        Debug.Log(GetType().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name);
        updateAllStats();
        hasGameEndedCheck();
    }

//------------vvvvvvvvvvvvvv  NPC ANIMATION
    public void endOf_NPC_Anims()
    {
        // The catch notification stored by ballConnected is shown here, after the ball's
        // animations.
        if (showCatchOutNotification)
        {
            showCatchOutNotification = false;
            flashTextScript.flashTextAndGo("OUT");
        }

        updateScoreBoard();
        // Game end takes priority over a wicket, so the final wicket goes straight to gameHasEnded
        // without the new-batsman board.
        if (hasGameEnded)
        {
            StartCoroutine(gameHasEnded());
        }
        else if (outFlag)
        {
            // On a wicket the board updates now and the over-change board appears two seconds
            // later. Play does not continue from this method in that case.
            FullGameUI.instance.updateOverChangeScoreBoard();
            StartCoroutine(endOf_NPC_AnimsOutCase());
        }
        else
        {
            continueGettingNextDelivery();
        }
    }

    IEnumerator endOf_NPC_AnimsOutCase()
    {
        yield return new WaitForSeconds(2f);
        FullGameUI.instance.showOverChangeScoreBoard(2);
    }

    /// <summary>
    /// CHAMPIONS_TROPHY goes straight to acceptDefeat. A league match, which ends only on wickets,
    /// offers the extra-life panel after two seconds. Other modes offer the panel when player1 is
    /// out or all wickets have fallen, and otherwise finish through acceptDefeat, for example when
    /// the target is reached or the overs run out.
    /// </summary>
    IEnumerator gameHasEnded()
    {
        if (SuperGameManager.instance.currentGame ==
            SuperGameManager.GameModes.CHAMPIONS_TROPHY)
        {
            StartCoroutine(acceptDefeat());
        }
        else if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.GLOBAL_LEAGUE_MATCH)
        {
            yield return new WaitForSeconds(2f);
            FullGameUI.instance.showExtraLifePanel();
        }
        else
        {
            if (player1.isOut || teamWickets == maximumWickets)
            {
                yield return new WaitForSeconds(2f);
                FullGameUI.instance.showExtraLifePanel();
            }
            else
            {
                StartCoroutine(acceptDefeat());
            }
        }
    }

    public void endSimulatedMatch()
    {
        // The delivery in play is dropped: its waits and delayed calls stop, the ball reports no
        // contact and no flight end, and a tutorial prompt it set up is taken down with time running.
        StopAllCoroutines();
        CancelInvoke();
        ballColliderDetect.firstCollision = false;
        ball3.startIdle(deliveryNumber);
        tutorialManager.StopAllCoroutines();
        tutorialManager.correctUIButtonPressed();
        // Started after StopAllCoroutines, so this finishing coroutine is not cancelled along with
        // the others.
        StartCoroutine(acceptDefeat());
    }

    /// <summary>
    /// Keeps the revive counts for event_Game_Over and then finishes the match.
    /// </summary>
    public void acceptDefeatCoroutineCaller(int coinsReviveCount, int videoReviveCount)
    {
        this.coinsReviveCount = coinsReviveCount;
        this.videoReviveCount = videoReviveCount;
        StartCoroutine(acceptDefeat());
    }

    /// <summary>
    /// Common finish for wins and losses alike; it branches on currentGameResult.
    /// </summary>
    public IEnumerator acceptDefeat()
    {
        // Files the unfinished over's runs, so the spin, pace and best-over objectives include
        // them.
        updateRunsScoredInOverCount(runsScoredInOver, currentBowlerNumber);
        // Closes any running boundary or six streak, so its length reaches
        // consecutiveBoundaryCountMax and consecutiveSixCountMax before the stars are rated.
        // Without this, a streak still running at the last ball would not count.
        updateWasLastBallBoundary(false);

        FullGameUI.instance.inGameDisplay.SetActive(false);
        FullGameUI.instance._3DText.gameObject.SetActive(false);
        // Stars are rated before the animations start, so gameLevel's achievedObjectives are set
        // before SaveData runs.
        int starsWon = getStarRatingOfMatch();
        if (currentGameResult == GameResult.WIN)
        {
            StartCoroutine(tournamentVictoryAnimation());
        }
        else
        {
            // DRAW and NO_RSULT also get the bowler celebration.
            StartCoroutine(defeatBowlerCelebration());
        }
        gameLevel.hasPlayedLevelBefore = true;
        if (PlayerDataManager.instance != null)
        {
            PlayerDataManager.instance.SaveData();
        }else  Debug.Log("Looking for PlayerDataManager, NOT FOUND. Could not save data");

        // The game over screen appears three seconds later, over the celebration.
        yield return new WaitForSeconds(3f);
        FullGameUI.instance.showGameOverScreen(starsWon);
    }

    public void ReportLeaderboard(long score, string leaderboard)
    {
    }

    /// <summary>
    /// Win animation: switches the screen, snaps the camera, removes the fielders and keeper, and
    /// half a second later plays batsman celebration 90. The two branches differ only in the camera
    /// snap arguments.
    /// </summary>
    IEnumerator tournamentVictoryAnimation()
    {
        ScreenManager.instance.ChangeScene2Screen(ScreenManager.Scene2Screens.GAME_OVER_ANIMATION);
        if (isPlayer_1_OnStrike)
        {
            camera2.cameraSnapTo(new Vector3(0f, .2f, -1.1f), new Vector3(-2.5f, 0.0f, 0.0f), 50);
            fielders3Controller.deactivateAllFielders();
            wicketkeepr1.gameObject.SetActive(false);
            yield return new WaitForSeconds(.5f);
            batsman1.batsmanCelebration(90);
            // Resets the view to the right-handed layout regardless of who was batting.
            invertCamera(true);
        }
        else
        {
            camera2.cameraSnapTo(new Vector3(0.03f, .2f, -1.1f), new Vector3(-2.5f, 0.0f, 0.0f), 36);
            fielders3Controller.deactivateAllFielders();
            wicketkeepr1.gameObject.SetActive(false);
            yield return new WaitForSeconds(.5f);
            batsman1.batsmanCelebration(90);
            invertCamera(true);
        }

        MatchSounds.instance.crowdBoundaryCheer();
        MatchSounds.instance.crowdClapping();
    }

    /// <summary>
    /// Loss and draw animation: a bowler-side view, batsman celebration 89, and one of bowler
    /// celebrations 5, 6 or 7.
    /// </summary>
    IEnumerator defeatBowlerCelebration()
    {
        ScreenManager.instance.ChangeScene2Screen(ScreenManager.Scene2Screens.GAME_OVER_ANIMATION);
        invertCamera(true);
        camera2.cameraSnapTo(new Vector3(0.8f, .14f, -1.38f), new Vector3(359f, 287f, 0.0f), 40);
        fielders3Controller.deactivateAllFielders();
        yield return new WaitForSeconds(.5f);
        batsman1.batsmanCelebration(89);
        int[] bowlerHappyCelebration = {5, 6, 7};
        // Random.Range(0, 3) on ints returns 0, 1 or 2, each a valid index.
        bowler1.bowlerCelebration(bowlerHappyCelebration[Random.Range(0, bowlerHappyCelebration.Length)]);
    }

    /// <summary>
    /// Each star needs both its objective and a WIN. A draw or loss therefore sets all three flags
    /// to false, replacing any true left from before.
    /// </summary>
    private int getStarRatingOfMatch()
    {
        if (objectiveChecker(gameLevel.star1_matchObjective, gameLevel.star1_matchObjectiveValue) &&
            currentGameResult == GameResult.WIN)
        {
            gameLevel.achievedObjectives[0] = true;
        }
        else
        {
            gameLevel.achievedObjectives[0] = false;
        }

        if (objectiveChecker(gameLevel.star2_matchObjective, gameLevel.star2_matchObjectiveValue) &&
            currentGameResult == GameResult.WIN)
        {
            gameLevel.achievedObjectives[1] = true;
        }
        else
        {
            gameLevel.achievedObjectives[1] = false;
        }

        if (objectiveChecker(gameLevel.star3_matchObjective, gameLevel.star3_matchObjectiveValue) &&
            currentGameResult == GameResult.WIN)
        {
            gameLevel.achievedObjectives[2] = true;
        }
        else
        {
            gameLevel.achievedObjectives[2] = false;
        }

        gameLevel.SetStarsAchievedInLevel();
        return gameLevel.GetStarsAchievedInLevel();
    }

    /// <summary>
    /// Maps an objective type to its check, where value is the level's target for it. A type with
    /// no branch returns false. Only some checks require a WIN themselves, so a call from outside
    /// getStarRatingOfMatch, such as event_Game_Over, can report true after a loss for objectives
    /// like RUN_TARGET or SIX_COUNT.
    /// </summary>
    public bool objectiveChecker(ObjectiveType requiredObjectType, int value)
    {
        if (requiredObjectType == ObjectiveType.RUN_TARGET)
        {
            return wasRunTargetAchieved(value);
        }

        if (requiredObjectType == ObjectiveType.RUN_RATE_TARGET)
        {
            return wasRunRateTargetAchieved(value);
        }

        if (requiredObjectType == ObjectiveType.BOUNDARY_COUNT)
        {
            return wasBoundaryCountTargetAchieved(value);
        }

        if (requiredObjectType == ObjectiveType.CONSECUTIVE_BOUNDARY_COUNT)
        {
            return wasConsecutiveBoundaryCountTargetAchieved(value);
        }

        if (requiredObjectType == ObjectiveType.SIX_COUNT)
        {
            return wasSixCountTargetAchieved(value);
        }

        if (requiredObjectType == ObjectiveType.CONSECUTIVE_SIX_COUNT)
        {
            return wasConsecutiveSixCountTargetAchieved(value);
        }

        if (requiredObjectType == ObjectiveType.MAX_DOTS)
        {
            return wasMaxDotTargetAchieved(value);
        }

        if (requiredObjectType == ObjectiveType.WIN_WITH_WICKETS_LEFT)
        {
            return wasWinWithWicketsLeftTargetAchieved(value);
        }

        if (requiredObjectType == ObjectiveType.SCORE_WITH_VIRAT)
        {
            return wasScoreWithCalmelixTargetAchieved(value);
        }

        if (requiredObjectType == ObjectiveType.SCORE_WITH_OTHERS)
        {
            return wasScoreWithOthersTargetAchieved(value);
        }

        if (requiredObjectType == ObjectiveType.WIN_ON_LAST_BALL)
        {
            return wasWinOnLastBallTargetAchieved();
        }

        if (requiredObjectType == ObjectiveType.SCORE_AGAINST_SPINNERS)
        {
            return wasScoreAgainSpinnerTargetAchieved(value);
        }

        if (requiredObjectType == ObjectiveType.SCORE_AGAINST_PACERS)
        {
            return wasScoreAgainPacerTargetAchieved(value);
        }

        if (requiredObjectType == ObjectiveType.SCORE_OVER_X_IN_ANY_OVER)
        {
            return wasScoreOver_X_InOverTargetAchieved(value);
        }

        if (requiredObjectType == ObjectiveType.SCORE_OVER_X_IN_ANY_OVER_SPINNER)
        {
            return wasScoreOver_X_InOverSpinnerTargetAchieved(value);
        }

        if (requiredObjectType == ObjectiveType.SCORE_OVER_X_IN_ANY_OVER_PACER)
        {
            return wasScoreOver_X_InOverPacerTargetAchieved(value);
        }

        if (requiredObjectType == ObjectiveType.SCORE_WITH_LEFTIES)
        {
            return wasScoreWithLeftiesTargetAchieved(value);
        }

        if (requiredObjectType == ObjectiveType.WIN_WITHOUT_BOUNDARY)
        {
            return wasWinWithoutBoundaryTargetAchieved(value);
        }

        if (requiredObjectType == ObjectiveType.WIN_WITH_BALLS_LEFT)
        {
            return wasWinWithBallsLeftTargetAchieved(value);
        }

        if (requiredObjectType == ObjectiveType.NO_LBWS)
        {
            return wasWinWithout_LBW_Achieved(value);
        }
        if (requiredObjectType == ObjectiveType.NO_HIT_WICKETS)
        {
            return wasWinWithoutHitwicketsAchieved(value);
        }
        return false;
    }

    public void addPointsAndSimulateOtherGames(bool playerMatchVictory)
    {
    }

    void continueGettingNextDelivery()
    {
        getNextDelivery();
    }

    /// <summary>
    /// Passes the striker's battingAbility to the batsman controller before each delivery.
    /// </summary>
    private void updateBatsmanLevelAndComposure()
    {
        if (isPlayer_1_OnStrike)
        {
            batsman1.StrikePlayerLevel = player1.battingAbility;
        }
        else
        {
            batsman1.StrikePlayerLevel = player2.battingAbility;
        }
    }

    /// <summary>
    /// Sets hasGameEnded after each delivery. League matches end only when teamWickets reaches
    /// maximumWickets and leave the result unchanged. Other modes test the target first, so
    /// reaching it on the last ball is a WIN; for example, target 50 with 50 runs after 30 of 30
    /// balls.
    /// </summary>
    public void hasGameEndedCheck() // check before continuing the game
    {
        Debug.Log(GetType().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name);
        if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.GLOBAL_LEAGUE_MATCH)
        {
            if (teamWickets >= maximumWickets)
            {
                hasGameEnded = true;
            }
            else
            {
                hasGameEnded = false;
            }
        }
        else
        {
            if (teamRuns >= targetToChase)
            {
                hasGameEnded = true;
                currentGameResult = GameResult.WIN;
            }
            else if (teamBallsFaced >= (maximumOvers * 6) || (teamWickets >= maximumWickets))
            {
                // Overs used up (5 overs means 30 balls) or all wickets down: the result becomes a
                // draw or a loss.
                hasGameEnded = true;
                checkDrawOrLoss();
            }
            else
            {
                hasGameEnded = false;
            }

            // In CAREER_MODE the match also ends once player1 is out, on top of any outcome set
            // above.
            if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.CAREER_MODE)
            {
                if (player1.isOut)
                {
                    hasGameEnded = true;
                }
            }
        }
    }

    /// <summary>
    /// Revive after the extra-life panel. The dismissed batsman returns with form restored through
    /// updateForm(1), the wicket is taken back, and play resumes with the same pair.
    /// </summary>
    public void getExtraLife()
    {
        Debug.Log(GetType().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name);

        outFlag = false;
        if (player1.isOut)
        {
            player1.updateForm(1);
            formControl.updateFormValue(player1.startingForm, player1.maxForm, false);
        }

        if (player2.isOut)
        {
            player2.updateForm(1);
            formControl.updateFormValue(player2.startingForm, player2.maxForm, false);
        }

        player1.isOut = false;
        player2.isOut = false;
        // A value of 0 makes the next checkBatsmanOnStrike treat the revived ball as a dot: no
        // change mid-over, and a swap if the over has just ended.
        lastBallRuns = 0;
        currentGameResult = GameResult.NO_RSULT;
        teamWickets--;
        FullGameUI.instance.closeExtraLifePanel();
        continueGettingNextDelivery();
    }

    /// <summary>
    /// One run short of the target is a draw. With a target of 120, 119 runs gives DRAW and 118
    /// gives LOSS.
    /// </summary>
    void checkDrawOrLoss()
    {
        if (teamRuns == (targetToChase - 1))
        {
            currentGameResult = GameResult.DRAW;
        }
        else
        {
            currentGameResult = GameResult.LOSS;
        }
    }

    /// <summary>
    /// A wicket ball adds no runs. Every delivery, out or not, counts as a ball faced before the
    /// run rates are recomputed.
    /// </summary>
    public void updateAllStats()
    {
        ObtariaUtils.Log(GetType().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name);

        if (outFlag)
        {
            incrementWicket();
        }
        else
            incrementRuns(lastBallRuns);

        incrementBallsFaced();
        updateCurrentRunRate();
        updateRequiredRunRate();
    }


    /// <summary>
    /// Numbering starts at 1, so a GameResult field holds 0, which matches no listed name, until a
    /// result is assigned.
    /// </summary>
    public enum GameResult
    {
        LOSS = 1,
        DRAW,
        WIN,
        NO_RSULT
    }

    public enum GameTestingMode
    {
        FIXED_DELIVERY_TESTING,
        CALMELIX_MODE,
        NO_TESTING,
        TUTORIAL_MODE
    }

    /// <summary>
    /// Adds the ball's runs to the team, the striker, the striker's batting-hand total and the
    /// current over.
    /// </summary>
    private void incrementRuns(int runs)
    {
        teamRuns = teamRuns + runs;
        if (isPlayer_1_OnStrike)
        {
            player1.game_Runs = player1.game_Runs + runs;
            if (player1.isBattingRightHanded)
            {
                updateRunsScoredByRighty(runs);
            }
            else
            {
                updateRunsScoredByLefty(runs);
            }
        }
        else
        {
            player2.game_Runs = player2.game_Runs + runs;
            if (player2.isBattingRightHanded)
            {
                updateRunsScoredByRighty(runs);
            }
            else
            {
                updateRunsScoredByLefty(runs);
            }
        }

        runsScoredInOver = runsScoredInOver + runs;
    }

    /// <summary>
    /// Credits the ball to the team and to whichever batsman was on strike.
    /// </summary>
    private void incrementBallsFaced()
    {
        teamBallsFaced++;
        if (isPlayer_1_OnStrike)
        {
            player1.game_BallsFaced++;
        }
        else
        {
            player2.game_BallsFaced++;
        }
    }

    /// <summary>
    /// Runs per over: 45 runs in 27 balls is 45 / 4.5 = 10. The value is left unchanged while no
    /// ball has been faced.
    /// </summary>
    private void updateCurrentRunRate()
    {
        if (teamBallsFaced != 0)
        {
            teamCurrentRunRate = (float) teamRuns / (teamBallsFaced / 6f);
        }
    }

    private float getCurrentRunRate()
    {
        updateCurrentRunRate();
        return teamCurrentRunRate;
    }

    /// <summary>
    /// Run rate for this session only, removing the score and balls the level started with.
    /// Starting at 30 runs after 20 balls and now at 54 after 32 balls gives 24 / (12 / 6) = 12.
    /// </summary>
    private float getEffectiveCurrentRunRate()
    {
        if (teamBallsFaced != 0)
        {
            return ((teamRuns - gameLevel.currentScore) / ((teamBallsFaced - ((gameLevel.oversComplete * 6) + gameLevel.ballsComplete)) / 6f));
        }
        else

            return 0;
    }

    /// <summary>
    /// Runs still needed per remaining over. With a target of 60, 40 runs scored and 18 of 30 balls
    /// gone, it is 20 / (12 / 6) = 10. It is not updated once no balls remain.
    /// </summary>
    private void updateRequiredRunRate()
    {
        if (teamBallsFaced != (maximumOvers * 6))
        {
            teamRequiredRunRate = (float) (targetToChase - teamRuns) / (((maximumOvers * 6) - teamBallsFaced) / 6f);
        }
    }

    /// <summary>
    /// The batsman on strike is the one given out, with the out type chosen in ballConnected.
    /// </summary>
    private void incrementWicket()
    {
        ObtariaUtils.Log(GetType().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name);
        teamWickets++;

        if (isPlayer_1_OnStrike)
        {
            player1.isOut = true;
            player1.outType = currentOutType;
        }
        else
        {
            player2.isOut = true;
            player2.outType = currentOutType;
        }

        updateOutTypeCount();
    }

    private void updateOutTypeCount()
    {
        ObtariaUtils.Log(GetType().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name);
        if (currentOutType == OutType.LBW)
        {
            lbwCount++;
        }
        else
        {
            if (currentOutType == OutType.HITWICKET)
            {
                hitWicketCount++;
            }
        }
    }

    /// <summary>
    /// Balls left of the full allocation; the result is also stored in ballsLeftInMatch.
    /// </summary>
    public int getBallsLeftInMatch()
    {
        ballsLeftInMatch = (maximumOvers * 6) - teamBallsFaced;
        return (maximumOvers * 6) - teamBallsFaced;
    }

    /// <summary>
    /// Counts a boundary and, if the previous ball was also one, extends the streak. For four,
    /// four, six, single: the second four starts the streak at 2, the six makes it 3, and the
    /// single stores 3 as the best and resets the streak.
    /// </summary>
    public void updateBoundaryCount()
    {
        boundaryCount++;
        if (wasLastBallBoundary)
        {
            updateConsecutiveBoundaryCount();
        }

        updateWasLastBallBoundary(true);
    }

    /// <summary>
    /// Passing false ends both the boundary and the six streak, and records the boundary streak as
    /// the best if it is longer.
    /// </summary>
    public void updateWasLastBallBoundary(bool status)
    {
        wasLastBallBoundary = status;
        if (!status)
        {
            updateWasLastBallSix(false);
            consecutiveBoundaryStreakGoingOn = false;
            if (consecutiveBoundaryCount > consecutiveBoundaryCountMax)
            {
                consecutiveBoundaryCountMax = consecutiveBoundaryCount;
            }

            consecutiveBoundaryCount = 0;
        }
    }

    /// <summary>
    /// The first repeat adds 2, so both the previous boundary and this one are counted; each later
    /// boundary adds 1.
    /// </summary>
    public void updateConsecutiveBoundaryCount()
    {
        if (consecutiveBoundaryStreakGoingOn)
        {
            consecutiveBoundaryCount++;
        }
        else
        {
            consecutiveBoundaryCount = consecutiveBoundaryCount + 2;
            consecutiveBoundaryStreakGoingOn = true;
        }
    }

    /// <summary>
    /// Checks the six streak before marking this ball as a six. It goes through
    /// updateBoundaryCount, which leaves the six flags alone when passed true.
    /// </summary>
    public void updateSixCount()
    {
        sixCount++;
        if (wasLastBallSix)
        {
            updateConsecutiveSixCount();
        }

        updateBoundaryCount();
        updateWasLastBallSix(true);
    }

    public void updateWasLastBallSix(bool status)
    {
        wasLastBallSix = status;
        if (!status)
        {
            consecutiveSixStreakGoingOn = false;
            if (consecutiveSixCount > consecutiveSixCountMax)
            {
                consecutiveSixCountMax = consecutiveSixCount;
            }

            consecutiveSixCount = 0;
        }
    }

    /// <summary>
    /// Same counting as updateConsecutiveBoundaryCount: 2 on the first back-to-back six, then 1
    /// more for each further six.
    /// </summary>
    public void updateConsecutiveSixCount()
    {
        if (consecutiveSixStreakGoingOn)
        {
            consecutiveSixCount++;
        }
        else
        {
            consecutiveSixCount = consecutiveSixCount + 2;
            consecutiveSixStreakGoingOn = true;
        }
    }

    public void updateDotBallCount()
    {
        dotBallCount++;
    }

    /// <summary>
    /// The parameters shadow the fields of the same names. Bowlers 1 and 3 go to the pace list, and
    /// any other number goes to the spin list.
    /// </summary>
    public void updateRunsScoredInOverCount(int runsScoredInOver, int currentBowlerNumber)
    {
        if (currentBowlerNumber == 1 || currentBowlerNumber == 3)
        {
            runsScoreAgainstPacer.Add(runsScoredInOver);
        }
        else
        {
            runsScoreAgainstSpinner.Add(runsScoredInOver);
        }
    }

    private void updateRunsScoredByLefty(int runs)
    {
        runsScoredByLefties = runsScoredByLefties + runs;
    }

    private void updateRunsScoredByRighty(int runs)
    {
        runsScoredByRighties = runsScoredByRighties + runs;
    }

    /// <summary>
    /// Compares the whole team score, including runs from before this session.
    /// </summary>
    public bool wasRunTargetAchieved(int value)
    {
        if (teamRuns >= value)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Uses the session-only rate from getEffectiveCurrentRunRate and requires a WIN.
    /// </summary>
    public bool wasRunRateTargetAchieved(int value)
    {
        if (getEffectiveCurrentRunRate() >= value && currentGameResult == GameResult.WIN)
        {
            return true;
        }

        return false;
    }

    public bool wasBoundaryCountTargetAchieved(int value)
    {
        if (boundaryCount >= value)
        {
            return true;
        }

        return false;
    }

    public bool wasConsecutiveBoundaryCountTargetAchieved(int value)
    {
        if (consecutiveBoundaryCountMax >= value)
        {
            return true;
        }

        return false;
    }

    public bool wasSixCountTargetAchieved(int value)
    {
        if (sixCount >= value)
        {
            return true;
        }

        return false;
    }

    public bool wasConsecutiveSixCountTargetAchieved(int value)
    {
        if (consecutiveSixCountMax >= value)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Passes when dots stay at or below value and the match is won; for example, value 10 with 8
    /// dots.
    /// </summary>
    public bool wasMaxDotTargetAchieved(int value)
    {
        if (dotBallCount <= value && currentGameResult == GameResult.WIN)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Wickets in hand, counted from the level's maxWickets (10 minus 3 lost is 7). Requires a WIN.
    /// </summary>
    public bool wasWinWithWicketsLeftTargetAchieved(int value)
    {
        if ((gameLevel.maxWickets - teamWickets) >= value && currentGameResult == GameResult.WIN)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Balls left from getBallsLeftInMatch must be at least value, and the match must be won.
    /// </summary>
    public bool wasWinWithBallsLeftTargetAchieved(int value)
    {
        if (getBallsLeftInMatch() >= value && currentGameResult == GameResult.WIN)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// value is the most LBWs allowed, so 0 demands none. Requires a WIN.
    /// </summary>
    public bool wasWinWithout_LBW_Achieved(int value)
    {
        if (lbwCount <= value && currentGameResult == GameResult.WIN)
        {
            return true;
        }

        return false;
    }

    public bool wasWinWithoutHitwicketsAchieved(int value)
    {
        if (hitWicketCount <= value && currentGameResult == GameResult.WIN)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Checks that the ball just bowled was the last of the final over. In a 5-over match,
    /// oversCompleted is 4 and ballNumber is still 6 because hasOverEnded has not run since. It
    /// does not test the result; getStarRatingOfMatch does.
    /// </summary>
    public bool wasWinOnLastBallTargetAchieved()
    {
        if (oversCompleted == gameLevel.maxOvers - 1 && ballNumber == 6)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Sixes are included in boundaryCount, so value limits fours and sixes together.
    /// </summary>
    public bool wasWinWithoutBoundaryTargetAchieved(int value)
    {
        if (boundaryCount <= value && currentGameResult == GameResult.WIN)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Reads whoever holds the player1 slot when the check runs.
    /// </summary>
    public bool wasScoreWithCalmelixTargetAchieved(int value)
    {
        if (player1.game_Runs >= value)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Runs by everyone except player1 in this session: starting at 30 with the team on 80 and
    /// player1 on 35 gives 15.
    /// </summary>
    public bool wasScoreWithOthersTargetAchieved(int value)
    {
        if ((teamRuns - player1.game_Runs - gameLevel.currentScore) >= value)
        {
            return true;
        }

        return false;
    }

    public bool wasScoreAgainSpinnerTargetAchieved(int value)
    {
        int runsScored = getsRunsScoredAgainstSpinner();

        if (runsScored >= value)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Sums the filed over totals. The over in progress is included only after setupNextOver or
    /// acceptDefeat has filed it.
    /// </summary>
    int getsRunsScoredAgainstSpinner()
    {
        int runsScored = 0;
        foreach (var overRuns in runsScoreAgainstSpinner)
        {
            runsScored = runsScored + overRuns;
        }

        return runsScored;
    }

    public bool wasScoreAgainPacerTargetAchieved(int value)
    {
        int runsScored = getsRunsScoredAgainstPacer();

        if (runsScored >= value)
        {
            return true;
        }

        return false;
    }

    int getsRunsScoredAgainstPacer()
    {
        int runsScored = 0;
        foreach (var overRuns in runsScoreAgainstPacer)
        {
            runsScored = runsScored + overRuns;
        }

        return runsScored;
    }

    /// <summary>
    /// True if any filed over, spin or pace, reached value. The break leaves only its own loop, and
    /// result stays true.
    /// </summary>
    public bool wasScoreOver_X_InOverTargetAchieved(int value)
    {
        bool result = false;
        foreach (var overRuns in runsScoreAgainstSpinner)
        {
            if (overRuns >= value)
            {
                result = true;
                break;
            }
        }

        foreach (var overRuns in runsScoreAgainstPacer)
        {
            if (overRuns >= value)
            {
                result = true;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Same test restricted to the spin list.
    /// </summary>
    public bool wasScoreOver_X_InOverSpinnerTargetAchieved(int value)
    {
        bool result = false;
        foreach (var overRuns in runsScoreAgainstSpinner)
        {
            if (overRuns >= value)
            {
                result = true;
                break;
            }
        }

        return result;
    }

    public bool wasScoreOver_X_InOverPacerTargetAchieved(int value)
    {
        bool result = false;
        foreach (var overRuns in runsScoreAgainstPacer)
        {
            if (overRuns >= value)
            {
                result = true;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Counts only runs made while a left-hander was on strike.
    /// </summary>
    public bool wasScoreWithLeftiesTargetAchieved(int value)
    {
        if (runsScoredByLefties >= value)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Progress text for the objective panel. The differences are shown as computed, so passing the
    /// mark gives a negative figure; value 20 with 25 runs reads -5. Streak and win-only
    /// objectives, and any unknown type, return an empty string.
    /// </summary>
    public string getCurrentUpdateOnObjective(ObjectiveType requiredObjectType, int value)
    {
        if (requiredObjectType == ObjectiveType.RUN_TARGET)
        {
            return "(" + (value - teamRuns) + " runs left)";
        }

        if (requiredObjectType == ObjectiveType.RUN_RATE_TARGET)
        {
            // Shows the whole-innings rate from getCurrentRunRate to one decimal place.
            return "(Current Runrate - " + getCurrentRunRate().ToString("F1") + ")";
        }

        if (requiredObjectType == ObjectiveType.BOUNDARY_COUNT)
        {
            return "(" + (value - boundaryCount) + " remaining)";
        }

        if (requiredObjectType == ObjectiveType.CONSECUTIVE_BOUNDARY_COUNT)
        {
            return string.Empty;
        }

        if (requiredObjectType == ObjectiveType.SIX_COUNT)
        {
            return "(" + (value - sixCount) + " remaining)";
        }

        if (requiredObjectType == ObjectiveType.CONSECUTIVE_SIX_COUNT)
        {
            return string.Empty;
        }

        if (requiredObjectType == ObjectiveType.MAX_DOTS)
        {
            return "(" + (value - dotBallCount) + " balls to spare)";
        }

        if (requiredObjectType == ObjectiveType.WIN_WITH_WICKETS_LEFT)
        {
            return string.Empty;
        }
        
        if (requiredObjectType == ObjectiveType.WIN_WITHOUT_BOUNDARY)
        {
            return string.Empty;
        }

        if (requiredObjectType == ObjectiveType.WIN_ON_LAST_BALL)
        {
            return string.Empty;
        }

        if (requiredObjectType == ObjectiveType.WIN_WITH_BALLS_LEFT)
        {
            // getBallsLeftInMatch minus the required spare balls; 20 left with value 6 gives 14.
            return "(Win in next" + (getBallsLeftInMatch() - value) + " balls)";
        }

        if (requiredObjectType == ObjectiveType.NO_LBWS)
        {
            return string.Empty;
        }

        if (requiredObjectType == ObjectiveType.NO_HIT_WICKETS)
        {
            return string.Empty;
        }

        if (requiredObjectType == ObjectiveType.SCORE_WITH_VIRAT)
        {
            return "(" + (value - player1.game_Runs) + " runs left)";
        }

        if (requiredObjectType == ObjectiveType.SCORE_WITH_OTHERS)
        {
            // Same session-only figure as wasScoreWithOthersTargetAchieved, subtracted from value.
            return "(" + (value - (teamRuns - player1.game_Runs - gameLevel.currentScore)) + " runs left)";
        }

        if (requiredObjectType == ObjectiveType.SCORE_AGAINST_SPINNERS)
        {
            // Uses filed overs only, so the figure lags during the over in progress.
            return "(" + (value - getsRunsScoredAgainstSpinner()) + " runs left)";
        }

        if (requiredObjectType == ObjectiveType.SCORE_AGAINST_PACERS)
        {
            return "(" + (value - getsRunsScoredAgainstPacer()) + " runs left)";
        }

        if (requiredObjectType == ObjectiveType.SCORE_OVER_X_IN_ANY_OVER)
        {
            return string.Empty;
        }

        if (requiredObjectType == ObjectiveType.SCORE_OVER_X_IN_ANY_OVER_SPINNER)
        {
            return string.Empty;
        }

        if (requiredObjectType == ObjectiveType.SCORE_OVER_X_IN_ANY_OVER_PACER)
        {
            return string.Empty;
        }

        if (requiredObjectType == ObjectiveType.SCORE_WITH_LEFTIES)
        {
            return "(" + (value - runsScoredByLefties) + " runs left)";
        }

        return string.Empty;
    }

    /// <summary>
    /// Fills deliveryStruct with a fixed table. Each key equals the first constructor argument.
    /// Entries come in blocks starting at 1, 51, 101, 151, 201, 251, 301, 351, 451, 501, 551 and
    /// 601, and some numbers inside a block have no entry, such as 317 and 503.
    /// </summary>
    private void addAllDeliveriesToDict()
    {
        // The second argument is true in the blocks that startNextDelivery treats as spin and
        // false in the others.
        deliveryStruct.Add(1, new DeliveryStruct(1, true, 2, false, "left"));
        deliveryStruct.Add(2, new DeliveryStruct(2, true, 3, false, "right"));
        deliveryStruct.Add(3, new DeliveryStruct(3, true, 3, false, "straight"));
        deliveryStruct.Add(4, new DeliveryStruct(4, true, 2, false, "left"));
        deliveryStruct.Add(5, new DeliveryStruct(5, true, 3, false, "straight"));
        deliveryStruct.Add(6, new DeliveryStruct(6, true, 1, false, "left"));
        deliveryStruct.Add(7, new DeliveryStruct(7, true, 3, false, "straight"));
        deliveryStruct.Add(8, new DeliveryStruct(8, true, 2, false, "right"));
        deliveryStruct.Add(9, new DeliveryStruct(9, true, 2, true, "left"));
        deliveryStruct.Add(10, new DeliveryStruct(10, true, 3, true, "straight"));
        deliveryStruct.Add(11, new DeliveryStruct(11, true, 3, true, "left"));
        deliveryStruct.Add(12, new DeliveryStruct(12, true, 2, true, "left"));
        deliveryStruct.Add(13, new DeliveryStruct(13, true, 4, true, "right"));
        deliveryStruct.Add(14, new DeliveryStruct(14, true, 1, true, "left"));
        deliveryStruct.Add(15, new DeliveryStruct(15, true, 3, true, "right"));
        deliveryStruct.Add(16, new DeliveryStruct(16, true, 2, true, "straight"));
        deliveryStruct.Add(17, new DeliveryStruct(17, true, 1, true, "left"));
        deliveryStruct.Add(18, new DeliveryStruct(18, true, 3, true, "straight"));
        deliveryStruct.Add(19, new DeliveryStruct(19, true, 4, false, "left"));
        deliveryStruct.Add(20, new DeliveryStruct(20, true, 1, true, "right"));
        deliveryStruct.Add(21, new DeliveryStruct(21, true, 7, false, "straight"));
        deliveryStruct.Add(22, new DeliveryStruct(22, true, 6, false, "left"));
        deliveryStruct.Add(23, new DeliveryStruct(23, true, 6, false, "straight"));
        deliveryStruct.Add(24, new DeliveryStruct(24, true, 7, false, "right"));
        deliveryStruct.Add(25, new DeliveryStruct(25, true, 6, false, "right"));
        deliveryStruct.Add(26, new DeliveryStruct(26, true, 6, true, "straight"));
        deliveryStruct.Add(27, new DeliveryStruct(27, true, 7, true, "right"));
        deliveryStruct.Add(28, new DeliveryStruct(28, true, 7, true, "straight"));
        deliveryStruct.Add(29, new DeliveryStruct(29, true, 6, true, "left"));
        deliveryStruct.Add(30, new DeliveryStruct(30, true, 7, true, "left"));
        deliveryStruct.Add(31, new DeliveryStruct(31, true, 4, false, "right"));
        deliveryStruct.Add(32, new DeliveryStruct(32, true, 3, false, "right"));
        deliveryStruct.Add(33, new DeliveryStruct(33, true, 3, true, "right"));

        deliveryStruct.Add(51, new DeliveryStruct(51, false, 2, false, "straight"));
        deliveryStruct.Add(52, new DeliveryStruct(52, false, 6, false, "straight"));
        deliveryStruct.Add(53, new DeliveryStruct(53, false, 7, false, "straight"));
        deliveryStruct.Add(54, new DeliveryStruct(54, false, 3, false, "straight"));
        deliveryStruct.Add(55, new DeliveryStruct(55, false, 4, false, "straight"));
        deliveryStruct.Add(56, new DeliveryStruct(56, false, 1, false, "straight"));
        deliveryStruct.Add(57, new DeliveryStruct(57, false, 5, false, "straight"));
        deliveryStruct.Add(58, new DeliveryStruct(58, false, 8, false, "straight"));
        deliveryStruct.Add(59, new DeliveryStruct(59, false, 12, false, "straight"));
        deliveryStruct.Add(60, new DeliveryStruct(60, false, 11, false, "straight"));
        deliveryStruct.Add(61, new DeliveryStruct(61, false, 9, false, "straight"));
        deliveryStruct.Add(62, new DeliveryStruct(62, false, 1, false, "straight"));
        deliveryStruct.Add(63, new DeliveryStruct(63, false, 3, false, "straight"));
        deliveryStruct.Add(64, new DeliveryStruct(64, false, 2, true, "straight"));
        deliveryStruct.Add(65, new DeliveryStruct(65, false, 6, true, "straight"));
        deliveryStruct.Add(66, new DeliveryStruct(66, false, 7, true, "straight"));
        deliveryStruct.Add(67, new DeliveryStruct(67, false, 3, true, "straight"));
        deliveryStruct.Add(68, new DeliveryStruct(68, false, 4, true, "straight"));
        deliveryStruct.Add(69, new DeliveryStruct(69, false, 1, true, "straight"));
        deliveryStruct.Add(70, new DeliveryStruct(70, false, 5, true, "straight"));
        deliveryStruct.Add(71, new DeliveryStruct(71, false, 8, true, "straight"));
        deliveryStruct.Add(72, new DeliveryStruct(72, false, 12, true, "straight"));
        deliveryStruct.Add(73, new DeliveryStruct(73, false, 11, true, "straight"));
        deliveryStruct.Add(74, new DeliveryStruct(74, false, 9, true, "straight"));
        deliveryStruct.Add(75, new DeliveryStruct(75, false, 1, true, "straight"));
        deliveryStruct.Add(76, new DeliveryStruct(76, false, 3, true, "straight"));

        deliveryStruct.Add(101, new DeliveryStruct(101, true, 2, false, "left"));
        deliveryStruct.Add(102, new DeliveryStruct(102, true, 3, false, "right"));
        deliveryStruct.Add(103, new DeliveryStruct(103, true, 3, false, "straight"));
        deliveryStruct.Add(104, new DeliveryStruct(104, true, 2, false, "left"));
        deliveryStruct.Add(105, new DeliveryStruct(105, true, 3, false, "straight"));
        deliveryStruct.Add(106, new DeliveryStruct(106, true, 1, false, "left"));
        deliveryStruct.Add(107, new DeliveryStruct(107, true, 3, false, "straight"));
        deliveryStruct.Add(108, new DeliveryStruct(108, true, 2, false, "right"));
        deliveryStruct.Add(109, new DeliveryStruct(109, true, 2, true, "left"));
        deliveryStruct.Add(110, new DeliveryStruct(110, true, 3, true, "straight"));
        deliveryStruct.Add(111, new DeliveryStruct(111, true, 3, true, "left"));
        deliveryStruct.Add(112, new DeliveryStruct(112, true, 2, true, "left"));
        deliveryStruct.Add(113, new DeliveryStruct(113, true, 4, true, "right"));
        deliveryStruct.Add(114, new DeliveryStruct(114, true, 1, true, "left"));
        deliveryStruct.Add(115, new DeliveryStruct(115, true, 3, true, "right"));
        deliveryStruct.Add(116, new DeliveryStruct(116, true, 2, true, "straight"));
        deliveryStruct.Add(117, new DeliveryStruct(117, true, 1, true, "left"));
        deliveryStruct.Add(118, new DeliveryStruct(118, true, 3, true, "straight"));
        deliveryStruct.Add(119, new DeliveryStruct(119, true, 4, false, "left"));
        deliveryStruct.Add(120, new DeliveryStruct(120, true, 1, true, "right"));
        deliveryStruct.Add(121, new DeliveryStruct(121, true, 7, false, "straight"));
        deliveryStruct.Add(122, new DeliveryStruct(122, true, 6, false, "left"));
        deliveryStruct.Add(123, new DeliveryStruct(123, true, 6, false, "straight"));
        deliveryStruct.Add(124, new DeliveryStruct(124, true, 7, false, "right"));
        deliveryStruct.Add(125, new DeliveryStruct(125, true, 6, false, "right"));
        deliveryStruct.Add(126, new DeliveryStruct(126, true, 6, true, "straight"));
        deliveryStruct.Add(127, new DeliveryStruct(127, true, 7, true, "right"));
        deliveryStruct.Add(128, new DeliveryStruct(128, true, 7, true, "straight"));
        deliveryStruct.Add(129, new DeliveryStruct(129, true, 6, true, "left"));
        deliveryStruct.Add(130, new DeliveryStruct(130, true, 7, true, "left"));
        deliveryStruct.Add(131, new DeliveryStruct(131, true, 4, false, "right"));
        deliveryStruct.Add(132, new DeliveryStruct(132, true, 3, false, "right"));
        deliveryStruct.Add(133, new DeliveryStruct(133, true, 3, true, "right"));

        deliveryStruct.Add(151, new DeliveryStruct(151, false, 2, false, "left"));
        deliveryStruct.Add(152, new DeliveryStruct(152, false, 6, false, "left"));
        deliveryStruct.Add(153, new DeliveryStruct(153, false, 7, false, "left"));
        deliveryStruct.Add(154, new DeliveryStruct(154, false, 3, false, "left"));
        deliveryStruct.Add(155, new DeliveryStruct(155, false, 4, false, "left"));
        deliveryStruct.Add(156, new DeliveryStruct(156, false, 1, false, "left"));
        deliveryStruct.Add(157, new DeliveryStruct(157, false, 5, false, "left"));
        deliveryStruct.Add(158, new DeliveryStruct(158, false, 8, false, "left"));
        deliveryStruct.Add(159, new DeliveryStruct(159, false, 12, false, "left"));
        deliveryStruct.Add(160, new DeliveryStruct(160, false, 11, false, "left"));
        deliveryStruct.Add(161, new DeliveryStruct(161, false, 9, false, "left"));
        deliveryStruct.Add(162, new DeliveryStruct(162, false, 1, false, "left"));
        deliveryStruct.Add(163, new DeliveryStruct(163, false, 3, false, "left"));
        deliveryStruct.Add(164, new DeliveryStruct(164, false, 2, true, "left"));
        deliveryStruct.Add(165, new DeliveryStruct(165, false, 6, true, "left"));
        deliveryStruct.Add(166, new DeliveryStruct(166, false, 7, true, "left"));
        deliveryStruct.Add(167, new DeliveryStruct(167, false, 3, true, "left"));
        deliveryStruct.Add(168, new DeliveryStruct(168, false, 4, true, "left"));
        deliveryStruct.Add(169, new DeliveryStruct(169, false, 1, true, "left"));
        deliveryStruct.Add(170, new DeliveryStruct(170, false, 5, true, "left"));
        deliveryStruct.Add(171, new DeliveryStruct(171, false, 8, true, "left"));
        deliveryStruct.Add(172, new DeliveryStruct(172, false, 12, true, "left"));
        deliveryStruct.Add(173, new DeliveryStruct(173, false, 11, true, "left"));
        deliveryStruct.Add(174, new DeliveryStruct(174, false, 9, true, "left"));
        deliveryStruct.Add(175, new DeliveryStruct(175, false, 1, true, "left"));
        deliveryStruct.Add(176, new DeliveryStruct(176, false, 3, true, "left"));

        deliveryStruct.Add(201, new DeliveryStruct(201, true, 3, false, "right"));
        deliveryStruct.Add(202, new DeliveryStruct(202, true, 2, false, "left"));
        deliveryStruct.Add(203, new DeliveryStruct(203, true, 3, false, "right"));
        deliveryStruct.Add(204, new DeliveryStruct(204, true, 7, false, "straight"));
        deliveryStruct.Add(205, new DeliveryStruct(205, true, 1, false, "straight"));
        deliveryStruct.Add(206, new DeliveryStruct(206, true, 3, true, "straight"));
        deliveryStruct.Add(207, new DeliveryStruct(207, true, 2, true, "left"));
        deliveryStruct.Add(208, new DeliveryStruct(208, true, 3, true, "straight"));
        deliveryStruct.Add(209, new DeliveryStruct(209, true, 1, true, "left"));
        deliveryStruct.Add(210, new DeliveryStruct(210, true, 2, true, "straight"));
        deliveryStruct.Add(211, new DeliveryStruct(211, true, 2, true, "right"));
        deliveryStruct.Add(212, new DeliveryStruct(212, true, 6, true, "straight"));
        deliveryStruct.Add(213, new DeliveryStruct(213, true, 3, false, "straight"));
        deliveryStruct.Add(214, new DeliveryStruct(214, true, 5, true, "straight"));
        deliveryStruct.Add(215, new DeliveryStruct(215, true, 7, false, "left"));
        deliveryStruct.Add(216, new DeliveryStruct(216, true, 6, false, "left"));
        deliveryStruct.Add(217, new DeliveryStruct(217, true, 5, false, "left"));
        deliveryStruct.Add(218, new DeliveryStruct(218, true, 5, false, "right"));
        deliveryStruct.Add(219, new DeliveryStruct(219, true, 6, false, "straight"));
        deliveryStruct.Add(220, new DeliveryStruct(220, true, 6, true, "straight"));
        deliveryStruct.Add(221, new DeliveryStruct(221, true, 7, true, "straight"));
        deliveryStruct.Add(222, new DeliveryStruct(222, true, 5, true, "right"));
        deliveryStruct.Add(223, new DeliveryStruct(223, true, 2, true, "straight"));

        deliveryStruct.Add(251, new DeliveryStruct(251, false, 2, false, "right"));
        deliveryStruct.Add(252, new DeliveryStruct(252, false, 6, false, "right"));
        deliveryStruct.Add(253, new DeliveryStruct(253, false, 7, false, "right"));
        deliveryStruct.Add(254, new DeliveryStruct(254, false, 3, false, "right"));
        deliveryStruct.Add(255, new DeliveryStruct(255, false, 4, false, "right"));
        deliveryStruct.Add(256, new DeliveryStruct(256, false, 1, false, "right"));
        deliveryStruct.Add(257, new DeliveryStruct(257, false, 5, false, "right"));
        deliveryStruct.Add(258, new DeliveryStruct(258, false, 8, false, "right"));
        deliveryStruct.Add(259, new DeliveryStruct(259, false, 12, false, "right"));
        deliveryStruct.Add(260, new DeliveryStruct(260, false, 11, false, "right"));
        deliveryStruct.Add(261, new DeliveryStruct(261, false, 9, false, "right"));
        deliveryStruct.Add(262, new DeliveryStruct(262, false, 1, false, "right"));
        deliveryStruct.Add(263, new DeliveryStruct(263, false, 3, false, "right"));
        deliveryStruct.Add(264, new DeliveryStruct(264, false, 2, true, "right"));
        deliveryStruct.Add(265, new DeliveryStruct(265, false, 6, true, "right"));
        deliveryStruct.Add(266, new DeliveryStruct(266, false, 7, true, "right"));
        deliveryStruct.Add(267, new DeliveryStruct(267, false, 3, true, "right"));
        deliveryStruct.Add(268, new DeliveryStruct(268, false, 4, true, "right"));
        deliveryStruct.Add(269, new DeliveryStruct(269, false, 1, true, "right"));
        deliveryStruct.Add(270, new DeliveryStruct(270, false, 5, true, "right"));
        deliveryStruct.Add(271, new DeliveryStruct(271, false, 8, true, "right"));
        deliveryStruct.Add(272, new DeliveryStruct(272, false, 12, true, "right"));
        deliveryStruct.Add(273, new DeliveryStruct(273, false, 11, true, "right"));
        deliveryStruct.Add(274, new DeliveryStruct(274, false, 9, true, "right"));
        deliveryStruct.Add(275, new DeliveryStruct(275, false, 1, true, "right"));
        deliveryStruct.Add(276, new DeliveryStruct(276, false, 3, true, "right"));

        deliveryStruct.Add(301, new DeliveryStruct(301, true, 2, false, "straight"));
        deliveryStruct.Add(302, new DeliveryStruct(302, true, 6, false, "straight"));
        deliveryStruct.Add(303, new DeliveryStruct(303, true, 7, false, "straight"));
        deliveryStruct.Add(304, new DeliveryStruct(304, true, 3, false, "straight"));
        deliveryStruct.Add(305, new DeliveryStruct(305, true, 4, false, "straight"));
        deliveryStruct.Add(306, new DeliveryStruct(306, true, 1, false, "straight"));
        deliveryStruct.Add(307, new DeliveryStruct(307, true, 5, false, "straight"));
        deliveryStruct.Add(308, new DeliveryStruct(308, true, 1, false, "straight"));
        deliveryStruct.Add(309, new DeliveryStruct(309, true, 3, false, "straight"));
        deliveryStruct.Add(310, new DeliveryStruct(310, true, 2, true, "straight"));
        deliveryStruct.Add(311, new DeliveryStruct(311, true, 6, true, "straight"));
        deliveryStruct.Add(312, new DeliveryStruct(312, true, 7, true, "straight"));
        deliveryStruct.Add(313, new DeliveryStruct(313, true, 3, true, "straight"));
        deliveryStruct.Add(314, new DeliveryStruct(314, true, 4, true, "straight"));
        deliveryStruct.Add(315, new DeliveryStruct(315, true, 1, true, "straight"));
        deliveryStruct.Add(316, new DeliveryStruct(316, true, 5, true, "straight"));
        deliveryStruct.Add(318, new DeliveryStruct(318, true, 1, true, "straight"));
        deliveryStruct.Add(319, new DeliveryStruct(319, true, 3, true, "straight"));
        deliveryStruct.Add(320, new DeliveryStruct(320, true, 2, false, "straight"));
        deliveryStruct.Add(321, new DeliveryStruct(321, true, 6, false, "straight"));
        deliveryStruct.Add(322, new DeliveryStruct(322, true, 7, false, "straight"));
        deliveryStruct.Add(323, new DeliveryStruct(323, true, 3, false, "straight"));
        deliveryStruct.Add(324, new DeliveryStruct(324, true, 4, false, "straight"));
        deliveryStruct.Add(325, new DeliveryStruct(325, true, 3, true, "straight"));
        deliveryStruct.Add(326, new DeliveryStruct(326, true, 5, true, "straight"));
        deliveryStruct.Add(327, new DeliveryStruct(327, true, 6, false, "straight"));
        deliveryStruct.Add(328, new DeliveryStruct(328, true, 6, true, "straight"));
        deliveryStruct.Add(329, new DeliveryStruct(329, true, 7, true, "straight"));
        deliveryStruct.Add(330, new DeliveryStruct(330, true, 3, false, "straight"));
        deliveryStruct.Add(331, new DeliveryStruct(331, true, 2, true, "straight"));
        deliveryStruct.Add(332, new DeliveryStruct(332, true, 3, true, "straight"));
        deliveryStruct.Add(333, new DeliveryStruct(333, true, 4, true, "straight"));
        deliveryStruct.Add(334, new DeliveryStruct(334, true, 1, true, "straight"));
        deliveryStruct.Add(335, new DeliveryStruct(335, true, 3, true, "straight"));
        deliveryStruct.Add(336, new DeliveryStruct(336, true, 7, false, "straight"));
        deliveryStruct.Add(337, new DeliveryStruct(337, true, 6, false, "straight"));
        deliveryStruct.Add(338, new DeliveryStruct(338, true, 6, true, "straight"));
        deliveryStruct.Add(339, new DeliveryStruct(339, true, 7, true, "straight"));
        deliveryStruct.Add(340, new DeliveryStruct(340, true, 6, true, "straight"));

        deliveryStruct.Add(351, new DeliveryStruct(351, false, 10, false, "straight"));
        deliveryStruct.Add(352, new DeliveryStruct(352, false, 10, false, "straight"));
        deliveryStruct.Add(353, new DeliveryStruct(353, false, 10, true, "left"));
        deliveryStruct.Add(354, new DeliveryStruct(354, false, 10, true, "straight"));
        deliveryStruct.Add(355, new DeliveryStruct(355, false, 6, true, "straight"));
        deliveryStruct.Add(356, new DeliveryStruct(356, false, 5, true, "straight"));
        deliveryStruct.Add(357, new DeliveryStruct(357, false, 6, true, "straight"));
        deliveryStruct.Add(358, new DeliveryStruct(358, false, 7, true, "straight"));
        deliveryStruct.Add(359, new DeliveryStruct(359, false, 5, false, "straight"));
        deliveryStruct.Add(360, new DeliveryStruct(360, false, 6, false, "straight"));
        deliveryStruct.Add(361, new DeliveryStruct(361, false, 7, false, "straight"));
        deliveryStruct.Add(362, new DeliveryStruct(362, false, 6, true, "left"));
        deliveryStruct.Add(363, new DeliveryStruct(363, false, 6, false, "left"));
        deliveryStruct.Add(364, new DeliveryStruct(364, false, 7, false, "right"));
        deliveryStruct.Add(365, new DeliveryStruct(365, false, 5, false, "right"));
        deliveryStruct.Add(366, new DeliveryStruct(366, false, 5, true, "right"));

        deliveryStruct.Add(451, new DeliveryStruct(451, false, 2, false, "straight"));
        deliveryStruct.Add(452, new DeliveryStruct(452, false, 6, false, "straight"));
        deliveryStruct.Add(453, new DeliveryStruct(453, false, 7, false, "straight"));
        deliveryStruct.Add(454, new DeliveryStruct(454, false, 3, false, "straight"));
        deliveryStruct.Add(455, new DeliveryStruct(455, false, 4, false, "straight"));
        deliveryStruct.Add(456, new DeliveryStruct(456, false, 1, false, "straight"));
        deliveryStruct.Add(457, new DeliveryStruct(457, false, 5, false, "straight"));
        deliveryStruct.Add(458, new DeliveryStruct(458, false, 8, false, "straight"));
        deliveryStruct.Add(459, new DeliveryStruct(459, false, 7, false, "straight"));
        deliveryStruct.Add(460, new DeliveryStruct(460, false, 6, false, "straight"));
        deliveryStruct.Add(461, new DeliveryStruct(461, false, 5, false, "straight"));
        deliveryStruct.Add(462, new DeliveryStruct(462, false, 1, false, "straight"));
        deliveryStruct.Add(463, new DeliveryStruct(463, false, 3, false, "straight"));
        deliveryStruct.Add(464, new DeliveryStruct(464, false, 2, true, "straight"));
        deliveryStruct.Add(465, new DeliveryStruct(465, false, 6, true, "straight"));
        deliveryStruct.Add(466, new DeliveryStruct(466, false, 7, true, "straight"));
        deliveryStruct.Add(467, new DeliveryStruct(467, false, 3, true, "straight"));
        deliveryStruct.Add(468, new DeliveryStruct(468, false, 4, true, "straight"));
        deliveryStruct.Add(469, new DeliveryStruct(469, false, 1, true, "straight"));
        deliveryStruct.Add(470, new DeliveryStruct(470, false, 5, true, "straight"));
        deliveryStruct.Add(471, new DeliveryStruct(471, false, 8, true, "straight"));
        deliveryStruct.Add(472, new DeliveryStruct(472, false, 7, true, "straight"));
        deliveryStruct.Add(473, new DeliveryStruct(473, false, 6, true, "straight"));
        deliveryStruct.Add(474, new DeliveryStruct(474, false, 5, true, "straight"));
        deliveryStruct.Add(475, new DeliveryStruct(475, false, 1, true, "straight"));
        deliveryStruct.Add(476, new DeliveryStruct(476, false, 3, true, "straight"));

        deliveryStruct.Add(501, new DeliveryStruct(501, true, 2, false, "left"));
        deliveryStruct.Add(502, new DeliveryStruct(502, true, 3, false, "right"));
        deliveryStruct.Add(504, new DeliveryStruct(504, true, 2, false, "left"));
        deliveryStruct.Add(506, new DeliveryStruct(506, true, 1, false, "left"));
        deliveryStruct.Add(508, new DeliveryStruct(508, true, 2, false, "right"));
        deliveryStruct.Add(509, new DeliveryStruct(509, true, 2, true, "left"));
        deliveryStruct.Add(511, new DeliveryStruct(511, true, 3, true, "left"));
        deliveryStruct.Add(513, new DeliveryStruct(513, true, 4, true, "right"));
        deliveryStruct.Add(515, new DeliveryStruct(515, true, 3, true, "right"));
        deliveryStruct.Add(519, new DeliveryStruct(519, true, 4, false, "left"));
        deliveryStruct.Add(520, new DeliveryStruct(520, true, 1, true, "right"));
        deliveryStruct.Add(522, new DeliveryStruct(522, true, 6, false, "left"));
        deliveryStruct.Add(524, new DeliveryStruct(524, true, 7, false, "right"));
        deliveryStruct.Add(527, new DeliveryStruct(527, true, 7, true, "right"));
        deliveryStruct.Add(529, new DeliveryStruct(529, true, 6, true, "left"));
        deliveryStruct.Add(530, new DeliveryStruct(530, true, 7, true, "left"));
        deliveryStruct.Add(531, new DeliveryStruct(531, true, 4, false, "right"));
        deliveryStruct.Add(532, new DeliveryStruct(532, true, 3, false, "right"));
        deliveryStruct.Add(533, new DeliveryStruct(533, true, 3, true, "right"));

        deliveryStruct.Add(551, new DeliveryStruct(551, false, 7, false, "right"));
        deliveryStruct.Add(552, new DeliveryStruct(552, false, 6, false, "left"));
        deliveryStruct.Add(553, new DeliveryStruct(553, false, 3, false, "right"));
        deliveryStruct.Add(554, new DeliveryStruct(554, false, 2, false, "left"));

        deliveryStruct.Add(601, new DeliveryStruct(601, true, 7, false, "right"));
        deliveryStruct.Add(602, new DeliveryStruct(602, true, 6, false, "left"));
        deliveryStruct.Add(603, new DeliveryStruct(603, true, 3, false, "right"));
        deliveryStruct.Add(604, new DeliveryStruct(604, true, 2, false, "left"));
    }


    #region UNITY SOCIAL CLOUD VARIABLES

    /// <summary>
    /// Sends a Game_Accept_Defeat analytics event with the action, the level number and the match
    /// category.
    /// </summary>
    public void event_GameAcceptDefeat(string action)
    {
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("Action", action);
        dict.Add("Level", gameLevel.levelNumber.ToString());
        dict.Add("Mode", gameLevel.matchCategory.ToString());
        AnalyticsManager.RecordEvent("Game_Accept_Defeat", dict, true);
    }

    public void event_Score_Post(string teamRunsString, string leaderboard_Id)
    {
    }

    /// <summary>
    /// Builds the Game_Over analytics event from the final match state.
    /// </summary>
    public void event_Game_Over(string action)
    {
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("Action", action);
        dict.Add("Level", instance.gameLevel.levelNumber.ToString());
        dict.Add("Mode", gameLevel.matchCategory.ToString());
        dict.Add("GameResult", currentGameResult.ToString());
        dict.Add("Total_Obj_Achieved", gameLevel.GetStarsAchievedInLevel().ToString());
        dict.Add("Obj_Name_1", gameLevel.star1_matchObjective.ToString());
        dict.Add("Obj_Value_1", gameLevel.star1_matchObjectiveValue.ToString());
        // These objective results come straight from objectiveChecker, without the WIN requirement
        // that getStarRatingOfMatch adds.
        dict.Add("Obj_Achieved_1", objectiveChecker(gameLevel.star1_matchObjective, gameLevel.star1_matchObjectiveValue)
            .ToString());
        dict.Add("Obj_Name_2", gameLevel.star2_matchObjective.ToString());
        dict.Add("Obj_Value_2", gameLevel.star2_matchObjectiveValue.ToString());
        dict.Add("Obj_Achieved_2", objectiveChecker(gameLevel.star2_matchObjective, gameLevel.star2_matchObjectiveValue)
            .ToString());
        dict.Add("Obj_Name_3", gameLevel.star3_matchObjective.ToString());
        dict.Add("Obj_Value_3", gameLevel.star3_matchObjectiveValue.ToString());
        dict.Add("Obj_Achieved_3", objectiveChecker(gameLevel.star3_matchObjective, gameLevel.star3_matchObjectiveValue)
            .ToString());


        dict.Add("Out_DeliveryNumber", deliveryNumber.ToString());
        dict.Add("NumberOfCorrectShots", batsman1.correctSidePressCount.ToString());
        dict.Add("BallsFaced", (teamBallsFaced - (gameLevel.oversComplete * 6)).ToString());
        dict.Add("TotalBallsPossible", ((gameLevel.maxOvers - gameLevel.oversComplete) * 6).ToString());
        dict.Add("Runs_Hero", player1.game_Runs.ToString());
        dict.Add("Runs_NonHero", (teamRuns - player1.game_Runs).ToString());
        dict.Add("BallsLeftInGame", ((gameLevel.maxOvers * 6) - ((oversCompleted * 6) + ballNumber)).ToString());
        dict.Add("EffectiveRunRate", getEffectiveCurrentRunRate().ToString());
        // Fours are boundaries minus sixes, since boundaryCount includes sixes.
        dict.Add("FourCount", (boundaryCount - sixCount).ToString());
        dict.Add("BoundaryCount", boundaryCount.ToString());
        dict.Add("ConsecutiveBoundaryCount", consecutiveBoundaryCount.ToString());
        dict.Add("SixCount", sixCount.ToString());
        dict.Add("ConsecutiveSixCount", consecutiveSixCount.ToString());
        dict.Add("DotBallCont", dotBallCount.ToString());
        // Wickets lost in this session only, excluding those the level started with.
        dict.Add("WicketsLost", (teamWickets - gameLevel.wicketsLost).ToString());
        dict.Add("RunsAgainstSpinner", getsRunsScoredAgainstSpinner().ToString());
        dict.Add("RunsAgainstPacer", getsRunsScoredAgainstPacer().ToString());
        // Revive counts as set by acceptDefeatCoroutineCaller; both stay 0 if it was never called.
        dict.Add("Revive_used_cumulative",(coinsReviveCount + videoReviveCount).ToString());
        dict.Add("Revive_used_cash",coinsReviveCount.ToString());
        dict.Add("Revive_used_video",videoReviveCount.ToString());

        AnalyticsManager.RecordEvent("Game_Over",dict, true);
    }
    #endregion
}
