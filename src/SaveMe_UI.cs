/*
 * Runs the revive offer shown when the player is out, which offers an extra life for coins, for a
 * rewarded video, or the choice to accept defeat. showExtraLifePanel prepares the coin and video
 * buttons and the umpire before activating and fading in the panel. Enabling the panel switches
 * the screen manager to the save-me state and logs the load. Coin revives and video requests are
 * counted on this component, and these counts feed both the rising coin price and the analytics
 * sent with every action.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SaveMe_UI : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so it points at the most recently awakened panel.
    /// </summary>
    public static SaveMe_UI instance;

    public GameObject secondClickBlocker;
    public int baseCashCountForSave = 500;
    /// <summary>
    /// The revive counters are not reset on enable, so they accumulate across every save-me offer
    /// for this component's lifetime.
    /// </summary>
    private int extraLifePanelCount, coinsReviveCount, totalMedalCount, requiredMedalCount, videoSeenCount;
    public TextMeshProUGUI requiredMedalCountText, totalMedalCountText;
    public Button consumeMedalButton, watchVideoButton, acceptDefeat;
    [Tooltip("Used for Normal and Out")]public Image umpireImage, umpireImageNoBall;
    public Sprite umpireNormal, umpireDecisionContinue;
    public bool wasVideoCompleted;

    public bool noButtonInteracted;

    public void Awake () {
        instance = this;
    }

    private void OnEnable() {
		ScreenManager.instance.ChangeScene2Screen(ScreenManager.Scene2Screens.SAVE_ME);
        secondClickBlocker.SetActive(false);
        noButtonInteracted = true;
        event_Game_Save_Me_Screen("Save_Me_Load");
	}
	private void OnDisable() {
		ScreenManager.instance.ChangeScene2Screen(ScreenManager.Scene2Screens.MAIN_GAME);
    }
    public void showExtraLifePanel () {
        extraLifePanelCount++;
        // Blurs the main camera behind the panel; the camera must carry a BoxBlur component.
        Camera.main.gameObject.GetComponent<BoxBlur>().activateBoxBlur(2, 4);
        SetupConsumeCoinsButton();
        SetupVideoAdButton();
        SetupUmpire();

        // The buttons and umpire are set up before SetActive, so OnEnable and the fade-in see a
        // prepared panel. Alpha is forced to 0 first, so the one-second fade always starts from
        // invisible.
        this.gameObject.SetActive(true);
        this.gameObject.GetComponent<CanvasGroup>().alpha = 0;
        this.gameObject.GetComponent<CanvasGroup>().DOFade(1, 1).SetEase(Ease.InQuad);

    }

    private void SetupConsumeCoinsButton()
    {
        totalMedalCount = StoreManager.GetBalance(StoreManager.COINS_ITEM_ID);
        // The price grows by the base amount for each coin revive already used and is capped at
        // 3000. With the default 500, the first revive costs 500, the second 1000, and the sixth
        // and later 3000.
        requiredMedalCount = Mathf.Clamp(baseCashCountForSave * (coinsReviveCount + 1), 0, 3000);
        
        if (totalMedalCount >= requiredMedalCount)
        {
            // The price is shown in black when affordable and in red when not, and the disabled
            // button switches to colour tint.
            requiredMedalCountText.text = string.Format("USE <color=#000000FF>{0}</color>\nCOINS", requiredMedalCount.ToString());
            consumeMedalButton.transition = Selectable.Transition.SpriteSwap;
            consumeMedalButton.interactable = true;
        }
        else
        {
            requiredMedalCountText.text = string.Format("USE <color=#E30000FF>{0}</color>\nCOINS", requiredMedalCount.ToString());
            consumeMedalButton.transition = Selectable.Transition.ColorTint;
            consumeMedalButton.interactable = false;
        }
    }

    private void SetupVideoAdButton()
    {
        if (GenericAdManager.instance.IsRewardedVideoAdLoaded() == true)
        {
            watchVideoButton.transition = Selectable.Transition.SpriteSwap;
            watchVideoButton.interactable = true;
            event_Game_Save_Me_Screen("VideoAd_Loaded");
        }
        else
        {
            watchVideoButton.transition = Selectable.Transition.ColorTint;
            watchVideoButton.interactable = false;
            event_Game_Save_Me_Screen("VideoAd_NotLoaded");
        }
    }

    private void SetupUmpire()
    {
        umpireImage.sprite = umpireNormal;
        umpireImage.gameObject.SetActive(true);
        umpireImageNoBall.gameObject.SetActive(false);
    }

    public void extraLifeConsumeMedal() {
        // Compares the counts cached by SetupConsumeCoinsButton when the panel was shown, not a
        // fresh balance.
        if (requiredMedalCount <= totalMedalCount) {
            ObtariaUtils.Log("Required - " + requiredMedalCount + " total - " + totalMedalCount);
            noButtonInteracted = false;
            coinsReviveCount++;
            StoreManager.Take(StoreManager.COINS_ITEM_ID, requiredMedalCount);
            // The balance label is refreshed after the take, so it shows the remaining coins.
            totalMedalCountText.text = StoreManager.GetBalance(StoreManager.COINS_ITEM_ID).ToString();
            StartCoroutine(changeUmpireAndGrantLife());
            event_Game_Save_Me_Screen("Use_Cash");
        }
	}

    public IEnumerator changeUmpireAndGrantLife() {
        Debug.Log(GetType().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name);
        umpireImage.gameObject.SetActive(false);
        umpireImageNoBall.gameObject.SetActive(true);
        MatchSounds.instance.crowdBoundaryCheer();
        Debug.Log(GetType().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name
             + " Current Time Scale - " + Time.timeScale);
        // WaitForSeconds runs on scaled time, so this 1.5-second pause stretches or halts with
        // Time.timeScale before the life is granted.
        yield return new WaitForSeconds(1.5f);

        FullGameManager.instance.getExtraLife();
    }

    public void changeUmpireAndGrantLifeDelayed() {
        FullGameManager.instance.getExtraLife();
    }

    public void closeExtraLifeInsufficientFunds() {
    }
	
    public void extraLifeConsumeRewardedAd() {
        noButtonInteracted = false;
        wasVideoCompleted = false;
        ScreenManager.instance.ChangeScene2Screen(ScreenManager.Scene2Screens.VIDEO_AD);
        GenericAdManager.instance.ShowRewardedAd(GenericAdManager.RewardTypes.EXTRA_LIFE);
        // The count rises when the ad is requested, not when the video completes.
        videoSeenCount++;
        event_Game_Save_Me_Screen("Video_Click");
    }

	public void extraLifeAcceptDefeat() {
        umpireImage.sprite = umpireDecisionContinue;
        MatchSounds.instance.crowdOooh();
        StartCoroutine(extraLifeAcceptDefeatDelayed());
	}

    private IEnumerator extraLifeAcceptDefeatDelayed()
    {
        // Half a second after the umpire change and sound, the panel closes and the game manager
        // receives both revive counts.
        yield return new WaitForSeconds(0.5f);
        FullGameUI.instance.closeExtraLifePanel();
        FullGameManager.instance.acceptDefeatCoroutineCaller(coinsReviveCount, videoSeenCount);
        event_Game_Save_Me_Screen("Accept_Defeat");
    }

    #region analytics event

	//  ***************** Game_Save_Me_Screen *******************

	/**
	 *	Event to track when Accept Defeat screen is clicked.
	 */
	public void event_Game_Save_Me_Screen(string action)
    {
        Dictionary<string, string> eventDataSource = new Dictionary<string, string>();
        eventDataSource.Add("Action", action);
        eventDataSource.Add("Level", FullGameManager.instance.gameLevel.levelNumber.ToString());
        // Runs is the team total minus the level's currentScore; for example, 180 minus 150 gives
        // 30.
        eventDataSource.Add("Runs", (FullGameManager.instance.teamRuns - FullGameManager.instance.gameLevel.currentScore).ToString());
        eventDataSource.Add("Out_DeliveryNumber", FullGameManager.instance.deliveryNumber.ToString());
        eventDataSource.Add("Revive_used_cumulative", (coinsReviveCount + videoSeenCount).ToString());
        eventDataSource.Add("Revive_used_cash", (coinsReviveCount).ToString());
        eventDataSource.Add("Revive_used_video", (videoSeenCount).ToString());
        eventDataSource.Add("Mode", FullGameManager.instance.gameLevel.matchCategory.ToString());

        AnalyticsManager.RecordEvent("Game_Save_Me_Screen", eventDataSource, true);
    }
	#endregion
}
