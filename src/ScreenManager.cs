/*
 * Keeps one persistent object that tracks which screen is showing in build scenes 1 and 2. It
 * routes the Escape key to the close or back action of that screen's controller. It sends session
 * start and end analytics events when the app is paused or resumed. Controllers for each scene are
 * passed in through the two UpdateAllControllerReferences methods. Screen changes arrive through
 * ChangeScene1Screen and ChangeScene2Screen, which also keep the previous screen for the
 * end-session event.
 */
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScreenManager : MonoBehaviour {
    /// <summary>
    /// Set by the first Awake; later copies destroy themselves, so this stays the object that
    /// survives scene loads.
    /// </summary>
    public static ScreenManager instance;

    /// <summary>
    /// These stay null until UpdateAllControllerReferences_Scene1 is called, and Update
    /// dereferences them on Escape, so they must be supplied before a back press in scene 1.
    /// </summary>
    private MainMenu_C mainMenu_C;
    private LevelManager_C levelManager_C;
    private MatchDetails_C matchDetails_C;
    private Settings_C settings_C;
    private ExitConfirmation_C exitConfirmation_C;
    private OutOfResource_C outOfResource_C;

    /// <summary>
    /// Scene 2 counterparts, filled by UpdateAllControllerReferences_Scene2 and used the same way.
    /// </summary>
    private FullGameUI fullGameUI;
    private PauseMenu_UI pauseMenu_UI;
    private GameOver_UI gameOver_UI;
    private CutsceneManager cutsceneManager;
    private OverChange_UI overChange_UI;
    private SaveMe_UI saveMe_UI;

    public enum Scene1Screens {
        MAIN_MENU,
        LEVEL_MAP,
        LEVEL_MAP_MATCH_DETAILS,
        OUT_OF_RESOURCE,
        SETTINGS,
        QUIT_CONFIRMATION
    }

    public enum Scene2Screens {
        GAME_START,
        MAIN_GAME,
        PAUSE,
        OVER_CHANGE,
        SAVE_ME,
        GAME_OVER,
        GAME_OVER_ANIMATION,
        VIDEO_AD,
        CUTSCENE,
        OUT_OF_RESOURCE
    }

    public enum Scene0Screens {
        SPLASH,
        MATURE_CONTENT,
        ASSETS_LOADING,
        ASSETS_LOADED,
        PROGRESS_BAR,
        GAME_START
    }

    public Scene0Screens previousScene0Screen;
    public Scene0Screens currentScene0Screen;

    [Header("Main Menu")]
    public Scene1Screens screenBeforeLevelChange;
    public Scene1Screens previousScene1Screen;
    public Scene1Screens currentScene1Screen;

    [Header("Arcade-V1")]
    public Scene2Screens previousScene2Screen;
    public Scene2Screens currentScene2Screen;

    private void Awake() {
        Debug.LogWarning(GetType().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name);
        if (instance == null) {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else {
            // DestroyImmediate removes the duplicate inside this Awake, so the original keeps its
            // controller references and screen state.
            DestroyImmediate(gameObject);
        }
    }

    public void UpdateAllControllerReferences_Scene1(MainMenu_C mainMenu_C, LevelManager_C levelManager_C, MatchDetails_C matchDetails_C, Settings_C settings_C, ExitConfirmation_C exitConfirmation_C, OutOfResource_C outOfResource_C) {
        this.mainMenu_C = mainMenu_C;
        this.levelManager_C = levelManager_C;
        this.matchDetails_C = matchDetails_C;
        this.settings_C = settings_C;
        this.exitConfirmation_C = exitConfirmation_C;
        this.outOfResource_C = outOfResource_C;
    }

    /// <summary>
    /// Overwrites all six references in one call; passing null for one makes that screen's Escape
    /// branch throw.
    /// </summary>
    public void UpdateAllControllerReferences_Scene2(FullGameUI fullGameUI, PauseMenu_UI pauseMenu_UI, GameOver_UI gameOver_UI,
        CutsceneManager cutsceneManager, OverChange_UI overChange_UI, SaveMe_UI saveMe_UI) {
        this.fullGameUI = fullGameUI;
        this.pauseMenu_UI = pauseMenu_UI;
        this.gameOver_UI = gameOver_UI;
        this.cutsceneManager = cutsceneManager;
        this.overChange_UI = overChange_UI;
        this.saveMe_UI = saveMe_UI;
    }

    /// <summary>
    /// Shifts current into previous before storing the new screen, so one step of history is kept;
    /// repeating the same screen makes previous equal current.
    /// </summary>
    public void ChangeScene1Screen(Scene1Screens current) {
        previousScene1Screen = currentScene1Screen;
        currentScene1Screen = current;
    }

    public void ChangeScene2Screen(Scene2Screens current) {
        previousScene2Screen = currentScene2Screen;
        currentScene2Screen = current;
    }

    /// <summary>
    /// Unity also reports the Android back button as Escape. Each branch calls the close or back
    /// action of the screen now showing. GAME_OVER_ANIMATION, GAME_START and VIDEO_AD swallow the
    /// key, and build indexes other than 1 and 2 ignore it.
    /// </summary>
    private void Update() {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (SceneManager.GetActiveScene().buildIndex == 1) {
                if (currentScene1Screen == Scene1Screens.MAIN_MENU) {
                    exitConfirmation_C.ShowExitConfirmation();
                }
                else if (currentScene1Screen == Scene1Screens.LEVEL_MAP) {
                    levelManager_C.CloseCareerModeMap();
                }
                else if (currentScene1Screen == Scene1Screens.LEVEL_MAP_MATCH_DETAILS) {
                    matchDetails_C.CloseMatchDetails();
                }
                else if (currentScene1Screen == Scene1Screens.SETTINGS) {
                    settings_C.OnCloseSettings();
                }
                else if (currentScene1Screen == Scene1Screens.QUIT_CONFIRMATION) {
                    exitConfirmation_C.OnClickGoBack();
                }
                else if (currentScene1Screen == Scene1Screens.OUT_OF_RESOURCE) {
                    outOfResource_C.CloseOutOfResource();
                }
            }
            if (SceneManager.GetActiveScene().buildIndex == 2) {
                if (currentScene2Screen == Scene2Screens.MAIN_GAME) {
                    // Escape can pause only while the on-screen pause button is interactable,
                    // matching what a tap could do.
                    if (pauseMenu_UI.pauseButton.IsInteractable()) {
                        fullGameUI.OnPause();
                    }
                }
                else if (currentScene2Screen == Scene2Screens.PAUSE) {
                    pauseMenu_UI.onResume();
                }
                else if (currentScene2Screen == Scene2Screens.GAME_OVER) {
                    gameOver_UI.onClickBackHome();
                }
                else if (currentScene2Screen == Scene2Screens.GAME_OVER_ANIMATION) {
                }
                else if (currentScene2Screen == Scene2Screens.GAME_START) {
                }
                else if (currentScene2Screen == Scene2Screens.CUTSCENE) {
                    cutsceneManager.skipCutscene();
                }
                else if (currentScene2Screen == Scene2Screens.OVER_CHANGE) {
                    overChange_UI.OnClickContinue();
                }
                else if (currentScene2Screen == Scene2Screens.SAVE_ME) {
                    // A back press only accepts defeat once noButtonInteracted is set; before that
                    // it is ignored.
                    if (saveMe_UI.noButtonInteracted) {
                        saveMe_UI.extraLifeAcceptDefeat();
                    }
                }
                else if (currentScene2Screen == Scene2Screens.OUT_OF_RESOURCE) {
                    // This branch goes through OutOfResource_C.instance, not the stored
                    // outOfResource_C, so it does not depend on the scene 1 reference.
                    OutOfResource_C.instance.CloseOutOfResource();
                }
            }
        }
    }


    /// <summary>
    /// Names come from the enum's ToString, e.g. LEVEL_MAP_MATCH_DETAILS; any other build index,
    /// including scene 0, reports the fixed text below.
    /// </summary>
    private string GetCurrentPage() {
        if (SceneManager.GetActiveScene().buildIndex == 1) {
            return currentScene1Screen.ToString();

        }
        else if (SceneManager.GetActiveScene().buildIndex == 2) {
            return currentScene2Screen.ToString();
        }

        return "Permissions Screen";
    }

    private string GetPreviousPage() {
        if (SceneManager.GetActiveScene().buildIndex == 1) {
            return previousScene1Screen.ToString();

        }
        else if (SceneManager.GetActiveScene().buildIndex == 2) {
            return previousScene2Screen.ToString();

        }
        return "Permissions Screen";
    }

    /// <summary>
    /// Backgrounding the app ends the analytics session and resuming starts one; nothing else in
    /// this file fires these events.
    /// </summary>
    private void OnApplicationPause(bool pause) {
        if(pause) {
            Debug.Log("Game has lost focus");
            event_Game_End_Session();
        }
        else {
            Debug.Log("Game has gained focus");
            event_Game_Start_Session();
        }
    }
    public void event_Game_Start_Session() {
        Dictionary<string, string> eventParams = new Dictionary<string, string>();
        AnalyticsManager.RecordEvent("Game_Start_Session", eventParams, false);
    }

    public void event_Game_End_Session() {
        Dictionary<string, string> eventParams = new Dictionary<string, string>();
        // Both names are read at the moment of pausing, so they describe where the user left off.
        eventParams.Add("Previous_page_of_user_before_exit", GetPreviousPage());
        eventParams.Add("Current_page_of_user_before_exit", GetCurrentPage());
        AnalyticsManager.RecordEvent("Game_End_Session", eventParams, true);
    }
}
