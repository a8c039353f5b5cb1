/*
 * Tests of the launch path: the permissions popup and the move to the main menu, single instances
 * of the persistent managers, the save file across launches, the marketplace that skips the popup,
 * and the remote switches that halt the game. Timing checks bracket each event with two waits, one
 * just before the expected moment and one just after.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Jobs 1 to 3: the splash into the menu, the save, the remote switch.
public class SplashTests
{
	[Fact]
	public void LaunchAsksForPermissionsThenOpensTheMenuWithEachManagerOnce ()
	{
		Game.Launch ();
		// The popup is absent at 1.9 s and present by 2.1 s.
		Game.Run ("wait 1.9");
		Assert.DoesNotContain ("UNDERSTOOD", Game.Show ());
		Game.Run ("wait 0.2");
		Assert.Contains ("UNDERSTOOD", Game.Show ());

		// After the click, scene 0 holds for 0.9 s and the menu loads within a further 0.2 s.
		Game.Run ("click UnderstoodButton", "wait 0.9");
		Assert.Equal (0, SceneManager.GetActiveScene ().buildIndex);
		Game.Run ("wait 0.2");
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
		foreach (System.Type kept in new[] { typeof(PlayerDataManager), typeof(ScreenManager), typeof(BuildManager), typeof(SessionTracker),
			typeof(GenericAdManager), typeof(GameTracker), typeof(StoreManager) }) {
			// Each persistent manager must exist exactly once after the scene change.
			Assert.Single (Object.FindObjectsOfType (kept));
		}
		Assert.Equal (1, PlayerPrefs.GetInt ("SessionNumber"));
		Assert.Contains (NAZARASDK.Analytics.events, e => e.name == "Firstlaunch_Splash_Screen_Open");
	}

	[Fact]
	public void FirstRunWritesTheSaveAndTheSecondRunLoadsIt ()
	{
		string data = MenuTests.ToMenu ();
		Assert.True (File.Exists (Path.Combine (data, "PlayerData.dat")));
		Assert.Equal (50000, StoreManager.GetBalance (StoreManager.COINS_ITEM_ID));
		Assert.Equal (55, PlayerDataManager.instance.playerData.gameLevels.Count);

		// Permissions are granted now, so the menu opens without the popup; a later session gives no coins.
		Game.Launch (data);
		Game.Run ("wait 2.2");
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
		Assert.Equal (2, SessionTracker.SessionNumber);
		Assert.Equal (50000, StoreManager.GetBalance (StoreManager.COINS_ITEM_ID));
		Assert.Equal (55, PlayerDataManager.instance.playerData.gameLevels.Count);

		// An unreadable save starts over, with the first coins, and is written anew.
		File.WriteAllText (Path.Combine (data, "PlayerData.dat"), "not a save");
		Game.Launch (data);
		Game.Run ("wait 2.2");
		Assert.Equal (50000, StoreManager.GetBalance (StoreManager.COINS_ITEM_ID));
		Assert.Equal (55, PlayerDataManager.instance.playerData.gameLevels.Count);
		Assert.NotNull (MySerializer.Load<PlayerDataSaveWrapperV1> ("PlayerData.dat"));
	}

	[Fact]
	public void GamesClubBuildOpensTheMenuByItself ()
	{
		Game.Launch ();
		// This marketplace skips the permissions popup, so the menu opens unaided between 3.9 and
		// 4.3 s.
		BuildManager.instance._CurrentMarketPlace = MarketplaceList.ANDROID_GAMESCLUB;
		Game.Run ("wait 3.9");
		Assert.Equal (0, SceneManager.GetActiveScene ().buildIndex);
		Assert.DoesNotContain ("UNDERSTOOD", Game.Show ());
		Game.Run ("wait 0.4");
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void AllThreeRemoteSwitchesStopTheGameBehindTheMask ()
	{
		Game.Launch ();
		Game.Run ("wait 0.1", "remote");
		GameObject mask = GameTracker.instance.blackMask;
		Assert.Equal (1f, Time.timeScale);
		Assert.False (mask.activeSelf);

		// With all three switches on, time stops, the black mask shows and the popup never
		// appears.
		Game.Run ("remote switch1=true switch2=true switch3=true", "wait 3");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (mask.activeInHierarchy);
		Assert.DoesNotContain ("UNDERSTOOD", Game.Show ());

		// Turning one switch off is enough to resume play and hide the mask.
		Game.Run ("remote switch2=false", "wait 2");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (mask.activeSelf);
		Assert.Contains ("UNDERSTOOD", Game.Show ());
	}
}
