/*
 * Tests of the main menu, career map, match details, energy, settings and back-key handling, each
 * started from a fresh launch. ToMenu and ToMenuWithoutEnergy run the splash steps into the menu,
 * and the second first zeroes energy and schedules the next refill. Tests that check persistence
 * keep the data folder that Game.Launch returns and launch again with it, so the second run reads
 * what the first one saved. Screen lines come from Game.Show: in these tests the first lines hold
 * coins and energy, and the last line lists the clickable buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NazaraUnityWrapper;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Jobs 4 to 10: the main menu, the career map, match details, energy, settings and the back key.
public class MenuTests
{
	/// <summary>
	/// Shared by both helpers, so both reach the menu after the same splash timing.
	/// </summary>
	static readonly string[] Splash = { "wait 2.1", "click UnderstoodButton", "wait 1.2" };

	// A first run from the splash into the main menu.
	public static string ToMenu ()
	{
		// The returned data folder lets a test relaunch with the same save.
		string data = Game.Launch ();
		Game.Run (Splash);
		return data;
	}

	// A first run whose energy is spent, the next one due in `seconds`.
	static void ToMenuWithoutEnergy (int seconds)
	{
		Game.Launch ();
		// Set between Launch and the splash steps, so both values are in place before the menu is
		// reached.
		PlayerPrefs.SetInt ("Energy", 0);
		// Unix seconds now plus the delay; with 30 s and about 1.4 s of clicks and waits, the
		// countdown reads 00:28, which matches "Get more in 00:2".
		PlayerPrefs.SetInt ("NextEnergyTime", (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds () + seconds);
		Game.Run (Splash);
	}

	static List<LevelDef> Levels ()
	{
		return PlayerDataManager.instance.playerData.gameLevels;
	}

	static string Scene ()
	{
		return SceneManager.GetActiveScene ().name;
	}

	[Fact]
	public void MenuStartShowsCoinsAndEnergyPlaysMusicAndHoldsTheMatch ()
	{
		ToMenu ();
		// A first run shows 50000 coins and 5 energy.
		Assert.Equal (new[] { "50000", "5", "CAREER" }, Game.Show ().Take (3));
		Assert.Same (UnityEngine.Object.FindObjectOfType<MainMenu_M> ().playlist, SoundManager.CurrentConnection.clips);
		Game.Run ("wait 5");
		Assert.Equal ("MainMenu", Scene ());
	}

	[Fact]
	public void CareerMapOpensOnTheCurrentLevelsPageAndTurnsPages ()
	{
		ToMenu ();
		// Levels 1 to 7 won with two stars, as earlier matches would leave them.
		foreach (LevelDef won in Levels ().Take (7)) {
			won.UnlockLevel ();
			won.starsAchieved = 2;
		}
		Game.Run ("click CareerButton", "wait 1.6");
		// Skip(2) passes the coin and energy lines; each won level is followed by its two stars,
		// and levels 9 and 10 show as locked.
		Assert.Equal (new[] { "6", "*", "*", "7", "*", "*", "8", "9", "locked", "10", "locked", ">" }, Game.Show ().Skip (2).Take (12));
		Assert.Equal ("Level8", GameObject.Find ("Ripple").transform.parent.name);

		Game.Run ("click PreviousPageButton");
		Assert.Equal (new[] { "1", "*", "*", "2" }, Game.Show ().Skip (2).Take (4));
		Game.Run ("click NextPageButton", "click NextPageButton");
		Assert.Equal (new[] { "11", "locked" }, Game.Show ().Skip (2).Take (2));
		// Level12 is index 11 in the level list.
		Game.Run ("click Level12");
		Assert.Contains ("LOCKED", Game.Show ());
		Assert.False (Levels () [11].isUnlocked);

		Game.Run ("click UnlockAllButton");
		Assert.DoesNotContain ("locked", Game.Show ());
		Assert.All (Levels (), level => Assert.True (level.isUnlocked));
		Game.Run ("click MapBackButton", "wait 1");
		Assert.Equal ("CAREER", Game.Show () [2]);
		Assert.DoesNotContain ("UNLOCK ALL", Game.Show ());
	}

	[Fact]
	public void MatchDetailsShowTheFixtureAndItsObjectives ()
	{
		ToMenu ();
		Game.Run ("click CareerButton", "wait 1.3", "click Level1");
		List<string> screen = Game.Show ();
		Assert.Equal (new[] { "2017", "RANGPUR RIDERS", "RAJSHAHI KNIGHTS", "4(20)", "168", "143/1", "Chase down 168 runs", "Hit 1 boundaries", "Score 7 runs with Mashrafe" },
			screen.SkipWhile (line => line != "2017").Take (9));
		// While details are open, the map's back button is not in the clickable list.
		Assert.DoesNotContain ("MapBackButton", screen.Last ());

		Game.Run ("click DetailsBackButton");
		Assert.DoesNotContain ("PLAY", Game.Show ());
		Assert.Contains ("MapBackButton", Game.Show ().Last ());
	}

	[Fact]
	public void PlaySpendsEnergySavesAndStartsTheLevel ()
	{
		string data = ToMenu ();
		Game.Run ("click CareerButton", "wait 1.3", "click Level1", "click PlayButton", "wait 1");
		// Play spends one energy, 5 to 4, but the scene changes only after a further 0.3 s.
		Assert.Equal ("4", Game.Show () [1]);
		Assert.Equal ("MainMenu", Scene ());
		Game.Run ("wait 0.3");
		Assert.Equal ("Arcade-V1", Scene ());
		Assert.Same (Levels () [0], PlayerDataManager.instance.selectedLevel);

		// A relaunch with the same data keeps the spent energy and the play record.
		Game.Launch (data);
		Game.Run ("wait 2.2");
		Assert.Equal ("4", Game.Show () [1]);
		Assert.True (Levels () [0].hasPlayedLevelBefore);
		Assert.Equal (1, Levels () [0].levelPlayCount);
	}

	[Fact]
	public void OutOfEnergyShowsTheWaitAndAWatchedVideoStartsTheMatch ()
	{
		ToMenuWithoutEnergy (30);
		string said = Game.Run ("click CareerButton", "wait 1.3", "click Level1", "click PlayButton", "wait 0.1");
		Assert.Contains ("Toast: Out of Energy", said);
		Assert.Contains (Game.Show (), line => line.StartsWith ("You are out of") && line.Contains ("Get more in 00:2"));
		Assert.Equal ("MainMenu", Scene ());

		Game.Run ("click OutOfResourceCloseButton");
		Assert.DoesNotContain ("WATCH VIDEO", Game.Show ());
		Game.Run ("click PlayButton", "click WatchVideoButton", "wait 1.4");
		Assert.Equal ("Arcade-V1", Scene ());
		// The watched video grants the one energy that the play then uses.
		Assert.Equal (1, PlayerPrefs.GetInt ("Energy"));
	}

	[Fact]
	public void WithoutAVideoTheOutOfEnergyPopupClosesWhenTheTimerRefills ()
	{
		ToMenuWithoutEnergy (5);
		// With no video available, the popup text still shows but its watch button is not
		// clickable.
		NSDK.videoAvailable = false;
		Game.Run ("click CareerButton", "wait 1.3", "click Level1", "click PlayButton");
		Assert.Contains ("WATCH VIDEO", Game.Show ());
		Assert.DoesNotContain ("WatchVideoButton", Game.Show ().Last ());

		// Once the 5 s timer runs out, energy refills to 1 and the popup closes by itself.
		Game.Run ("wait 5");
		Assert.DoesNotContain ("WATCH VIDEO", Game.Show ());
		Assert.Equal ("1", Game.Show () [1]);
		Assert.Equal ("MainMenu", Scene ());
	}

	[Fact]
	public void SettingsMuteSoundAndMusicAndKeepThemAcrossRuns ()
	{
		string data = ToMenu ();
		Game.Run ("click SettingsButton", "click SoundToggle", "click MusicToggle");
		Assert.True (SoundManager.SFXMuted);
		Assert.True (SoundManager.MusicMuted);
		Game.Run ("click MusicToggle", "click SettingsCloseButton");
		Assert.False (SoundManager.MusicMuted);
		// In these prefs 0 is the muted state and 1 the enabled one, as the toggles left them.
		Assert.Equal (0, PlayerPrefs.GetInt ("SoundStatus"));
		Assert.Equal (1, PlayerPrefs.GetInt ("MusicStatus"));
		Assert.DoesNotContain ("SOUND", Game.Show ());

		Game.Launch (data);
		Game.Run ("wait 2.2");
		Assert.True (SoundManager.SFXMuted);
		Assert.False (SoundManager.MusicMuted);
	}

	[Fact]
	public void BackKeyAsksToExitAndClosesEachScreen ()
	{
		// Starting without energy makes Play open the out-of-energy popup, which the back key must
		// close first.
		ToMenuWithoutEnergy (60);
		Game.Run ("key Escape");
		Assert.Contains ("Do you want to quit?", Game.Show ());
		Game.Run ("key Escape", "click SettingsButton");
		Assert.DoesNotContain ("Do you want to quit?", Game.Show ());
		Game.Run ("key Escape");
		Assert.DoesNotContain ("SOUND", Game.Show ());

		// From here each Escape closes one screen in turn: the energy popup, the details, then the
		// map.
		Game.Run ("click CareerButton", "wait 1.3", "click Level1", "click PlayButton", "key Escape");
		Assert.DoesNotContain ("WATCH VIDEO", Game.Show ());
		Game.Run ("key Escape");
		Assert.DoesNotContain ("PLAY", Game.Show ());
		Game.Run ("key Escape", "wait 1");
		Assert.DoesNotContain ("UNLOCK ALL", Game.Show ());

		// With only the menu left, Escape asks to quit again; No must not request a quit, Yes
		// must.
		Game.Run ("key Escape", "click QuitNoButton");
		Assert.DoesNotContain ("Do you want to quit?", Game.Show ());
		Assert.False (Engine.QuitRequested);
		Game.Run ("key Escape", "click QuitYesButton");
		Assert.True (Engine.QuitRequested);
	}
}
