using UnityEngine;
using Xunit;

// The rules the game's data, energy, coins and form carry.
public class RulesTests
{
	static LevelDef Level ()
	{
		return new LevelDef (2, MatchCategory.T20, ObjectiveType.RUN_TARGET, 185, ObjectiveType.CONSECUTIVE_BOUNDARY_COUNT, 2, ObjectiveType.SCORE_WITH_OTHERS, -1,
			"Match 1", "RR", "DD", 20, 10, 0, 159, 10, 3, 2008, "Sunday", true, "", true);
	}

	[Fact]
	public void StarsStayAtTheBestPlay ()
	{
		LevelDef level = Level ();
		level.achievedObjectives = new[] { true, true, false };
		level.SetStarsAchievedInLevel ();
		level.achievedObjectives = new[] { true, false, false };
		level.SetStarsAchievedInLevel ();

		Assert.Equal (1, level.starsAchieved_Temp);
		Assert.Equal (2, level.GetStarsAchievedInLevel ());

		level.ResetLevelProgress ();
		Assert.Equal (0, level.GetStarsAchievedInLevel ());
		Assert.False (level.isUnlocked);
	}

	[Fact]
	public void EnergyIsSpentRefilledWithTimeAndKept ()
	{
		string dir = Game.NewDataFolder ();
		Engine.Reset (dir);
		var lives = new GameObject ("Lives").AddComponent<LivesManager> ();
		for (int i = 0; i < 6; i++) {
			lives.looseOneLife ();
		}
		Assert.False (lives.canPlay ());
		Assert.Equal ("0", lives.getCurrentLivesMsg ());
		Assert.Equal ("10:00", lives.getTimeLeftMsg ());

		Engine.Run (lives.secondsToRefillOneLife + 1);
		Assert.True (lives.canPlay ());
		Assert.Equal ("1", lives.getCurrentLivesMsg ());

		lives.refillMutipleLives (10);
		Assert.Equal (ObtariaConfig.STARTING_ENERGY_BALANCE.ToString (), lives.getCurrentLivesMsg ());
		lives.looseOneLife ();

		Engine.Reset (dir);
		Assert.Equal ("4", new GameObject ("Lives").AddComponent<LivesManager> ().getCurrentLivesMsg ());
	}

	[Fact]
	public void CoinsAreGivenAndTakenNeverBelowZero ()
	{
		StoreManager.StoreInventory.Clear ();
		StoreManager.Give (StoreManager.COINS_ITEM_ID, 100);
		StoreManager.Take (StoreManager.COINS_ITEM_ID, 30);
		Assert.Equal (70, StoreManager.GetBalance (StoreManager.COINS_ITEM_ID));
		StoreManager.Take (StoreManager.COINS_ITEM_ID, 1000);
		Assert.Equal (0, StoreManager.GetBalance (StoreManager.COINS_ITEM_ID));
	}

	[Fact]
	public void DotBallsBringLowFormAndRunsLiftIt ()
	{
		Engine.Reset (Game.NewDataFolder ());
		var bar = new GameObject ("Form");
		var form = bar.AddComponent<FormControl> ();
		form.formBar = new GameObject ("Bar").AddComponent<UnityEngine.UI.Image> ();
		form.maxFormBar = new GameObject ("Max").AddComponent<UnityEngine.UI.Image> ();
		var player = new TeamPlayer ("Mohammad", "Mithun", "India", "IND", 4, 0.5f, 0.5f, true, 1, 1, 2, 3, false, false, false, true, BowlingStyle.FAST);

		for (int i = 0; i < 4; i++) {
			form.UpdatePlayerForm (0, player);
		}
		Assert.True (player.startingForm <= 0.2f);
		form.UpdatePlayerForm (5, player);
		Assert.True (player.startingForm > 0.2f);
		for (int i = 0; i < 10; i++) {
			form.UpdatePlayerForm (5, player);
		}
		Assert.Equal (player.maxForm, player.startingForm);
		Engine.Run (1f);
		Assert.Equal (player.startingForm, form.formBar.fillAmount);
	}
}
