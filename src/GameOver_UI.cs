/*
 * Runs the end-of-match screen. Each time the object is enabled it picks verdict sprites and a
 * center panel by game mode and result, works out coin and energy rewards, grants the coins, saves
 * player data and plays a DOTween sequence that drops the verdict image in, shakes the camera and
 * fades in the rewards screen. When that fade ends, career mode runs a chain of coroutines that
 * carries objective tick and cross marks onto three star holders, sharing tickStatus and
 * objectivesCompletedCount between them, while champions trophy mode lights stars from the
 * runs-to-target ratio. The level stored by Init is handed to each objective during OnEnable, and
 * the lives manager and out-of-resource controller are read only when replay is tapped. The home
 * and replay paths both end in startScreenTransition, which fades a panel and then loads a scene
 * by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using DG;
using DG.Tweening.Core;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using System;

public class GameOver_UI : MonoBehaviour
{
    /// <summary>
    /// Set only through Init; the replay coroutine asks it whether a life is left and takes one
    /// away.
    /// </summary>
    LivesManager livesManager;
    OutOfResource_C outOfResource_C;

    public GameObject gameOverNotification;

    public CanvasGroup rewardsScreen;
    public CanvasGroup screenTransitionPanel;

    /// <summary>
    /// Set by Init and passed to every objective entry when a career match ends.
    /// </summary>
    LevelDef level;

    [Header("Notification elements")]
    public RectTransform stripes;
    public RectTransform gameOverImage;
    /// <summary>
    /// updateNotificationElements uses index 2 for every powerplay match whatever the result,
    /// otherwise 0 for a win and 1 for any other result.
    /// </summary>
    [Tooltip("0-YouWin, 1-YouLost, 2-GameOver")]
    public Sprite[] gameOverMessages;

    [Header("RewardsElements")]
    public Image backgroundImage;
    public Sprite winSprite;
    public Sprite lossSprite;
    public Sprite wellPlayedSprite;
    public Image verdictTextImage;

    [Header("Resources")]
    public TextMeshProUGUI coinValue;
    public TextMeshProUGUI energyValue;
    /// <summary>
    /// Overwritten by calculateRewards on every enable, so values typed in the inspector never
    /// reach the player; GiveRewards grants this coin amount and updateRewards prints both counts.
    /// </summary>
    public int cointCountWon;
    public int energyCountWon;


    public RectTransform rewardsRT;
    public RectTransform statsRT;

    [Header("Stats")]
    public Text runsValue;
    public Text strikeRateValue;

    [Header("Objectives")]
    public List<Objectives_C> objectives;

    [Header("Center Panels")]
    public GameObject objectivesGO;
    public GameObject leaderboardGO;
    public GameObject championsTrophyGO;

    [Header("Leaderboard Toggle BUttons")]
    public Toggle[] leaderboardType_Toggles;
    public Image[] leaderboardType_Image;
    public Sprite[] leaderboardType_Selected;
    public Sprite[] leaderboardType_Unselected;
    //-----------------------------------------------------------------------


    public Button replayButton;
    /// <summary>
    /// Rebuilt from scratch in every OnEnable.
    /// </summary>
    public Sequence gameOverSequence;

    public Text leaderboardWaitingText;

    /// <summary>
    /// Built paused in Start; -1 loops with incremental rotation keep adding another -360 degrees
    /// each second.
    /// </summary>
    private Tweener spinTweener;
    public GameObject fetchScoresGO;
    public RectTransform loadingAnimationImage;
    /// <summary>
    /// Cleared in Start and set only by the daily leaderboard load callback.
    /// </summary>
    bool gotUpdatedLeaderboards;


    // Tick Mark Animations
    public Image[] starHolders_CT;
    /// <summary>
    /// One mark per star objective, index i matching objective i; the star coroutines read indices
    /// 0 to 2 of this array and of startPositions_Ticks, endPositions_Ticks and starHolders, so
    /// each needs at least three entries.
    /// </summary>
    public Image[] dummyCrossTick;
    /// <summary>
    /// Where each mark sits before it appears; endPositions_Ticks holds the anchored positions of
    /// the three star slots, filled from the left.
    /// </summary>
    public Vector3[] startPositions_Ticks;
    public Vector3[] endPositions_Ticks;
    /// <summary>
    /// Career star images; they start as question stars and end as golden or empty stars.
    /// </summary>
    public Image[] starHolders;
    public Sprite tickMarkSprite;
    public Sprite crossMarkSprite;
    public Sprite goldenStar;
    public Sprite noStar;
    public Sprite questionStar;

    /// <summary>
    /// Entry i is true when star objective i was met; refilled by changeImagesToCorrectSprites on
    /// every career enable.
    /// </summary>
    public bool[] tickStatus = new bool[3];
    /// <summary>
    /// Number of met objectives, counted by moveTicksToStars; it is also the index of the first
    /// star slot that did not turn golden, which is why the cross coroutines start placing crosses
    /// there.
    /// </summary>
    private int objectivesCompletedCount;

    /// <summary>
    /// These values drive the shake of the first cross in moveCrossesToStars, and duration_test
    /// also sets how long that coroutine waits after the shake.
    /// </summary>
    [Header("VIbration Test")]
    public float duration_test;
    public Vector3 strength_test;
    public int vibrato_test;
    public float randomness_test;
    public bool snapping_test;
    public bool fadeOut_test;
    /// <summary>
    /// camDelay is when the camera shake starts inside gameOverSequence; the four values below it
    /// are passed to DOShakeRotation.
    /// </summary>
    public float camDelay = 0.2f;
    public float durationTest = 0.5f;
    public float strengthTest = 10f;
    public int vibratoTest = 15;
    public float randomnessTest = 10f;


    public RectTransform minusOneEnergy_Career;
    public CanvasGroup minusOneEnergyCG_Career;
    /// <summary>
    /// The minus-one energy label rises 50 units, from y 9 to y 59, at a fixed x of 108.
    /// </summary>
    private Vector2 minusOneEnergyStartPos = new Vector2(108, 9);
    private Vector2 minusOneEnergyEndPos = new Vector2(108, 59);
    private Sequence minusOneEnergySequence_Career;


    private void Start()
    {
        // Rotates the loading image a full turn per second with linear ease; it is created paused
        // and stays paused until something plays it.
        spinTweener = loadingAnimationImage.DORotate(new Vector3(0, 0, -360), 1f, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental).Pause();
        gotUpdatedLeaderboards = false;
        fetchScoresGO.SetActive(false);
    }

    /// <summary>
    /// Stores the references the screen needs later; it does not touch any UI.
    /// </summary>
    public void Init(LevelDef level, LivesManager livesManager, OutOfResource_C outOfResource_C)
    {
        this.level = level;
        this.livesManager = livesManager;
        this.outOfResource_C = outOfResource_C;        
    }


    private void OnDisable()
    {
    }

    private void OnEnable()
    {
        // Sprites and career tick state are set up first, while the rewards screen is still
        // transparent, so no stale mark or star is visible when it fades in.
        ScreenManager.instance.ChangeScene2Screen(ScreenManager.Scene2Screens.GAME_OVER);
        updateNotificationElements();

        if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.CAREER_MODE) {
            prepareForStarTickAnimation();
        }


        // The transition panel starts hidden and transparent so startScreenTransition always fades
        // it up from zero.
        screenTransitionPanel.gameObject.SetActive(false);
        screenTransitionPanel.alpha = 0;

        // Active but fully transparent; the sequence fades it in from 1.5 s.
        rewardsScreen.alpha = 0;
        rewardsScreen.gameObject.SetActive(true);

        gameOverNotification.SetActive(true);

        // Built paused and started with TogglePause once complete. On this timeline the verdict
        // image falls from local y 341 and shrinks from scale 3 over 0.5 s with a bounce, the
        // camera shakes from camDelay, and the rewards screen fades in from 1.5 s to 2.0 s.
        gameOverSequence = DOTween.Sequence().Pause();
        gameOverSequence
            .Append(gameOverImage.DOLocalMoveY(341, 0.5f).From().SetEase(Ease.OutBounce))
            .Join(gameOverImage.DOScale(3, 0.5f).From().SetEase(Ease.OutBounce))
            .Insert(camDelay,Camera.main.DOShakeRotation(durationTest, strengthTest, vibratoTest, randomnessTest))
            .Insert(1.5f, rewardsScreen.DOFade(1, 0.5f).OnComplete(() =>
            {
                // Runs when the rewards fade finishes: the notification is hidden and the star
                // animation for the current mode starts.
                gameOverNotification.SetActive(false);
                if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.CAREER_MODE) {
                    startStarTickAnimation();
                }
                if(SuperGameManager.instance.currentGame == SuperGameManager.GameModes.CHAMPIONS_TROPHY) {
                    playStarAnimationCT();
                }
            }));
        gameOverSequence.TogglePause();

        // Rewards are computed before updateUIElements because its last step, updateRewards,
        // prints cointCountWon and energyCountWon. Coins are granted and data saved on each
        // enable, so enabling the screen twice grants twice.
        calculateRewards();
        updateUIElements();
        
        if(SuperGameManager.instance.currentGame == SuperGameManager.GameModes.POWERPLAY_MODE) {
            event_Leaderboard("Leaderboard_load");
            onValueChanged_Daily(true);
        }

        // Besides rebuilding the sequence, this puts the minus-one energy label at its start
        // position, fully opaque and active, until the sequence hides it.
        SetupMinusOneEnergyTween();
    }

    void SocialFeatures_onLeaderboardDataLoad_Daily()
    {        
        // Marks the leaderboard as loaded and hides the fetching indicator.
        gotUpdatedLeaderboards = true;
        fetchScoresGO.SetActive(false);
    }

    private void Update()
    {
        if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.POWERPLAY_MODE)
        {            
        }
    }

    public void checkAchievementCompletion()
    {
    }

    /// <summary>
    /// Game mode is checked before the result, so a powerplay match gets index 2 even when it was
    /// won. The chosen sprite goes to both the notification image and the verdict image on the
    /// rewards screen.
    /// </summary>
    public void updateNotificationElements()
    {
        if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.POWERPLAY_MODE)
        {
            gameOverImage.GetComponent<Image>().sprite = gameOverMessages[2];
            verdictTextImage.sprite = gameOverMessages[2];
        }
        else if (FullGameManager.instance.currentGameResult == FullGameManager.GameResult.WIN)
        {
            gameOverImage.GetComponent<Image>().sprite = gameOverMessages[0];
            verdictTextImage.sprite = gameOverMessages[0];
        }
        else
        {
            gameOverImage.GetComponent<Image>().sprite = gameOverMessages[1];
            verdictTextImage.sprite = gameOverMessages[1];
        }
    }



    /// <summary>
    /// Exactly one of the three center panels is left active. Modes other than champions trophy and
    /// powerplay take the career branch: the background depends on the result, each objective is
    /// initialised and a game-over event is sent. Stats and reward labels are then refreshed for
    /// every mode.
    /// </summary>
    public void updateUIElements()
    {
        if(SuperGameManager.instance.currentGame == SuperGameManager.GameModes.CHAMPIONS_TROPHY) {
            backgroundImage.sprite = wellPlayedSprite;
            championsTrophyGO.SetActive(true);
            objectivesGO.SetActive(false);
            leaderboardGO.SetActive(false);

            if(FullGameManager.instance.currentGameResult == FullGameManager.GameResult.WIN) {

            }

        } else if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.POWERPLAY_MODE) {
            backgroundImage.sprite = wellPlayedSprite;
            championsTrophyGO.SetActive(false);
            objectivesGO.SetActive(false);
            leaderboardGO.SetActive(true);
        }
        else
        {
            if (FullGameManager.instance.currentGameResult == FullGameManager.GameResult.WIN) {
                backgroundImage.sprite = winSprite;
                checkAchievementCompletion();
            }
            else {
                backgroundImage.sprite = lossSprite;
            }
            championsTrophyGO.SetActive(false);
            objectivesGO.SetActive(true);
            leaderboardGO.SetActive(false);

            foreach (Objectives_C objective in objectives) {
                // IndexOf gives each entry its 1-based position in the list; if the same entry
                // appears twice, both uses get the first position.
                objective.Init(level, objectives.IndexOf(objective) + 1);
            }
            FullGameManager.instance.event_Game_Over("GameOverLoaded");
        }

        updateStats();
        updateRewards();
        
    }

    public void showFetchingAnimation() {
    }

	/// <summary>
	/// Powerplay and champions trophy show team totals, other modes show the first player of the
	/// player team; the rate is truncated by the int cast, so 137.8 shows as 137.
	/// </summary>
	private void updateStats()
    {
        if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.POWERPLAY_MODE || SuperGameManager.instance.currentGame == SuperGameManager.GameModes.CHAMPIONS_TROPHY) {
            runsValue.text = FullGameManager.instance.teamRuns.ToString();
            strikeRateValue.text = ((int)(FullGameManager.instance.teamCurrentRunRate)).ToString();
        }
        else {
            TeamPlayer player = FullGameManager.instance.playerTeam.teamPlayers[0];
            runsValue.text = player.game_Runs.ToString();
            strikeRateValue.text = ((int)(player.Game_StrikeRate)).ToString();
        }
    }

    /// <summary>
    /// Champions trophy coins come from the overs and difficulty table clamped to 0..1600,
    /// powerplay coins are clamped to 10..300, and career coins come from the stars earned on a
    /// win, with nothing on any other result. On a career win with no PlayerDataManager instance,
    /// energyCountWon is left as it was.
    /// </summary>
    private void calculateRewards()
    {
        if(SuperGameManager.instance.currentGame == SuperGameManager.GameModes.CHAMPIONS_TROPHY) {
            cointCountWon = Mathf.Clamp(getCoinCountsToBeGivenCtMode(FullGameManager.instance.gameLevel.maxOvers, FullGameManager.instance.gameLevel.difficulty),0,1600);
            energyCountWon = 0;
        }
        else if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.POWERPLAY_MODE) {

            cointCountWon = Mathf.Clamp(getCoinCountsToBeGivenRewardMode(FullGameManager.instance.teamRuns),10,300);
            energyCountWon = 0;

        }
        else {
            if (FullGameManager.instance.currentGameResult == FullGameManager.GameResult.WIN) {
                cointCountWon = getCoinsCountToBeGivenCareerMode(FullGameManager.instance.gameLevel.starsAchieved_Temp);
                if (PlayerDataManager.instance != null) {
                    energyCountWon = PlayerDataManager.instance.levelCompResourceDict[FullGameManager.instance.gameLevel.levelNumber].energy;
                }
            }
            else {
                cointCountWon = 0;
                energyCountWon = 0;
            }
        }

        // Only coins are granted here; energyCountWon is shown on screen but not given by this
        // class. Saving follows granting so the new coin total is stored.
        GiveRewards();

        if (PlayerDataManager.instance != null) {
            PlayerDataManager.instance.SaveData();
        }


    }

    /// <summary>
    /// Base coins come from overs (10, 15, or anything else) and difficulty (1, 2, or anything
    /// else, which takes the top tier). They are then scaled by stars: 3 stars keep the base, 2
    /// stars take 70 percent and 1 star 40 percent, each passed to
    /// CommonMethods.roundToUpwardsHundered. For example, 15 overs at difficulty 2 gives 700, and 2
    /// stars gives (int)(700*0.7f) before rounding. With no stars the reward is 250 when at least 5
    /// overs were completed, otherwise 0.
    /// </summary>
    private int getCoinCountsToBeGivenCtMode(int maxOvers, int difficulty) {
        int coinsToBeGiven = 0;

        if (maxOvers == 10) {
            if (difficulty == 1) {
                coinsToBeGiven = 300;
            }
            else if (difficulty == 2) {
                coinsToBeGiven = 500;
            }
            else {
                coinsToBeGiven = 1000;
            }
        }
        else if (maxOvers == 15) {
            if (difficulty == 1) {
                coinsToBeGiven = 500;
            }
            else if (difficulty == 2) {
                coinsToBeGiven = 700;
            }
            else {
                coinsToBeGiven = 1200;
            }
        }
        else {
            if (difficulty == 1) {
                coinsToBeGiven = 800;
            }
            else if (difficulty == 2) {
                coinsToBeGiven = 1200;
            }
            else {
                coinsToBeGiven = 1600;
            }
        }

        int stars = getStarsAchievedCT();
        if (stars == 3) {
            return coinsToBeGiven;
        }
        else if (stars == 2) {
            return CommonMethods.roundToUpwardsHundered((int)(coinsToBeGiven*0.7f));
        }
        else if (stars == 1) {
            return CommonMethods.roundToUpwardsHundered((int)(coinsToBeGiven * 0.4f));
        }
        else {
            if(FullGameManager.instance.oversCompleted >= 5) {
                return 250;
            }
            else {
                return 0;
            }
        }
    }

    /// <summary>
    /// At 40 runs or more the reward is 250, below it 20; both lie inside the 10..300 clamp applied
    /// by the caller.
    /// </summary>
    private int getCoinCountsToBeGivenRewardMode(int runs) {
        if(runs >= 40) {
            return 250;
        }
        else {
            return 20;
        }
    }
    
    /// <summary>
    /// Looks up the current level number in the player data resource table and returns the token
    /// count for 3 or more, 2 or 1 stars. Zero stars, or no PlayerDataManager instance, gives 0.
    /// </summary>
    private int getCoinsCountToBeGivenCareerMode(int starsAchieved) {
        if (PlayerDataManager.instance != null) {
            if (starsAchieved >= 3) {
                LevelCompletionResouceStruct levelCompletionResouce = PlayerDataManager.instance.levelCompResourceDict[FullGameManager.instance.gameLevel.levelNumber];
                return levelCompletionResouce.tokens_3_Star;
            }
            else if (starsAchieved == 2) {
                LevelCompletionResouceStruct levelCompletionResouce = PlayerDataManager.instance.levelCompResourceDict[FullGameManager.instance.gameLevel.levelNumber];
                return levelCompletionResouce.tokens_2_Star;
            }
            else if (starsAchieved == 1) {
                return PlayerDataManager.instance.levelCompResourceDict[FullGameManager.instance.gameLevel.levelNumber].tokens_1_Star;
            }
            else {
                return 0;
            }
        }
        else {
            return 0;
        }
    }


    private void updateRewards()
    {
        coinValue.text = cointCountWon.ToString();
        energyValue.text = energyCountWon.ToString();
    }

    private void GiveRewards()
    {
        // Coins only; the amount may be 0 after a career loss.
        StoreManager.Give(StoreManager.COINS_ITEM_ID, cointCountWon);
    }


    public void onClickBackHome()
    {
        // An interstitial is shown only if one is already loaded; the scene transition starts
        // either way.
        showInterstitialAd();
        startScreenTransition("MainMenu");
        FullGameManager.instance.event_Game_Over("Next");
    }

    /// <summary>
    /// A button event that called the iterator method directly would only create the iterator
    /// without running its body; StartCoroutine is what steps it.
    /// </summary>
    public void OnClickReplayLevelWrapper()
    {
        StartCoroutine(OnClickReplayLevel());
    }

    IEnumerator OnClickReplayLevel()
    {
        if (livesManager.canPlay())
        {
            // The button is disabled at once so another tap during the one-second wait cannot take
            // a second life.
            replayButton.interactable = false;
            PlayMinusOneEnergyAnimation();
            livesManager.looseOneLife();
            // The wait lets most of the 1.1 s minus-one energy animation play before the ad and
            // the 0.5 s fade to the match scene.
            yield return new WaitForSeconds(1);
            RestartMatchWithEnergy();
            FullGameManager.instance.event_Game_Over("Retry");
        }
        else
        {
            // With no life left, the out-of-resource popup opens for energy and no life is taken.
            ShowOutOfResource();
            FullGameManager.instance.event_Game_Over("Retry_Out_Of_Energy");
        }
    }

    bool IsEnergyAvailableForPlay()
    {
        bool energyAvailable = false;

        if (livesManager.canPlay())
        {
            energyAvailable = true;
        }

        return energyAvailable;
    }

    void RestartMatchWithEnergy()
    {
        showInterstitialAd();
        startScreenTransition("Arcade-V1");
    }
    
    void ShowOutOfResource()
    {
        ObtariaUtils.Log("Out of Energy");
        outOfResource_C.ShowOutOfResource(OutOfResource_C.ResourceType.ENERGY);
        // The toast is shown only when its instance exists; the popup above is opened regardless.
        if(ShowToast.instance!=null) ShowToast.instance.MyShowToastMethod("Out of Energy");
    }

/// <summary>
/// Sound effects stop at once, but the scene named by levelName loads only after the panel has
/// faded fully opaque over 0.5 s.
/// </summary>
public void startScreenTransition(string levelName)
    {
        MatchSounds.instance.StopAllSoundEffects();
        screenTransitionPanel.gameObject.SetActive(true);
        screenTransitionPanel.DOFade(1, 0.5f).OnComplete(() =>
        {
            SceneManager.LoadScene(levelName);
        });
    }

    void showInterstitialAd()
    {
        if (GenericAdManager.instance != null)
        {
            if (GenericAdManager.instance.IsInterstitialAdLoaded())
            {
                GenericAdManager.instance.ShowInterstitialAd();
            }
        }
    }

    public void onValueChanged_Daily(bool selected)
    {
    }

    public void onValueChanged_Weekly(bool selected)
    {
    }

    public void onValueChanged_Monthly(bool selected)
    {
    }

    /// <summary>
    /// pos indexes the three parallel arrays of images and selected and unselected sprites.
    /// </summary>
    private void changeImage(int pos, bool selected)
    {
        if (selected)
        {
            leaderboardType_Image[pos].sprite = leaderboardType_Selected[pos];
        }
        else
        {
            leaderboardType_Image[pos].sprite = leaderboardType_Unselected[pos];
        }
    }


    private void playStarAnimationCT() {
        // The star count is worked out once, when the rewards fade finishes.
        StartCoroutine(actualStarAnimationCT(getStarsAchievedCT()));
    }

    /// <summary>
    /// Star i turns gold when starsAchieved is at least i+1, one star every 0.3 s; with 2 stars the
    /// holders become gold, gold, empty at 0.3, 0.6 and 0.9 s.
    /// </summary>
    IEnumerator actualStarAnimationCT(int starsAchieved) {
        for (int i=0;i<3;i++) {
            yield return new WaitForSeconds(0.3f);
            starHolders_CT[i].sprite = (starsAchieved < (i + 1)) ? noStar : goldenStar;
        }
    }

    /// <summary>
    /// If targetToChase is zero, float division gives infinity for positive runs, which counts as 3
    /// stars, and NaN for zero runs, which fails every comparison and gives 0.
    /// </summary>
    int getStarsAchievedCT() {
        // Progress is runs over the chase target, with runs cast to float so the division is not
        // integer division. For example, 110 runs against a target of 150 gives 0.733, which is 2
        // stars.
        float progress = (float)FullGameManager.instance.teamRuns / FullGameManager.instance.targetToChase;
        if (progress >= 1) {
            return 3;
        }
        else if (progress >= 0.7f) {
            return 2;
        }
        else if (progress >= 0.4f) {
            return 1;
        }
        else {
            return 0;
        }
    }

    /// <summary>
    /// Called in OnEnable before the rewards screen appears: a fresh tickStatus, marks hidden at
    /// their start positions and the right sprites in place.
    /// </summary>
    public void prepareForStarTickAnimation() {
        tickStatus = new bool[3];
        resetAllPositions();
        changeImagesToCorrectSprites();
    }

    void resetAllPositions() {
        for (int i = 0; i < 3; i++) {
            dummyCrossTick[i].rectTransform.anchoredPosition = startPositions_Ticks[i];
            dummyCrossTick[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each of the three star objectives of the current level is checked through objectiveChecker;
    /// a met objective gets a tick and a true status, a missed one a cross and false. Every star
    /// holder then shows the question star.
    /// </summary>
    void changeImagesToCorrectSprites() {
        if (FullGameManager.instance.objectiveChecker(FullGameManager.instance.gameLevel.star1_matchObjective, FullGameManager.instance.gameLevel.star1_matchObjectiveValue)) {
            dummyCrossTick[0].sprite = tickMarkSprite;
            tickStatus[0] = true;
        }
        else {
            dummyCrossTick[0].sprite = crossMarkSprite;
            tickStatus[0] = false;
        }

        if (FullGameManager.instance.objectiveChecker(FullGameManager.instance.gameLevel.star2_matchObjective, FullGameManager.instance.gameLevel.star2_matchObjectiveValue)) {
            dummyCrossTick[1].sprite = tickMarkSprite;
            tickStatus[1] = true;
        }
        else {
            dummyCrossTick[1].sprite = crossMarkSprite;
            tickStatus[1] = false;
        }

        if (FullGameManager.instance.objectiveChecker(FullGameManager.instance.gameLevel.star3_matchObjective, FullGameManager.instance.gameLevel.star3_matchObjectiveValue)) {
            dummyCrossTick[2].sprite = tickMarkSprite;
            tickStatus[2] = true;
        }
        else {
            dummyCrossTick[2].sprite = crossMarkSprite;
            tickStatus[2] = false;
        }

        foreach (Image starHolder in starHolders) {
            starHolder.sprite = questionStar;
        }
    }

    private void startStarTickAnimation() {
        StartCoroutine(actualStarTickAnimation());
    }

    /// <summary>
    /// Marks appear at 0, 0.2 and 0.4 s, then the four stages start at 1.1, 1.5, 1.9 and 2.3 s
    /// after the coroutine begins. Each stage is started without waiting for the one before, so
    /// they overlap.
    /// </summary>
    IEnumerator actualStarTickAnimation() {
        for (int i = 0; i < 3; i++) {
            dummyCrossTick[i].gameObject.SetActive(true);
            yield return new WaitForSeconds(0.2f);
        }

        yield return new WaitForSeconds(0.5f);
        StartCoroutine(moveTicksToStars());
        yield return new WaitForSeconds(0.4f);
        StartCoroutine(deactivateTicksAndShowStars());

        yield return new WaitForSeconds(0.4f);
        StartCoroutine(moveCrossesToStars());
        yield return new WaitForSeconds(0.4f);
        StartCoroutine(deactivateCrossesAndShowStars());

    }

    /// <summary>
    /// Ticks are packed to the left: the k-th met objective goes to slot k. With tickStatus {false,
    /// true, true}, mark 1 moves to slot 0, mark 2 to slot 1, and the count ends at 2. The last
    /// increment happens at most 0.4 s in, well before the cross stages read the count.
    /// </summary>
    IEnumerator moveTicksToStars() {
        objectivesCompletedCount = 0;
        for (int i = 0; i < 3; i++) {
            if (tickStatus[i]) {
                dummyCrossTick[i].rectTransform.DOAnchorPos(endPositions_Ticks[objectivesCompletedCount], 0.5f);
                objectivesCompletedCount++;
                yield return new WaitForSeconds(0.2f);
            }
        }
    }

    /// <summary>
    /// Hides each tick in objective order and gilds the next slot, so golden stars fill slots 0 to
    /// n-1, the same slots moveTicksToStars sent the ticks to.
    /// </summary>
    IEnumerator deactivateTicksAndShowStars() {
        int starNumber = 0;
        if (tickStatus[0]) {
            dummyCrossTick[0].gameObject.SetActive(false);
            starHolders[starNumber].sprite = goldenStar;
            starNumber++;
            yield return new WaitForSeconds(0.2f);
        }
        if (tickStatus[1]) {
            dummyCrossTick[1].gameObject.SetActive(false);
            starHolders[starNumber].sprite = goldenStar;
            starNumber++;
            yield return new WaitForSeconds(0.2f);
        }
        if (tickStatus[2]) {
            dummyCrossTick[2].gameObject.SetActive(false);
            starHolders[starNumber].sprite = goldenStar;
            starNumber++;
        }
    }

    IEnumerator moveCrossesToStars() {
        // A point at x 0, 105 units below the middle star slot.
        Vector2 centerPosition = new Vector2(0f, endPositions_Ticks[1].y - 105f);

        // With no ticks, each cross moves to the slot with its own index.
        if (objectivesCompletedCount == 0) {
            for (int i = 0; i < 3; i++) {
                if (!tickStatus[i]) {
                    dummyCrossTick[i].rectTransform.DOAnchorPos(endPositions_Ticks[i], 0.5f);
                    yield return new WaitForSeconds(0.2f);
                }
            }
        }
        else {
            // At least one objective passed but objective 0 failed. Cross 0 moves to the center
            // and shakes, marks 1 and 2 are hidden, turned into crosses and stacked there, then
            // shown sliding out sideways to the x of slots 0 and 2. Finally the three crosses fly
            // into slots 0, 1 and 2 and clear any star slot that is not already golden.
            if (!tickStatus[0]) {
                dummyCrossTick[0].rectTransform.DOAnchorPos(centerPosition, 0.3f);
                dummyCrossTick[1].gameObject.SetActive(false);
                dummyCrossTick[1].sprite = crossMarkSprite;
                dummyCrossTick[1].rectTransform.anchoredPosition = centerPosition;
                dummyCrossTick[2].gameObject.SetActive(false);
                dummyCrossTick[2].sprite = crossMarkSprite;
                dummyCrossTick[2].rectTransform.anchoredPosition = centerPosition;

                yield return new WaitForSeconds(0.3f);
                dummyCrossTick[0].transform.DOShakeScale(duration_test, strength_test, vibrato_test, randomness_test);

                yield return new WaitForSeconds(duration_test - 0.2f);
                dummyCrossTick[1].gameObject.SetActive(true);
                dummyCrossTick[1].rectTransform.DOLocalMoveX(endPositions_Ticks[0].x,0.5f).SetEase(Ease.OutElastic);
                dummyCrossTick[2].gameObject.SetActive(true);
                dummyCrossTick[2].rectTransform.DOLocalMoveX(endPositions_Ticks[2].x, 0.5f).SetEase(Ease.OutElastic);

                // Slots before objectivesCompletedCount already hold golden stars and keep them.
                yield return new WaitForSeconds(0.9f);
                // Here objectivesCompletedCount is 1 or 2, since objective 0 failed and at least
                // one passed, so slot 0 always keeps its gold and slot 2 is always cleared.
                dummyCrossTick[1].rectTransform.DOAnchorPos(endPositions_Ticks[0], 0.1f).OnComplete(() => {
                    dummyCrossTick[1].gameObject.SetActive(false);
                    if (objectivesCompletedCount <= 0) starHolders[0].sprite = noStar;
                });
                yield return new WaitForSeconds(0.2f);
                dummyCrossTick[0].rectTransform.DOAnchorPos(endPositions_Ticks[1], 0.1f).OnComplete(() => {
                    dummyCrossTick[0].gameObject.SetActive(false);
                    if (objectivesCompletedCount <= 1) starHolders[1].sprite = noStar;
                });
                yield return new WaitForSeconds(0.2f);
                dummyCrossTick[2].rectTransform.DOAnchorPos(endPositions_Ticks[2], 0.1f).OnComplete(() => {
                    dummyCrossTick[2].gameObject.SetActive(false);
                    starHolders[2].sprite = noStar;
                });
                yield return new WaitForSeconds(0.9f);
            }
            else {
                // Objective 0 passed, so failed objectives 1 and 2 take the slots right after the
                // ticks; with {true, false, true} the count is 2 and cross 1 goes to slot 2.
                int tempStarPosition = objectivesCompletedCount;
                for (int i = 1; i < 3; i++) {
                    if (!tickStatus[i]) {
                        dummyCrossTick[i].rectTransform.DOAnchorPos(endPositions_Ticks[tempStarPosition], 0.5f);
                        tempStarPosition++;
                        yield return new WaitForSeconds(0.2f);
                    }
                }
            }
        }

    }

    IEnumerator deactivateCrossesAndShowStars() {
        // With no ticks, each failed objective clears the slot with its own index and hides its
        // cross, 0.2 s apart.
        if (objectivesCompletedCount == 0) {
            for (int i = 0; i < 3; i++) {
                if (!tickStatus[i]) {
                    starHolders[i].sprite = noStar;
                    dummyCrossTick[i].gameObject.SetActive(false);
                    yield return new WaitForSeconds(0.2f);
                }
            }
        }
        else {
            // Only the case where objective 0 passed is handled here, clearing slots from
            // objectivesCompletedCount onward; when objective 0 failed, the OnComplete callbacks
            // in moveCrossesToStars have already cleared the slots.
            int tempStarPosition = objectivesCompletedCount;
            if (tickStatus[0]) {
                if (!tickStatus[1]) {
                    starHolders[tempStarPosition].sprite = noStar;
                    tempStarPosition++;
                    dummyCrossTick[1].gameObject.SetActive(false);
                    yield return new WaitForSeconds(0.2f);
                }
                if (!tickStatus[2]) {
                    starHolders[tempStarPosition].sprite = noStar;
                    dummyCrossTick[2].gameObject.SetActive(false);
                }
            }


        }
    }

    private void SetupMinusOneEnergyTween()
    {
        ResetMinusOneEnergyPostion();
        // Auto-kill is off so the same sequence can be restarted on every replay tap instead of
        // being rebuilt; the one from an earlier enable is killed.
        minusOneEnergySequence_Career.Kill();
        minusOneEnergySequence_Career = DOTween.Sequence().Pause().SetAutoKill(false);
        // For the first 0.2 s the label fades in and scales to 1. Over 1.1 s it moves to the end
        // position with OutExpo ease, snapping to whole units. From 0.7 s it shrinks to 0.6 and
        // fades out over 0.3 s, so everything ends at 1.0 s, when the label is deactivated.
        minusOneEnergySequence_Career
            .Append(minusOneEnergyCG_Career.DOFade(1,0.2f))
            .Join(minusOneEnergy_Career.DOScale(1, 0.2f))
            .Join(minusOneEnergy_Career.DOAnchorPos(minusOneEnergyEndPos, 1.1f, true).SetEase(Ease.OutExpo))
            .Insert(0.7f,minusOneEnergy_Career.DOScale(0.6f, 0.3f))
            .Insert(0.7f, minusOneEnergyCG_Career.DOFade(0, 0.3f))
            .OnComplete(()=> {minusOneEnergy_Career.gameObject.SetActive(false); });
    }

    public void PlayMinusOneEnergyAnimation()
    {
        // The reset comes first because the completed sequence left the label hidden and
        // transparent.
        ResetMinusOneEnergyPostion();
        minusOneEnergySequence_Career.Restart(true);
    }

    private void ResetMinusOneEnergyPostion()
    {
        minusOneEnergy_Career.anchoredPosition = minusOneEnergyStartPos;
        minusOneEnergyCG_Career.alpha = 1.0f;
        minusOneEnergy_Career.gameObject.SetActive(true);
    }

    public void event_GameOver(string action)
    {
    }

    public void event_Leaderboard(string action)
    {
    }
}
