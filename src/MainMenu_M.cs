/*
 * Entry point of the menu scene. Start is a coroutine: it shows the transition panel and waits
 * until both the prefab loader and the save data report that they have finished. It then registers
 * the scene's controllers with ScreenManager and initialises each model and controller. After that
 * it reopens the level map if the player left for a match from it, starts the playlist, and
 * reverses the transition. The main menu controller is initialised first so the home screen is
 * showing before LoadLastActiveScreen may swap straight to the map without animation.
 */
using UnityEngine;
using System.Reflection;
using System.Collections;

public class MainMenu_M : MonoBehaviour
{
	[Tooltip ("Reference needed because this is the first call and the script does not get initialized till that point")]
	public ScreenTransition screenTransition;

	[Header ("Models")]
	public LevelManager_M levelManager_M;
	public MatchDetails_M matchDetails_M;
	public TopBar_M topBar_M;
	public Settings_M settings_M;
	public LivesManager livesManager;

	[Header ("Controllers")]
	public MainMenu_C mainMenu_C;
	public LevelManager_C levelManager_C;
	public MatchDetails_C matchDetails_C;
	public TopBar_C topBar_C;
	public Settings_C settings_C;
	public ExitConfirmation_C exitConfirmation_C;
	public OutOfResource_C outOfResource_C;

	public AudioClip[] playlist;

	/// <summary>
	/// Awake runs before Start, so ObjectEnablerDisabler is initialised before the loading wait. If
	/// no instance exists, only a warning is logged.
	/// </summary>
	void Awake ()
	{
		ObtariaUtils.LogWarning (GetType ().Name + "  " + MethodBase.GetCurrentMethod ().Name);

		if (ObjectEnablerDisabler.instance != null) {
			ObjectEnablerDisabler.instance.Init ();
		} else {
			ObtariaUtils.LogWarning ("Object Enabler Disabler not found");
		}
	}

	IEnumerator Start ()
	{
		ObtariaUtils.LogWarning (GetType ().Name + "  " + MethodBase.GetCurrentMethod ().Name);
		screenTransition.Init ();
		screenTransition.ShowPanel ();
		// Every Init below waits until both static flags are true, because the models read saved
		// level data.
		yield return new WaitUntil (() => {
			return ObtariaPrefabLoader.finishedLoadingPrefabs && PlayerDataManager.finishedLoadingSaveData;
		});
		ObtariaUtils.Log ("Finished Loading all Prefabs and Player Data");
		ObtariaUtils.LogWarning (GetType ().Name + "  " + MethodBase.GetCurrentMethod ().Name);
		ScreenManager.instance.UpdateAllControllerReferences_Scene1 (mainMenu_C, levelManager_C, matchDetails_C, settings_C, exitConfirmation_C, outOfResource_C);

		mainMenu_C.Init (this);
		topBar_M.Init (this, topBar_C, livesManager);
		levelManager_M.Init (this, matchDetails_M, levelManager_C);
		matchDetails_M.Init (this, matchDetails_C, livesManager, outOfResource_C, levelManager_M);
		settings_M.Init (this, settings_C);
		outOfResource_C.Init (livesManager, matchDetails_C);

		LoadLastActiveScreen ();
		PlayGameMusic ();

		screenTransition.ReverseScreenTransition ();
		SceneLoader.instance.LoadNextScene (false);
	}

	/// <summary>
	/// MatchDetails_C sets screenBeforeLevelChange just before leaving for a match, so returning
	/// from a match reopens the map. Both map states lead to the map itself, not the details panel.
	/// </summary>
	void LoadLastActiveScreen ()
	{
		if (ScreenManager.instance != null) {
			//to handle save and quit
			if (ScreenManager.instance.screenBeforeLevelChange == ScreenManager.Scene1Screens.LEVEL_MAP
			    || ScreenManager.instance.screenBeforeLevelChange == ScreenManager.Scene1Screens.LEVEL_MAP_MATCH_DETAILS) {
				ShowCareerModeMap (false);
			}
		} else {
			Debug.LogWarning ("ScreenManager does not exist YET");
		}
	}

	#region PUBLIC FUNCTIONS

	/// <summary>
	/// Achievements are checked each time the map opens, but only when a SocialManager instance
	/// exists.
	/// </summary>
	public void ShowCareerModeMap (bool isAnimationNeeded)
	{
		levelManager_M.ShowCareerModeMap (isAnimationNeeded);

		if (SocialManager.instance != null)
			SocialManager.instance.CheckAllAchievements ();
	}

	/// <summary>
	/// LevelManager_M passes this to ScreenTransition.SwapScreens as the menu's show or hide
	/// callback.
	/// </summary>
	public void MainMenuDisplayStatus (bool activate)
	{
		if (activate) {
			mainMenu_C.ShowMainMenu ();
		} else {
			mainMenu_C.HideMainMenuButtons ();
		}
	}

	public void OpenSettings ()
	{
		settings_M.OpenSettings ();
	}
	#endregion

	void PlayGameMusic ()
	{
		// Plays the playlist continuously with a 0.1 s crossfade between tracks.
		SoundConnection connection = SoundManager.CreateSoundConnection ("Custom1", SoundManager.PlayMethod.ContinuousPlayThrough, playlist);
		SoundManager.SetCrossDuration (0.1f);
		SoundManager.PlayConnection (connection, false, 0);
	}

}
