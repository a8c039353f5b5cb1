/*
 * End-to-end tests of a cricket match scene, driven through the Game harness by scripted clicks
 * and waits and checked against the screen text and live game objects. StartScene and FromMenu
 * bring the game to a match start, and every test begins with one of them. Ball, Released, PlayOn
 * and Until poll the running game in small time steps until a condition holds. Ball waits for the
 * delivery's release, taps one side at a chosen moment, then plays on until the next ball or a
 * screen. Runs and overs are asserted against the level's starting score, so the order of balls
 * within a test matters.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Jobs 11-16 and 22 in Arcade-V1: the match start, batting a ball, the over change, a wicket, the power-ups,
// the level-1 tutorial and the left-handed batsman.
public class MatchTests
{
	/// <summary>
	/// Shorthand for the running match manager; it is read fresh on each use, so it follows a
	/// relaunch.
	/// </summary>
	static FullGameManager Match => FullGameManager.instance;

	/// <summary>
	/// The batsman controller on the manager's batsman1 field; Ball and Released read its timing
	/// and delivery state.
	/// </summary>
	static BatsmanController Bat => Match.batsman1;

	// Arcade-V1 opened by itself, as the editor's Play does: CricketSimStarter plays its test level, RR from
	// 159/3 after 10 overs chasing 185 against DD.
	static void StartScene ()
	{
		Game.Launch (scene: 2);
		Game.Run ("wait 6", "click ContinueButton");
	}

	// A fresh launch, through the career map, to that level's match start.
	static void FromMenu (int level)
	{
		Game.Launch ();
		Game.Run ("wait 3", "click UnderstoodButton", "wait 3", "click CareerButton", "wait 1", "click UnlockAllButton",
			"click Level" + level, "wait 1", "click PlayButton", "wait 6");
	}

	/// <summary>
	/// Treats the last line of Game.Show as a space-separated list of button names and checks
	/// whether the given one is among them.
	/// </summary>
	static bool Shows (string button) => Game.Show ().Last ().Split (' ').Contains (button);

	/// <summary>
	/// Polls the condition after each 0.03 s step, at most 900 times, which gives about 27 s of
	/// game time; if it still fails, the assertion message joins the screen lines with " | ".
	/// </summary>
	static void Until (Func<bool> done)
	{
		for (int i = 0; i < 900 && !done (); i++) {
			Game.Run ("wait 0.03");
		}
		Assert.True (done (), string.Join (" | ", Game.Show ()));
	}

	/// <summary>
	/// The ball counts as released once the batsman's first press is set and the delivery animator
	/// is in the state named for the current delivery number, e.g. "delivery3".
	/// </summary>
	static void Released () => Until (() => Bat.firstPress && Bat.delivery1.stateDelivery.IsName ("delivery" + Match.deliveryNumber));

	// Plays a ball: after the release, taps the delivery's correct side (or the other) once the ball is within
	// timeLeft of the bat as the batsman's timing counts it, or leaves it; then plays on until the next ball or
	// a screen comes, giving the flash texts.
	static string Ball (float? timeLeft = null, bool correctSide = true)
	{
		Released ();
		if (timeLeft != null) {
			// Waits until the batsman's own elapsed-time reckoning, from the delivery's normalized
			// time and clip length, falls to timeLeft or below.
			Until (() => Bat.batsmanCore.GetElapsedTime (Bat.spinBowler, Bat.delivery1.stateDelivery.normalizedTime, Bat.delivery1.stateDelivery.length) <= timeLeft);
			bool on = Bat.shotAllocationDict [Match.deliveryNumber.ToString ()].correctSide == "on";
			// Evaluated as (on == right-handed) == correctSide: an on-side ball to a right-hander
			// with correctSide true gives Right; the same ball to a left-hander gives Left;
			// correctSide false flips either choice.
			Game.Run ("click " + (on == Bat.isBatsmanRightHanded == correctSide ? "Right" : "Left") + "Button");
		}
		return PlayOn ();
	}

	static string PlayOn ()
	{
		// Each flash text seen is appended with a trailing space, unless the string already ends
		// with that text, so one flash held over many polls is counted once.
		string flashes = "";
		Until (() => {
			Text flash = Match.flashTextScript.flashText;
			if (flash.gameObject.activeSelf && !flashes.EndsWith (flash.text + " ")) {
				flashes += flash.text + " ";
			}
			// Play stops at a paused or ended game (timeScale 0), the over-change panel or the
			// save-me panel.
			return Time.timeScale == 0 || FullGameUI.instance.overChangeParent.activeSelf || FullGameUI.instance.saveMePanel.gameObject.activeSelf;
		});
		return flashes;
	}

	[Fact]
	public void TheMatchStartsWithItsTeamsAndObjectivesAndBackLeaves ()
	{
		FromMenu (1);
		// The first six screen lines give the match start banner, the target and level 1's three
		// objectives.
		Assert.Equal (new[] { "MATCH START", "TARGET", "168", "Chase down 168 runs", "Hit 1 boundaries", "Score 7 runs with Mashrafe" }, Game.Show ().Take (6));
		Assert.Equal ("RR RK", Match.playerTeam.shortName + " " + Match.opponentTeam.shortName);
		KitColor kits = KitColor.instance;
		// Team kit textures sit in different material slots: slot 2 for the player team, slot 1
		// for the opponent.
		Assert.Same (kits.teamKitsRighty [0], kits.playerTeam.sharedMaterials [2].mainTexture);
		Assert.Same (kits.teamKitsRighty [5], kits.opponentTeam.sharedMaterials [1].mainTexture);
		Game.Run ("click BackButton", "wait 1");
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void EachTapGivesItsOwnBallBowledByTheOtherTeam ()
	{
		StartScene ();
		// A ball left alone gives no flash text.
		Assert.Equal ("", Ball ());
		Assert.Contains (Match.currentBowlerPlayer, Match.opponentTeam.teamPlayers);
		Assert.Equal ("Early ", Ball (1.2f));
		Assert.Equal ("Late ", Ball (0.03f));
		Assert.Equal ("6 ", Ball (0.6f));
		Assert.Equal ("", Ball (0.45f, false));
		// Five balls, with one six, take 159/3 after 10 overs to 165/3 (10.5).
		Assert.Contains ("165/3 (10.5)", Game.Show ());
		Assert.Equal ("0 0 0 6 0", string.Join (" ", FullGameUI.instance.runsPerBall_UI.Take (5).Select (t => t.text)));
		// 185 − 165 leaves 20 runs; 10.5 overs is 65 balls, and 120 − 65 leaves 55 balls.
		Assert.Equal ("20\nin 55", FullGameUI.instance._3DText.text);
	}

	[Fact]
	public void ABoundaryStreakGoesOnThroughAFourButASixStreakEndsThere ()
	{
		StartScene ();
		// Six, four, six, then a left ball: three boundaries in a row, but the four keeps the two
		// sixes from running together.
		Ball (0.6f);
		Ball (0.45f);
		Ball (0.6f);
		Ball ();
		Assert.True (Match.wasConsecutiveBoundaryCountTargetAchieved (3));
		Assert.False (Match.wasConsecutiveSixCountTargetAchieved (2));
	}

	[Fact]
	public void AfterSixBallsTheScorecardShowsAndTheNextOverIsBowled ()
	{
		StartScene ();
		// Released first, so bowler1 has been set before its name is read.
		Released ();
		string bowler = Match.bowler1.bowlerName;
		for (int i = 0; i < 6; i++) {
			// Six fours add 24 runs, so 159 becomes 183 with 2 of 185 left, matching the scorecard
			// lines checked next.
			Assert.Equal ("4 ", Ball (0.45f));
		}
		Assert.Equal (new[] { "OVER CHANGE", "Mashrafe Mortaza / RHB / 24(6)", "Shahriar Nafees / LHB / 0(0)" }, Game.Show ().Take (3));
		Assert.Contains ("Chase down 185 runs (2 runs left)", Game.Show ());
		Game.Run ("click OverChangeContinueButton");
		Released ();
		Assert.NotEqual (bowler, Match.bowler1.bowlerName);
		Assert.Contains ("*S. NAFEES", Game.Show ());
		Assert.Contains ("183/3 (11.0)", Game.Show ());
	}

	[Fact]
	public void AnOutShowsTheNextBatsmanWhoPlaysOnOnStrike ()
	{
		StartScene ();
		// This 0.2 s tap and the one after the four leaves together add the 2 runs that turn 159
		// into 161.
		Ball (0.2f);
		for (int i = 0; i < 4; i++) {
			Ball ();
		}
		Ball (0.2f);
		Game.Run ("click OverChangeContinueButton");
		Assert.Equal ("LBW ", Ball ());
		Assert.Equal ("W", FullGameUI.instance.runsPerBall_UI [0].text);
		Assert.Contains ("SCORECARD", Game.Show ());
		Game.Run ("click OverChangeContinueButton", "wait 1");
		Assert.Equal (new[] { "ZIAUR RAHMAN", "RIGHT HANDED BATSMAN", "SKIP" }, Game.Show ().Take (3));
		Game.Run ("click SkipButton");
		Released ();
		Assert.Contains ("*ZIAUR RAHMAN", Game.Show ());
		Assert.Contains ("161/4 (11.1)", Game.Show ());
	}

	[Fact]
	public void InLowFormAWrongSideTapIsOut ()
	{
		StartScene ();
		for (int i = 0; i < 4; i++) {
			Ball ();
		}
		// The four leaves drop the batsman's form to 0.2 or below, the condition this test needs
		// before the wrong-side tap.
		Assert.True (Match.player1.startingForm <= 0.2f);
		Assert.Equal ("OUT ", Ball (0.45f, false));
		Assert.Equal (ShotTime.OFFENSIVE_WRONG_SIDE, Bat.myShotTime);
		Assert.True (Match.player1.isOut && Match.hasGameEnded);
	}

	[Fact]
	public void PowerupsFromLevelFiveServeEveryBall ()
	{
		FromMenu (5);
		SwingIndicator swing = FullGameUI.instance.inGameDisplay.GetComponentInChildren<SwingIndicator> (true);
		string[] powerups = { "SuperShotButton", "SwingAssistButton", "BounceAssistButton" };
		Game.Run ("click ContinueButton");
		// Swing assist is used twice, so each power-up is checked to come back, with none active,
		// before the next ball.
		foreach (string used in new[] { "SwingAssistButton", "SuperShotButton", "SwingAssistButton" }) {
			Game.Run ("wait 1");
			Assert.True (!swing.swingIconGO.activeSelf && !Bat.superShotParticles.gameObject.activeSelf && powerups.All (Shows));
			Game.Run ("click " + used);
			Released ();
			Assert.Equal (new[] { used }, powerups.Where (Shows));
			if (used == "SuperShotButton") {
				int runs = Match.teamRuns;
				// With super shot active, even a wrong-side tap scores a six.
				Assert.Equal ("6 ", Ball (0.6f, false));
				Assert.True (Bat.myShotTime == ShotTime.SUPER_SHOT && Bat.superShotParticles.gameObject.activeSelf);
				Assert.Equal (runs + 6, Match.teamRuns);
				continue;
			}
			string side = Match.deliveryStruct [Match.deliveryNumber].swingDirection;
			Assert.True (swing.swingIconGO.activeSelf);
			// A right-swinging ball mirrors the icon (scale x −1); other swings keep scale 1.
			Assert.Equal (side == "right" ? -1 : 1, swing.ballIcon.localScale.x);
			Assert.Same (side == "straight" ? swing.straight_swingAssist : swing.left_swingAssist, swing.ballIconImage.sprite);
			Ball ();
		}
	}

	[Fact]
	public void LevelOneTutorialWaitsForTheCorrectSide ()
	{
		FromMenu (1);
		Game.Run ("click ContinueButton");
		// Polls for the tutorial prompt, since it shows only as the ball comes on.
		Until (() => Game.Show ().Contains ("<size=+20>TAP</size> / to hit left"));
		Assert.DoesNotContain ("SUPER SHOT", Game.Show ());
		Assert.True (Shows ("LeftButton") && !Shows ("RightButton"));
		Game.Run ("wait 3");
		// After the prompt's 3 s, play is frozen until the correct side is tapped.
		Assert.Equal (0, Time.timeScale);
		Game.Run ("click LeftButton");
		Assert.Equal (1, Time.timeScale);
		Assert.True (Bat.correctSidePressed);
		Assert.Equal ("6 ", PlayOn ());
	}

	[Fact]
	public void ALeftHanderOnStrikeMirrorsKitBannersAndCamera ()
	{
		StartScene ();
		KitColor kits = KitColor.instance;
		InvertCamera camera = Camera.main.GetComponent<InvertCamera> ();
		foreach (bool left in new[] { true, false }) {
			// The test expects the first 0.2 s tap to bring a left-hander on strike and the second
			// to bring the right-hander back.
			Ball (0.2f);
			Released ();
			Assert.Equal (left, !Bat.isBatsmanRightHanded);
			Assert.Equal (left, !camera.isRightHanded);
			Assert.Equal (left, StadiumManager.instance.adsLefty [0].activeSelf && !StadiumManager.instance.adsRighty [0].activeSelf);
			Assert.Same ((left ? kits.teamKitsLefty : kits.teamKitsRighty) [3], kits.opponentTeam.sharedMaterials [1].mainTexture);
		}
	}
}
