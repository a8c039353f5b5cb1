/*
 * Works out the level the player has reached from saved star counts and marks it unlocked in
 * player data. It then finds that level's map page and initialises each level icon with the saved
 * level at the same index. ShowCareerModeMap runs these steps, gives the level and page to
 * LevelManager_C, asks ScreenTransition to swap from the main menu to the map, and submits the
 * star total to a leaderboard. LevelManager_C calls back here to close the map, while this class
 * relays the locked animation and button state to it.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManager_M : MonoBehaviour
{
	MainMenu_M mainMenu_M;
	MatchDetails_M matchDetails_M;
	LevelManager_C levelManager_C;

	/// <summary>
	/// Kept in level order: icon i receives gameLevels[i], so the saved list needs at least as many
	/// entries as there are icons.
	/// </summary>
	public List<LevelIcon_M> levelIcon_M;

	int currentUnlockedLevel;
	int currentLevelMapPage;

	#region PUBLIC FUNCTIONS
	/// <summary>
	/// Called once from MainMenu_M.Start. It unlocks a level and refreshes the icons but leaves the
	/// page unset; ShowCareerModeMap computes the page.
	/// </summary>
	public void Init (MainMenu_M mainMenu_M, MatchDetails_M matchDetails_M, LevelManager_C levelManager_C)
	{
		this.mainMenu_M = mainMenu_M;
		this.matchDetails_M = matchDetails_M;
		this.levelManager_C = levelManager_C;

		UnlockNextLevel ();
		UpdateLevelIcons ();
	}

	public void ShowCareerModeMap (bool isAnimationNeeded)
	{
		UnlockNextLevel ();
		SetCurrentLevelMapPage ();

		UpdateLevelIcons ();
		levelManager_C.Init (this, currentUnlockedLevel, currentLevelMapPage);
		ScreenTransition.instance.SwapScreens (isAnimationNeeded,
			levelManager_C.LevelManagerDisplayStatus, true,
			mainMenu_M.MainMenuDisplayStatus, false
		);
		SendStarCountToLeaderboard ();
	}

	public void CloseCareerModeMap (bool isAnimationNeeded)
	{
		ScreenTransition.instance.SwapScreens (isAnimationNeeded,
			levelManager_C.LevelManagerDisplayStatus, false,
			mainMenu_M.MainMenuDisplayStatus, true
		);
	}

	public void CheatUnlockAllLevels ()
	{
		foreach (LevelIcon_M icon in levelIcon_M) {
			icon.CheatUnlockThisLevel ();
		}
	}
	#endregion
	#region PRIVATE FUNCTIONS

	public void PlayLockedAnimation (Vector2 startPos)
	{
		levelManager_C.PlayLockedAnimation (startPos);
	}

	/// <summary>
	/// Recomputed on every map open, so newly earned stars move progress forward. The result is
	/// one-based, so unlocking level N touches gameLevels[N-1].
	/// </summary>
	void UnlockNextLevel ()
	{
		currentUnlockedLevel = GetCurrentUnlockedLevel ();
		PlayerDataManager.instance.playerData.gameLevels [currentUnlockedLevel - 1].UnlockLevel ();
	}

	void UpdateLevelIcons ()
	{
		for (int i = 0; i < levelIcon_M.Count; i++) {
			levelIcon_M [i].Init (mainMenu_M, this, matchDetails_M, PlayerDataManager.instance.playerData.gameLevels [i]);
		}
	}

	/// <summary>
	/// Walks adjacent pairs of levels. If the earlier level has no star, the result is 1. If the
	/// earlier has a star and the later has none, the result is the later level's number. If every
	/// level so far has stars, the last level's number is returned. Example with stars 3, 2, 0, 0:
	/// i=1 moves on and i=2 returns gameLevels[2].levelNumber. Stars 0, 0 return 1, and stars 3, 3,
	/// 3 return the last level.
	/// </summary>
	int GetCurrentUnlockedLevel ()
	{
		for (int i = 1; i < levelIcon_M.Count; i++) {
			if (PlayerDataManager.instance.playerData.gameLevels [i - 1].GetStarsAchievedInLevel () >= 1) {
				if (PlayerDataManager.instance.playerData.gameLevels [i].GetStarsAchievedInLevel () < 1) {
					ObtariaUtils.Log ("Current Unlocked level reached, Loop Number i = " + i);
					return PlayerDataManager.instance.playerData.gameLevels [i].levelNumber;
				} else if (i + 1 == levelIcon_M.Count) {
					ObtariaUtils.Log ("This is last level, Loop Number i = " + i);
					return PlayerDataManager.instance.playerData.gameLevels [i].levelNumber;
				} else {
					ObtariaUtils.Log ("This is not last level, Moving on....");
				}
			} else {
				ObtariaUtils.Log ("Returning current unlocked level as 1, Loop Number i = " + i);
				return 1;
			}
		}

		for (int i = 1; i < levelIcon_M.Count; i++) {
			if (PlayerDataManager.instance.playerData.gameLevels [i - 1].GetStarsAchievedInLevel () >= 1
			    && PlayerDataManager.instance.playerData.gameLevels [i].GetStarsAchievedInLevel () < 1) {
				if (i + 1 == levelIcon_M.Count) {
					Debug.Log ("Last level has been unlocked - " + i);
					return PlayerDataManager.instance.playerData.gameLevels [i].levelNumber;
				} else if (PlayerDataManager.instance.playerData.gameLevels [i + 1].isUnlocked == false) {
					Debug.Log ("Current Unlocked Level returned - " + PlayerDataManager.instance.playerData.gameLevels [i].levelNumber);
					return PlayerDataManager.instance.playerData.gameLevels [i].levelNumber;
				}
			}
		}

		return 1;
	}

	/// <summary>
	/// Picks page i-1 for the first page start that is greater than the level, and the last page
	/// once the level reaches the last start. Example with starts {1, 11, 21}: level 15 gives page
	/// 1 at i=2, and level 25 gives page 2. With fewer than two starts the loop does not run and
	/// the page keeps its previous value.
	/// </summary>
	void SetCurrentLevelMapPage ()
	{
		for (int i = 1; i < ObtariaConfig.PAGE_START_LEVELS.Length; i++) {
			if (currentUnlockedLevel >= ObtariaConfig.PAGE_START_LEVELS [ObtariaConfig.PAGE_START_LEVELS.Length - 1]) {
				currentLevelMapPage = ObtariaConfig.PAGE_START_LEVELS.Length - 1;
			} else if (currentUnlockedLevel < ObtariaConfig.PAGE_START_LEVELS [i]) {
				currentLevelMapPage = (i - 1);
				break;
			}

		}
	}

	void SendStarCountToLeaderboard ()
	{
		// Submits total stars times the configured multiplier, with no completion callback.
		CloudOnce.Leaderboards.leaderboard_top_scorer.SubmitScore (GetTotalStarsAchieved () * ObtariaConfig.STAR_COUNT_MULTIPLIER_FOR_LEADERBOARD, null);
	}

	int GetTotalStarsAchieved ()
	{
		int totalStar = 0;

		foreach (LevelDef level in PlayerDataManager.instance.playerData.gameLevels) {
			totalStar += level.GetStarsAchievedInLevel ();
		}
		ObtariaUtils.Log ("Stars Achieved - " + totalStar);
		return totalStar;
	}

	public void UpdateMatchDetailsStatus (bool isDisplayed)
	{
		levelManager_C.UpdateMatchDetailsStatus (isDisplayed);
	}
	#endregion
}
