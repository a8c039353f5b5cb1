/*
 * Each test starts with Game.Launch, which puts static fields back to their first values. It then
 * drives the game through the host's typed commands (wait, click, key, focus) and checks the
 * screen lines, FullGameManager's match state, the coin balance and the analytics records, and,
 * after a relaunch on the same data folder, what was saved. Play reaches a level's match, and
 * PlayOn and TapWhenPrompted let it run until a button or a tutorial prompt appears.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Jobs 17-21 and 23 in Arcade-V1: pause, save me, game over, quick simulate, the back key, analytics and ads.
public class MatchScreensTests
{
	// A fresh launch, through the career map, into play of that level.
	static string Play (int level)
	{
		string data = Game.Launch ();
		// UnlockAllButton opens every level on the map, so any level number can be clicked; the
		// data folder is returned so a later Game.Launch(data) reopens the same save.
		Game.Run ("wait 3", "click UnderstoodButton", "wait 3", "click CareerButton", "wait 1", "click UnlockAllButton",
			"click Level" + level, "wait 1", "click PlayButton", "wait 6", "click ContinueButton", "wait 1");
		return data;
	}

	/// <summary>
	/// Only the last screen line counts, split on spaces and matched whole: for "[buttons]
	/// ReplayButton HomeButton", Shows("HomeButton") is true but Shows("Home") is false.
	/// </summary>
	static bool Shows (string button) => Game.Show ().Last ().Split (' ').Contains (button);

	static int Balance => StoreManager.GetBalance (StoreManager.COINS_ITEM_ID);

	static FullGameManager Match => FullGameManager.instance;

	// Plays on without tapping, past over changes and cutscenes (by tap or back key), until the button shows;
	// gives what was printed and passed.
	static string PlayOn (string button, bool backKey = false)
	{
		string said = "";
		// At most 1000 rounds of half a second; if the button still has not shown, the assert
		// below fails with the whole screen, its lines joined by " | ".
		for (int i = 0; i < 1000 && !Shows (button); i++) {
			string next = Shows ("OverChangeContinueButton") ? "OverChangeContinueButton" : Shows ("SkipButton") ? "SkipButton" : null;
			// The name of the button passed is kept even when Escape is sent instead of a click,
			// so callers can check which screens were gone through.
			said += (next == null ? "" : next + " ") + Game.Run (next == null ? "" : backKey ? "key Escape" : "click " + next, "wait 0.5");
		}
		Assert.True (Shows (button), string.Join (" | ", Game.Show ()));
		return said;
	}

	// Waits for the level-1 tutorial's prompt to tap that side, then taps it (with no side, only waits for a prompt).
	static void TapWhenPrompted (string side)
	{
		// The side is lowercased to match the prompt, so "Left" looks for "to hit left"; a null
		// side looks for "to hit ", which any prompt contains. At most 200 quarter-second waits.
		for (int i = 0; i < 200 && !Game.Show ().Any (t => t.Contains ("to hit " + (side ?? "").ToLower ())); i++) {
			Game.Run ("wait 0.25");
		}
		if (side != null) {
			Game.Run ("click " + side + "Button");
		}
	}

	/// <summary>
	/// The last Flurry event of that name, filtered on its Action parameter when one is given; Last
	/// throws if none matches, so a missing event fails the test.
	/// </summary>
	static Dictionary<string, string> Recorded (string name, string action = null) =>
		NAZARASDK.Analytics.events.Last (e => e.service == "Flurry" && e.name == name && (action == null || e.parameters ["Action"] == action)).parameters;

	[Fact]
	public void PauseStopsPlayUntilResumedKeepsTheTogglesAndQuitsThroughAnAd ()
	{
		string data = Play (2);
		Game.Run ("click PauseButton");
		// Balls faced before the pause, so the eight paused seconds can be shown to bowl none.
		int ball = Match.teamBallsFaced;
		Game.Run ("wait 8");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (ball, Match.teamBallsFaced);
		Assert.Contains ("Chase down 98 runs (27 runs left)", Game.Show ());
		Game.Run ("click ResumeButton", "wait 8");
		Assert.True (Match.teamBallsFaced > ball);

		Game.Run ("key Escape");
		Assert.True (PauseMenu_UI.isGamePaused && Shows ("ResumeButton"));
		// A second Escape resumes, as the back-key test shows, so it is losing and regaining focus
		// that must leave the game paused again.
		Game.Run ("key Escape", "wait 1", "focus off", "focus on");
		Assert.True (PauseMenu_UI.isGamePaused && Shows ("ResumeButton"));

		Game.Run ("click SoundToggle", "click MusicToggle", "click QuitButton");
		// Time stays stopped while quitting goes through its ad; a second later the main menu is
		// loaded and time runs again.
		Assert.Equal (0, Time.timeScale);
		Game.Run ("wait 1");
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
		Assert.Equal (1, Time.timeScale);

		Game.Launch (data);
		Game.Run ("wait 4");
		Assert.True (SoundManager.SFXMuted && SoundManager.MusicMuted);
	}

	[Fact]
	public void SaveMeRevivesByVideoOrCoinsRisingInPriceAndDecliningEndsTheMatch ()
	{
		Play (2);
		string said = PlayOn ("SaveMeVideoButton");
		int coins = Balance;
		Game.Run ("click SaveMeVideoButton", "wait 2");
		Assert.False (Shows ("AcceptDefeatButton") || Match.player1.isOut);
		Assert.Equal (coins, Balance);
		Assert.Equal ("VIDEO_AD", Recorded ("Game_End_Session") ["Current_page_of_user_before_exit"]);
		Assert.Equal ("2", Recorded ("Game_Accept_Defeat", "Video_Revive") ["Level"]);

		said += PlayOn ("UseCoinsButton");
		Assert.Contains ("USE <color=#000000FF>500</color> / COINS", Game.Show ());
		// The second click finds the button already gone, so the price of 500 is taken once.
		Assert.Contains ("no active button UseCoinsButton", Game.Run ("click UseCoinsButton", "click UseCoinsButton", "wait 2"));
		Assert.Equal (coins - 500, Balance);
		Assert.False (Shows ("UseCoinsButton") || Match.player1.isOut);

		said += PlayOn ("UseCoinsButton");
		// A second coin revival in the same match costs double, 1000.
		Assert.Contains ("USE <color=#000000FF>1000</color> / COINS", Game.Show ());
		Game.Run ("click AcceptDefeatButton", "click UseCoinsButton", "wait 5");
		Assert.True (Shows ("HomeButton"));
		Assert.Equal (coins - 500, Balance);
		// Every third batsman-out cutscene of a career match brings an interstitial.
		Assert.True (CutsceneManager.instance.cutsceneShownCount >= 3);
		Assert.Contains ("Showing Interstitial ad", said);
	}

	// A six in the level-1 tutorial: how the crowd and its sounds react.
	static (bool, int) SixReaction ()
	{
		SoundManager.PlayedSFX.Clear ();
		TapWhenPrompted ("Left");
		Game.Run ("wait 0.5");
		// The first value holds while every crowd animator is still inside the first play of its
		// state; the second counts CrowdChatter sounds from Shot6 onward.
		return (StadiumManager.instance.crowdAnimator.All (a => a.GetCurrentAnimatorStateInfo (0).normalizedTime < 1), SoundManager.PlayedSFX.SkipWhile (s => s != "Shot6").Count (s => s.StartsWith ("CrowdChatter")));
	}

	[Fact]
	public void AWonChaseGivesItsStarsAndCoinsKeptOnTheMapAndASecondMatchPlaysTheSame ()
	{
		string data = Play (1);
		var first = SixReaction ();
		TapWhenPrompted ("Right");
		Game.Run ("wait 1", "key V");
		PlayOn ("HomeButton");
		Game.Run ("wait 4");
		Assert.Equal (FullGameManager.GameResult.WIN, Match.currentGameResult);
		// Level 1's three-star coin reward, added to the 50000 a fresh save starts with.
		int reward = PlayerDataManager.instance.levelCompResourceDict [1].tokens_3_Star;
		Assert.Contains (reward.ToString (), Game.Show ());
		Assert.Equal (50000 + reward, Balance);
		GameOver_UI over = Object.FindObjectOfType<GameOver_UI> ();
		Assert.All (over.starHolders, s => Assert.Equal (over.goldenStar, s.sprite));

		Game.Run ("click HomeButton", "wait 3");
		List<string> map = Game.Show ();
		// On the map, level 1's label is followed by its three stars and then by level 2's label.
		Assert.Equal (new[] { "1", "*", "*", "*", "2" }, map.SkipWhile (t => t != "1").Take (5));
		Assert.Equal (3 * ObtariaConfig.STAR_COUNT_MULTIPLIER_FOR_LEADERBOARD, CloudOnce.Leaderboards.leaderboard_top_scorer.SubmittedScores.Last ());
		Assert.True (CloudOnce.Achievements.achievement_level_1.IsUnlocked);

		Game.Run ("click Level1", "wait 1", "click PlayButton", "wait 6", "click ContinueButton");
		Assert.True (first.Item1);
		// A second match of level 1 must react to the six exactly as the first did.
		Assert.Equal (first, SixReaction ());

		Game.Launch (data);
		Game.Run ("wait 4");
		Assert.Equal (50000 + reward, Balance);
		Assert.Equal (3, PlayerDataManager.instance.playerData.gameLevels [0].GetStarsAchievedInLevel ());
	}

	[Fact]
	public void ALostMatchGivesNothingAndReplaySpendsEnergyUntilTheOutOfEnergyPopupWhichTheBackKeyCloses ()
	{
		Play (2);
		PlayOn ("AcceptDefeatButton");
		Game.Run ("click AcceptDefeatButton", "wait 6");
		Assert.Equal (new[] { "COINS", "0" }, Game.Show ().SkipWhile (t => t != "COINS").Take (2));
		Assert.Equal (50000, Balance);
		Assert.Equal (0, Match.gameLevel.GetStarsAchievedInLevel ());

		// A second tap while the first waits to reload spends nothing more.
		for (int energy = 3; energy >= 0; energy--) {
			Game.Run ("click ReplayButton", "click ReplayButton", "wait 7");
			// Each replay takes one energy, so the count shown falls 3, 2, 1, 0 over the four
			// rounds.
			Assert.Equal (energy.ToString (), Object.FindObjectOfType<LivesManager> ().getCurrentLivesMsg ());
			Assert.Equal (2, Match.gameLevel.levelNumber);
			Assert.True (Shows ("ContinueButton"));
			// Simulating ends the replayed match quickly, bringing back the game-over screen for
			// the next replay.
			Game.Run ("click ContinueButton", "click SimulateButton", "wait 4");
		}
		Game.Run ("click ReplayButton", "wait 1");
		Assert.True (Shows ("OutOfResourceCloseButton"));
		Assert.Equal ("Arcade-V1", SceneManager.GetActiveScene ().name);
		Game.Run ("key Escape");
		Assert.False (Shows ("OutOfResourceCloseButton"));
		Assert.True (Shows ("ReplayButton"));
	}

	[Fact]
	public void ALostMatchKeepsTheStarOfALaterObjectiveMet ()
	{
		// The test level: 185 to chase, two boundaries in a row, and runs by the others (any score meets it).
		Game.Launch (scene: 2);
		Game.Run ("wait 6", "click ContinueButton");
		PlayOn ("AcceptDefeatButton");
		Game.Run ("click AcceptDefeatButton", "wait 12");
		GameOver_UI over = Object.FindObjectOfType<GameOver_UI> ();
		// The single star earned fills the first holder, though the objective met is not the
		// first.
		Assert.Equal (new[] { over.goldenStar, over.noStar, over.noStar }, over.starHolders.Select (s => s.sprite));
	}

	[Fact]
	public void SimulatePlaysOutTheInningsAndEndsTheMatchWhichHomeAndReplayLeave ()
	{
		Play (2);
		Game.Run ("wait 6", "click SimulateButton", "wait 4");
		bool reached = Match.teamRuns >= Match.targetToChase;
		// Simulation stops at the first of three ends: target reached, all wickets down, or every
		// ball bowled (6 per over, so 20 overs give 120).
		Assert.True (reached || Match.teamWickets == Match.maximumWickets || Match.teamBallsFaced == Match.maximumOvers * 6);
		Assert.Equal (reached ? FullGameManager.GameResult.WIN : FullGameManager.GameResult.LOSS, Match.currentGameResult);
		int stars = Match.gameLevel.achievedObjectives.Count (achieved => achieved);
		Assert.True (stars > 0);
		Assert.Equal (stars, Match.gameLevel.starsAchieved_Temp);
		int coins = int.Parse (Game.Show ().SkipWhile (t => t != "COINS").ElementAt (1));
		int balls = Match.teamBallsFaced;
		// A minute later no more balls have been bowled and only Replay and Home remain active.
		Game.Run ("wait 60");
		Assert.Equal (balls, Match.teamBallsFaced);
		Assert.Equal ("[buttons] ReplayButton HomeButton", Game.Show ().Last ());
		Assert.Equal (50000 + coins, Balance);
		Game.Run ("click HomeButton", "wait 5");
		Assert.Equal (stars, Game.Show ().Count (t => t == "*"));

		// Level 1: simulated while the tutorial's prompt has stopped time.
		Play (1);
		TapWhenPrompted (null);
		Assert.Equal (0, Time.timeScale);
		string energy = Object.FindObjectOfType<LivesManager> ().getCurrentLivesMsg ();
		Game.Run ("click SimulateButton", "wait 4", "click ReplayButton", "wait 7");
		Assert.Equal ((int.Parse (energy) - 1).ToString (), Object.FindObjectOfType<LivesManager> ().getCurrentLivesMsg ());
		Game.Run ("click ContinueButton");
		TapWhenPrompted (null);
		Game.Run ("click SimulateButton", "wait 4", "click HomeButton", "wait 5");
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void TheBackKeyPausesResumesSkipsContinuesAcceptsDefeatAndGoesHome ()
	{
		Play (2);
		Game.Run ("key Escape");
		Assert.True (Shows ("ResumeButton"));
		Game.Run ("key Escape");
		Assert.False (PauseMenu_UI.isGamePaused || Shows ("ResumeButton"));

		PlayOn ("UseCoinsButton");
		Game.Run ("click UseCoinsButton", "wait 2");
		// Over changes and cutscenes are left by Escape here; the asserts below show both kinds
		// came up.
		string said = PlayOn ("AcceptDefeatButton", backKey: true);
		Assert.Contains ("OverChangeContinueButton", said);
		Assert.Contains ("SkipButton", said);
		// Escape on the save-me screen accepts defeat, reaching game over; Escape there then leads
		// home.
		Game.Run ("key Escape", "wait 5");
		Assert.True (Shows ("HomeButton"));
		Game.Run ("key Escape", "wait 2");
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void EventsReachTheAnalyticsWithTheirParametersAndAdsPauseAndResume ()
	{
		Play (5);
		Game.Run ("click SwingAssistButton", "click PauseButton", "click ResumeButton", "click SimulateButton", "wait 4");
		Assert.Equal ("5", Recorded ("Level_Objective", "Objectivescreenopened") ["Level"]);
		Assert.Equal ("T20", Recorded ("Level_Objective", "Continue") ["Mode"]);
		Assert.Equal ("5", Recorded ("Game_Start") ["Level"]);
		Assert.Equal ("5", Recorded ("Powerup", "Swing_assist") ["Level"]);
		Assert.Equal ("50000", Recorded ("Game_Pause", "resume") ["Currency"]);
		Assert.Equal ("WIN", Recorded ("Game_Over", "GameOverLoaded") ["GameResult"]);

		Game.Run ("click HomeButton");
		Assert.Equal (0, Time.timeScale);
		Game.Run ("wait 2");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
		Assert.Equal ("Next", Recorded ("Game_Over") ["Action"]);
		Assert.Equal (new[] { "Interstitial_Requested", "Interstitial_Shown" }, UnityEngine.Analytics.Analytics.events.Select (e => e.name).TakeLast (2));
		// [^2] is the second-to-last event, Interstitial_Requested, whose AdStatus is true.
		Assert.Equal (true, UnityEngine.Analytics.Analytics.events [^2].data ["AdStatus"]);
	}
}
