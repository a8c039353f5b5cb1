/*
 * Connects the game to Google Play Games sign-in and to CloudOnce leaderboard and achievement
 * overlays, and unlocks per-level achievements from saved star counts. Awake assigns instance
 * without a duplicate check, so the most recently woken object becomes instance.
 * ShowLoginDialogBox activates the platform before it authenticates.
 */
using System;
using UnityEngine;
using GooglePlayGames;

public class SocialManager : MonoBehaviour {
    public static SocialManager instance;

    [SerializeField] private bool cloudSaveEnabled = true;

    [SerializeField] private bool autoSignIn = true;
    [SerializeField] private bool autoCloudLoad = true;

    static Action<bool> acd;

    void Awake() {
        instance = this;
    }
    
    public void Init() {

    }

    public void ShowLoginDialogBox() {

        // Debug logging is switched on before activation so the platform logs its sign-in steps.
        PlayGamesPlatform.DebugLogEnabled = true;

        // Activate the Google Play Games platform
        PlayGamesPlatform.Activate();
        // Authenticate reports through this callback, possibly after the method returns; the
        // result is only logged and nothing in this class reads it.
        Social.localUser.Authenticate((bool success) => {
            if (success) {
                ObtariaUtils.LogWarning("Login Success");
            }
            else {
                ObtariaUtils.LogWarning("Login Failed, Investigate");
            }
            
            return;
        });
    }

    public void ShowNativeLeaderboard() {
        CloudOnce.Cloud.Leaderboards.ShowOverlay();
    }

    
    public void ShowNativeAchievemnets() {
        CloudOnce.Cloud.Achievements.ShowOverlay();
    }

    public void SignInSignOut() {
    }

    public void SubmitScoreToLeaderboard(long score) {
    }

    /// <summary>
    /// Reads gameLevels indexes 0 to 4, so the saved data needs at least five levels. Each check is
    /// separate, so a 3-star level 3 unlocks even when level 1 has fewer, and earned achievements
    /// are unlocked again on every call.
    /// </summary>
    public void CheckAllAchievements() {
        //Check if level 1 is completed 3 starts
        if (PlayerDataManager.instance.playerData.gameLevels[0].GetStarsAchievedInLevel() >= 3) {
            ObtariaUtils.Log("UNlocking Achievement 1");
            CloudOnce.Achievements.achievement_level_1.Unlock();
        }

        //Check if level 2 is completed 3 starts
        if (PlayerDataManager.instance.playerData.gameLevels[1].GetStarsAchievedInLevel() >= 3) {
            ObtariaUtils.Log("UNlocking Achievement 2");
            CloudOnce.Achievements.achievement_level_2.Unlock();
        }

        //Check if level 3 is completed 3 starts
        if (PlayerDataManager.instance.playerData.gameLevels[2].GetStarsAchievedInLevel() >= 3) {
            ObtariaUtils.Log("UNlocking Achievement 3");
            CloudOnce.Achievements.achievement_level_3.Unlock();
        }

        //Check if level 4 is completed 3 starts
        if (PlayerDataManager.instance.playerData.gameLevels[3].GetStarsAchievedInLevel() >= 3) {
            ObtariaUtils.Log("UNlocking Achievement 4");
            CloudOnce.Achievements.achievement_level_4.Unlock();
        }

        //Check if level 5 is completed 3 starts
        if (PlayerDataManager.instance.playerData.gameLevels[4].GetStarsAchievedInLevel() >= 3) {
            ObtariaUtils.Log("UNlocking Achievement 5");
            CloudOnce.Achievements.achievement_level_5.Unlock();
        }
    }
}
