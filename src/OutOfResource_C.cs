/*
 * Drives the out-of-energy popup for build-index 1 (career map) and build-index 2 (game over).
 * ShowOutOfResource records the resource, activates the panel and tells ScreenManager; OnEnable
 * then sets the video button and starts a check that runs every second and closes the popup once
 * play is allowed again. WatchVideoForReward requests a rewarded ad. When the public
 * wasVideoCompletedForEnergy flag becomes true, Update grants two lives and resumes the blocked
 * action: starting the match in scene 1 or replaying in scene 2. Each step is sent as an analytics
 * event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class OutOfResource_C : MonoBehaviour
{
    public static OutOfResource_C instance;
    public TextMeshProUGUI message;
    LivesManager livesManager;
    public MatchDetails_C matchDetails_C;
    public GameOver_UI gameOver_UI;
    public Button watchVideoButton;
    public bool wasVideoCompletedForEnergy;

    /// <summary>
    /// Only the overload matching the current scene is needed: scene 1 later calls matchDetails_C
    /// and scene 2 calls gameOver_UI.
    /// </summary>
    public void Init(LivesManager livesManager, MatchDetails_C matchDetails_C)
    {
        this.livesManager = livesManager;
        this.matchDetails_C = matchDetails_C;
    }

    public void Init(LivesManager livesManager, GameOver_UI gameOver_UI)
    {
        this.livesManager = livesManager;
        this.gameOver_UI = gameOver_UI;
    }

    ResourceType requiredResource;
    public enum ResourceType
    {
        ENERGY,
        COINS
    };

    public void ShowOutOfResource(ResourceType requiredResource)
    {
        this.requiredResource = requiredResource;
        gameObject.SetActive(true);
        // requiredResource is stored before the event is recorded, so the "Shown" event reports
        // the right resource.
        SetCurrentScreenWhenEnabling();
        event_OutOfResource("Shown");
    }


    public void WatchVideoForReward()
    {
        // The flag is reset before the ad, so only a completion after this click credits energy.
        wasVideoCompletedForEnergy = false;
        GenericAdManager.instance.ShowRewardedAd(GenericAdManager.RewardTypes.ENERGY);
        event_OutOfResource("Video_click");
    }

    public void CloseOutOfResource()
    {
        gameObject.SetActive(false);
    }

    private void Awake()
    {
        instance = this;
    }

    private void OnEnable()
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        wasVideoCompletedForEnergy = false;
        SetupVideoAdButton();
        // The method is invoked by name, first at once and then every second, until OnDisable
        // cancels it.
        InvokeRepeating("updateTimeLeft", 0f, 1f);
    }

    private void SetupVideoAdButton()
    {
        if (GenericAdManager.instance.IsRewardedVideoAdLoaded())
        {
            watchVideoButton.interactable = true;
            event_OutOfResource("VideoAd_Loaded");
        }
        else
        {
            watchVideoButton.interactable = false;
            event_OutOfResource("VideoAd_NotLoaded");
        }
    }

    private void OnDisable()
    {
        // Cancelling here stops a second repeating check from stacking on the next OnEnable.
        CancelInvoke();
        SetCurrentScreenWhenDisabling();
    }

    private void Update()
    {
        if (wasVideoCompletedForEnergy)
        {
            // The flag is cleared first, so one completion credits lives only once even though
            // Update runs every frame.
            wasVideoCompletedForEnergy = false;
            livesManager.refillMutipleLives(2);
            CheckSceneAndContinueIntendedBehaviour();
            event_OutOfResource("Video_EnergyCredited");
        }

    }

    //Called every second when out of resource is open
    private void updateTimeLeft()
    {
        if (livesManager.canPlay())
        {
            // Deactivating fires OnDisable, which cancels this repeating call and restores the
            // previous screen.
            CloseOutOfResource();
        }
        else
        {
            message.text = string.Format("You are out of <sprite index={0}> \nGet more in {1}", ObtariaConfig.ENERGY_SPRITE_INDEX, livesManager.getTimeLeftMsg());
        }
    }


    private void SetCurrentScreenWhenEnabling()
    {
        Scene currentSceneInfo = SceneManager.GetActiveScene();
        if (currentSceneInfo.buildIndex == 1)
        {
            ScreenManager.instance.ChangeScene1Screen(ScreenManager.Scene1Screens.OUT_OF_RESOURCE);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 2)
        {
            ScreenManager.instance.ChangeScene2Screen(ScreenManager.Scene2Screens.OUT_OF_RESOURCE);
        }
    }

    private void SetCurrentScreenWhenDisabling()
    {
        Scene currentSceneInfo = SceneManager.GetActiveScene();
        if (currentSceneInfo.buildIndex == 1)
        {
            ScreenManager.instance.ChangeScene1Screen(ScreenManager.Scene1Screens.LEVEL_MAP_MATCH_DETAILS);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 2)
        {
            ScreenManager.instance.ChangeScene2Screen(ScreenManager.Scene2Screens.GAME_OVER);
        }
    }

    private void CheckSceneAndContinueIntendedBehaviour()
    {
        Scene currentSceneInfo = SceneManager.GetActiveScene();
        if (currentSceneInfo.buildIndex == 1)
        {
            matchDetails_C.StartMatchWrapper();
        }
        else if (SceneManager.GetActiveScene().buildIndex == 2)
        {
            gameOver_UI.OnClickReplayLevelWrapper();
        }
    }

    public void event_OutOfResource(string action)
    {
        Dictionary<string, string> results = new Dictionary<string, string>();
        results.Add("Resource", requiredResource.ToString());
        results.Add("Action", action);
        // Every scene other than build index 1 is reported as GameOver.
        results.Add("PageSource", (SceneManager.GetActiveScene().buildIndex == 1) ? "CareerMap" : "GameOver");
        AnalyticsManager.RecordEvent("OutOfResource", results, true);

    }
}
