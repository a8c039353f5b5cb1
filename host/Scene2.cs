// Build index 2, "Arcade-V1": what its scene file holds, and the clip data of its animators.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the match scene. The order is: camera, game managers, stadium, the batsman, bowler,
/// non-striker, keeper and three fielders, then the balls, stumps and trigger boxes, and last the
/// match UI. Anim gives each animator a start state and one state per trigger of the same name.
/// Clip lengths, animation events and start and end positions are added afterwards. Triggers reads
/// a script's private hash fields and keeps only names whose Animator.StringToHash equals one of
/// them. UI needs the batsman and the cutscene manager, so it runs after both exist.
/// </summary>
static class Scene2
{
	// Where the bowled ball starts and ends, along the pitch towards the batsman (at z = 0, the bat's place):
	// the batsman's timing puts the ball at the bat 0.55 (pace) or 0.714 (spin) into the delivery clip.
	static readonly Vector3 paceFrom = new Vector3(0, 0.1f, -2.2f), paceTo = new Vector3(0, 0.1f, 1.8f);
	/// <summary>
	/// The fractions in the comment above assume the ball moves evenly. Pace covers 4 units from
	/// -2.2 and reaches z = 0 after 2.2 / 4 = 0.55 of the clip. Spin covers 4.9 units from -3.5 and
	/// reaches it after 3.5 / 4.9 ≈ 0.714.
	/// </summary>
	static readonly Vector3 spinFrom = new Vector3(0, 0.1f, -3.5f), spinTo = new Vector3(0, 0.1f, 1.4f);
	/// <summary>
	/// paceClip and spinClip are the delivery clip lengths in Ball2, so the ball reaches the bat
	/// about 1.6 s in either way (0.55 × 2.9 ≈ 1.60, 0.714 × 2.25 ≈ 1.61). runUp is the bowler's
	/// delivery state length and release is the time of its ballReleaseMthd event.
	/// </summary>
	const float paceClip = 2.9f, spinClip = 2.25f, runUp = 2f, release = 1.2f;

	// The timing tables as set on the batsman (seconds before the ball reaches the bat, best shot first).
	static readonly float[] fastTable = { 0.868f, 0.322f, 0.072f, 0.062f, 0.04f, 0.06f, 0.05f };
	/// <summary>
	/// Both tables have seven entries, matching currentTiming, and they differ only in their first
	/// two values.
	/// </summary>
	static readonly float[] spinTable = { 0.706f, 0.40f, 0.072f, 0.062f, 0.04f, 0.06f, 0.05f };

	public static void Build()
	{
		Wire.Begin();
		// Made as a bare object because the camera, its controller and both effects share it.
		GameObject cam = Wire.Obj("Main Camera", tag: "MainCamera");
		cam.AddComponent<Camera>();
		CameraController camC = cam.AddComponent<CameraController>();
		cam.AddComponent<InvertCamera>();
		cam.AddComponent<BoxBlur>();
		camC.time2 = 1f;
		camC.time3 = 1.5f;
		camC.damping = 2f;
		Wire.Add<ObtariaPrefabLoader>("ObtariaPrefabLoader").managerPrefabs = Scene0.Managers;
		Wire.Add<SuperGameManager>("SuperGameManager");
		FullGameManager game = Wire.Add<FullGameManager>("FullGameManager");
		game.gameTestingMode = FullGameManager.GameTestingMode.NO_TESTING;
		CricketSimStarter starter = Wire.Add<CricketSimStarter>("CricketSimStarter");
		starter.testHomeTeam = "RR";
		starter.testAwayTeam = "DD";
		Wire.Add<MatchSounds>("MatchSounds");
		Wire.Add<MatchSimulator>("MatchSimulator");
		Wire.Add<DeliverySets>("DeliverySets");
		Wire.Add<PlayerLogoLoader>("PlayerLogoLoader");
		Wire.Add<ShowToast>("ShowToast");
		Wire.Add<LivesManager>("LivesManager");
		StadiumManager stadium = Wire.Add<StadiumManager>("Stadium");
		// A single looping state in each stadium animator: PlayFlame for the flames and
		// CrowdAndFlags for both crowd objects.
		stadium.flameAnimator = Anim(Wire.Obj("Flames", stadium.gameObject), 2f, "PlayFlame");
		stadium.crowdAnimator = new List<Animator> { Anim(Wire.Obj("Crowd1", stadium.gameObject), 2f, "CrowdAndFlags"), Anim(Wire.Obj("Crowd2", stadium.gameObject), 2f, "CrowdAndFlags") };
		Wire.Add<KitColor>("KitColor");

		GameObject players = Wire.Obj("Characters");
		BatsmanController bat = Batsman(players);
		GameObject bowlerGO = Wire.Obj("Bowler", players);
		// The bowler stands at z = -2.2, the pace ball's starting depth.
		bowlerGO.transform.localPosition = new Vector3(0, 0, -2.2f);
		BowlerController bowler = bowlerGO.AddComponent<BowlerController>();
		GameObject bowlerModel = Wire.Obj("BowlerModel", bowlerGO);
		bowlerModel.AddComponent<BowlerAnimEvent>();
		// Idle comes first so the bowler starts there. It is followed by the bowler's triggers
		// that do not begin with a digit; those that do are added next as deliveries.
		bowler.anim = Anim(bowlerModel, 2f, new[] { "Idle" }.Concat(Triggers(bowler).Where(t => !char.IsDigit(t[0]))).ToArray());
		// Each delivery lasts runUp (2 s). playBowlerSound fires at 0.9 s, then ballReleaseMthd at
		// release (1.2 s).
		foreach (string t in Triggers(bowler).Where(t => char.IsDigit(t[0])))
			bowler.anim.AddState(t, t, runUp, Event(0.9f, "playBowlerSound"), Event(release, "ballReleaseMthd"));
		NonStrikerController nonStriker = Wire.Add<NonStrikerController>("NonStriker", players);
		nonStriker.anim = Anim(nonStriker.gameObject, 2f, "Idle", "Incoming", "1_(4101-4190)_RHS", "2_(4201-4290)_LHS");
		WicketkeeperController keeper = Wire.Add<WicketkeeperController>("Wicketkeeper", players);
		GameObject keeperModel = Wire.Obj("WicketkeeperModel", keeper.gameObject);
		keeperModel.AddComponent<WicketkeeperAnimEvent>();
		// The keeper starts in idlePace. Each catch state lasts 2 s and calls showThrowBallMethod
		// 1 s in.
		keeper.anim = Anim(keeperModel, 1f, "idlePace", "idleSpin", "watchShot", "appeal");
		foreach (string t in new[] { "catchLeft", "catchStraight", "catchRight" })
			keeper.anim.AddState(t, t, 2f, Event(1f, "showThrowBallMethod"));
		Fielders3Controller fielders = Wire.Add<Fielders3Controller>("Fielders", players);
		// One array serves both the fielders' states and Ball3's states, so index i means the same
		// outcome in both.
		string[] flights = { "six", "four", "three", "two", "one", "catch" };
		fielders.fielders = Enumerable.Range(1, 3).Select(i => Anim(Wire.Obj("Fielder" + i, fielders.gameObject), 2f, new[] { "idle" }.Concat(flights).ToArray())).ToArray();

		Ball2();
		Ball3 ball3 = Wire.Add<Ball3>("Ball3");
		ball3.anim = Anim(ball3.gameObject, 1f, "idle");
		// flightTimes lines up with flights by index: six 3 s, four 2.5 s, three 3 s, two 2.5 s,
		// one 2 s, catch 2.5 s. Each clipEnded event fires at its clip's last moment.
		float[] flightTimes = { 3f, 2.5f, 3f, 2.5f, 2f, 2.5f };
		// Every flight starts at (0, 0.1, 0) and ends at x = -4 + 2i, y = 3 - 0.5i, z = -6 + i. So
		// six (i = 0) ends at (-4, 3, -6) and catch (i = 5) at (6, 0.5, -1).
		for (int i = 0; i < flights.Length; i++)
			ball3.anim.AddState(flights[i], flights[i], flightTimes[i], Event(flightTimes[i], "clipEnded"))
				.AddMotion(flights[i], new Vector3(0, 0.1f, 0), new Vector3(-4 + 2 * i, 3 - 0.5f * i, -6 + i));
		camC.ball3 = ball3.transform;
		BodyHit1 bodyHit = Wire.Add<BodyHit1>("BodyHitBall");
		bodyHit.gameObject.AddComponent<Rigidbody>();
		// This ball's collider starts disabled, unlike Ball2's, which is created enabled.
		bodyHit.ballCollider = Sphere(bodyHit.gameObject, false);
		bodyHit.anim = Anim(bodyHit.gameObject, 1f, "idle");
		// Drop lasts 0.5 s and ends 0.15 lower and 0.22 further along z. Bounce has a length but
		// no motion.
		bodyHit.anim.AddState("bodyHit", "Drop", 0.5f).AddMotion("Drop", new Vector3(0, 0.1f, 0.08f), new Vector3(0, -0.05f, 0.3f));
		bodyHit.anim.AddState("bounce", "Bounce", 0.5f);
		Stump1 stumps = Wire.Add<Stump1>("Stumps");
		// The middle-stump box below is placed relative to this object, 0.14 along z inside it.
		stumps.transform.localPosition = new Vector3(0, 0, 0.1598518f);
		stumps.anim = Anim(stumps.gameObject, 1f, "idle", "dislodgeOff", "cartwheelOff", "dislodgeMiddle");
		bat.stumpColliderObject = Box("middlestumpCollider", stumps.gameObject, "Stumps", new Vector3(0, 0.1f, 0.14f), new Vector3(0.1f, 0.3f, 0.08f));
		// The three boxes have no parent. WKTrigger spans z 0.45 to 0.55 and ShotMiss spans 0.65
		// to 0.85, both past the bat at z = 0 and short of either delivery's end (1.4 spin, 1.8
		// pace).
		Box("Pitch", null, "Pitch", new Vector3(0, -0.01f, -1), new Vector3(2, 0.02f, 6));
		Box("WKTrigger", null, "WKTrigger", new Vector3(0, 0.1f, 0.5f), new Vector3(0.4f, 0.4f, 0.1f));
		Box("ShotMiss", null, "ShotMiss", new Vector3(0, 0.1f, 0.75f), new Vector3(0.4f, 0.4f, 0.2f));
		CutsceneManager cutscene = Wire.Add<CutsceneManager>("CutsceneManager");
		cutscene.batsman = bat.gameObject;
		cutscene.nonStriker = nonStriker.gameObject;
		cutscene.characterControllersParent = players;
		cutscene.outgoingIncomingObject = Wire.Obj("OutgoingIncoming");
		// Runs after the cutscene's fields are set, because its skip button is bound to this same
		// cutscene manager.
		UI(bat, cutscene);
		Wire.Fill(("teamLogos", 8), ("playerImages", 11), ("bowlerImages", 2), ("LivesManager.energyTimer", -1),
			("superShotSpritesActive", 2), ("superShotSpritesNormal", 2), ("swingAssistSpritesActive", 2), ("swingAssistSpritesNormal", 2),
			("gameOverMessages", 3), ("leaderboardType_Toggles", 3), ("leaderboardType_Image", 3), ("leaderboardType_Selected", 3),
			("leaderboardType_Unselected", 3), ("starHolders_CT", 3), ("dummyCrossTick", 3), ("starHolders", 3),
			("stadiums", 12), ("adsRighty", 2), ("adsLefty", 2), ("plakcAds", 2), ("teamKitsRighty", 8), ("teamKitsLefty", 8),
			("heads_Striker", 2), ("heads_NonStriker", 2), ("hairSyleObjects_Batsman", 6), ("hairSyleObjects_NonStriker", 6),
			("hairSyleObjects_Bowler", 6), ("moustacheObjects_Batsman", 1), ("moustacheObjects_NonStriker", 1), ("moustacheObjects_Bowler", 1),
			("beardObjects_Batsman", 1), ("beardObjects_NonStriker", 1), ("beardObjects_Bowler", 1), ("crowdChatterClips", 2));
	}

	// The batsman: his animated model (the body collider moves with it when he plays a shot), the bat's place
	// in front of it, and the timing tables.
	static BatsmanController Batsman(GameObject players)
	{
		BatsmanController bat = Wire.Add<BatsmanController>("Batsman", players);
		// The model is named from this field just below, so the name the script holds and the
		// object's name match.
		bat.batsmanObjectName = "BatsmanModel";
		GameObject model = Wire.Obj(bat.batsmanObjectName, bat.gameObject);
		var clips = new RuntimeAnimatorController();
		// The unnamed first state makes Idle the start. triggerTap and Idle both return to Idle,
		// and Outgoing runs 3 s.
		clips.AddState(null, "Idle", 1f).AddState("triggerTap", "Idle", 1f).AddState("Idle", "Idle", 1f).AddState("Outgoing", "Outgoing", 3f);
		clips.AddMotion("Idle", Vector3.zero, Vector3.zero);
		// The extra names count only where their hash equals one of the batsman's hash fields.
		// Idle and Outgoing are excluded because the states above already have them.
		foreach (string shot in Triggers(bat, "56_1_(2800-2835)On", "85__(5510-5590)", "86__(5600-5620)", "87__(5700-5740)", "88__(5800-5840)",
			"89__(5900-5930)", "90__(5950-5990)", "93_1_(4450-4485)", "94_9_(4800-4800)", "95_1_(5000-5035)", "96_1_(5295-5330)", "97_10_(5515-5550)", "ViratKiss").Except(new[] { "Idle", "Outgoing" }))
			clips.AddState(shot, shot, 1f).AddMotion(shot, new Vector3(0.5f, 0, 0), new Vector3(0.5f, 0, 0));
		bat.anim = model.AddComponent<Animator>();
		bat.anim.runtimeAnimatorController = clips;
		// The same controller goes in both slots, so switching between them changes nothing.
		bat.animControllers = new[] { clips, clips };
		// The bat box sits on the batsman, not the model, so it stays at z = 0 while a shot moves
		// the model.
		bat.ballBatCollideObject = Box("BatCollider", bat.gameObject, "Bat", new Vector3(0, 0.1f, 0), new Vector3(0.3f, 0.3f, 0.12f));
		bat.bodyColliderObject = Box("BodyCollider", model, "Body", new Vector3(0, 0.1f, 0.16f), new Vector3(0.3f, 0.3f, 0.12f));
		// Each array gets its own copy, so a change the script makes to one leaves the others and
		// the static tables untouched.
		bat.fastTiming = (float[])fastTable.Clone();
		bat.fastPowerupTiming = (float[])fastTable.Clone();
		bat.spinTiming = (float[])spinTable.Clone();
		bat.spinPowerupTiming = (float[])spinTable.Clone();
		bat.currentTiming = new float[7];
		Wire.Place(bat, model, "faces:2");
		return bat;
	}

	// The bowled ball: its clip for every delivery the batsman's shot table knows, pace or spin by its number.
	static void Ball2()
	{
		GameObject ball = Wire.Obj("Ball2");
		// The ball waits at the pace start, and idle holds it there.
		ball.transform.localPosition = paceFrom;
		ball.AddComponent<Rigidbody>();
		DeliveryController delivery = ball.AddComponent<DeliveryController>();
		delivery.ballCollider = Sphere(ball, true);
		ball.AddComponent<BallColliderDetect>().ball2 = ball;
		delivery.anim = Anim(ball, 1f, "idle");
		delivery.anim.AddMotion("idle", paceFrom, paceFrom);
		// Each key must parse as an integer, or int.Parse throws and the build stops.
		foreach (string key in new BatsmanCore().GetShotAllocationDictionary().Keys)
		{
			// The last two digits choose the kind: key 4120 leaves 20, so spin; key 4175 leaves
			// 75, so pace.
			bool spin = int.Parse(key) % 100 < 50;
			delivery.anim.AddState("delivery" + key, "delivery" + key, spin ? spinClip : paceClip)
				.AddMotion("delivery" + key, spin ? spinFrom : paceFrom, spin ? spinTo : paceTo);
		}
	}

	// The match screens on the game canvas.
	static void UI(BatsmanController bat, CutsceneManager cutscene)
	{
		GameObject canvas = Wire.Canvas("GameCanvas");
		FullGameUI ui = canvas.AddComponent<FullGameUI>();
		// Added with no parent, unlike the screens on the canvas.
		ui._3DText = Wire.Add<TextMeshPro>("3DText");
		ui.FullGameUIPanel = canvas;

		GameObject start = ui.matchStartParent = Wire.Obj("MatchStart", canvas, active: false);
		MatchStart_UI startUI = start.AddComponent<MatchStart_UI>();
		Wire.Label("MatchStartTitle", start, "MATCH START");
		startUI.targetText = Wire.Label("TargetText", start, "TARGET");
		Wire.Place(startUI, start, "targetValue");
		Wire.Place(ui, start, "objectivesCareer", "objectivesChallenger");
		Wire.Place(startUI, ui.objectivesCareer, "objectives:3");
		// Only the match-start objectives show the gutter and nothing else; Mid and GameOver set
		// more flags on theirs.
		foreach (Objectives_C o in startUI.objectives) o.showGutter = true;
		Wire.Button("ContinueButton", start, "CONTINUE", startUI.onClickContinue);
		Wire.Button("BackButton", start, "BACK", startUI.onCLickBack);
		// One canvas group is shared by FullGameUI, MatchStart_UI and later GameOver_UI.
		ui.screenTransitionPanel = startUI.screenTransitionPanel = Wire.Add<CanvasGroup>("ScreenTransition", canvas, active: false);

		GameObject inGame = ui.inGameDisplay = Wire.Obj("InGameDisplay", canvas, active: false);
		Wire.Place(ui, inGame, "leftTopLabel", "score_UI", "bowlerType", "runsPerBall_UI:6", "rightTopLabel", "rightTopData", "rightBotLabel", "rightBotData");
		PauseMenu_UI pause = Wire.Add<PauseMenu_UI>("PauseMenu", canvas, active: false);
		// The pause button is in the in-game display, and the menu it opens is a hidden sibling on
		// the canvas.
		pause.pauseButton = Wire.Button("PauseButton", inGame, "PAUSE", ui.OnPause);
		TutorialManager tutorial = Wire.Add<TutorialManager>("Tutorial", canvas);
		// The batsman's left and right inputs are also stored on the tutorial.
		tutorial.leftButton = Wire.Button("LeftButton", inGame, "LEFT", bat.UI_Left).gameObject;
		tutorial.rightButton = Wire.Button("RightButton", inGame, "RIGHT", bat.UI_Right).gameObject;
		tutorial.TutorialParent = Wire.Obj("TutorialPanel", tutorial.gameObject, active: false);
		Wire.Place(tutorial, tutorial.TutorialParent, "instructionTextField", "instructionBox", "arrowImage", "rippleParent");
		Wire.Button("SimulateButton", inGame, "SIMULATE", ui.onClickSimulateMatch);
		PowerupManager_UI powerups = Wire.Add<PowerupManager_UI>("Powerups", inGame);
		SwingIndicator swing = Wire.Add<SwingIndicator>("SwingIndicator", powerups.gameObject);
		BounceIndicator1 bounce = Wire.Add<BounceIndicator1>("BounceIndicator", powerups.gameObject);
		// One button is stored on both the batsman and the powerup manager, and its click goes to
		// the batsman.
		bat.superShotButton = powerups.superShotButton = Wire.Button("SuperShotButton", powerups.gameObject, "SUPER SHOT", bat.UI_ActivateSuperShot);
		Wire.Place(bat, bat.superShotButton.gameObject, "superShotCount", "batsmanImage", "superShotBG", "superShotIcon", "timingBallsLeftText");
		swing.swingAssistButton = powerups.swingAssistButton = Wire.Button("SwingAssistButton", powerups.gameObject, "SWING ASSIST", swing.activateSwingAssist);
		powerups.bounceAssistButton = Wire.Button("BounceAssistButton", powerups.gameObject, "BOUNCE ASSIST", bounce.activateBounceIndicator);
		Wire.Add<FormControl>("Form", inGame);
		FlashText flash = Wire.Add<FlashText>("FlashText", inGame);
		flash.flashText = Wire.Add<Text>("FlashTextLabel", flash.gameObject, active: false);

		GameObject over = ui.overChangeParent = Wire.Obj("OverChange", canvas, active: false);
		OverChange_UI overUI = over.AddComponent<OverChange_UI>();
		Wire.Place(overUI, over, "panelHeading", "playerTeamName", "opponentTeamName", "player1Details", "player2Details", "bowlerDetails", "objectivesCareerGO");
		Wire.Place(overUI, overUI.objectivesCareerGO, "objectives:3");
		Mid(overUI.objectives);
		Wire.Place(ui, over, "playerTeamName_OCUI", "opponentTeamName_OCUI", "overs_OCUI", "target_OCUI", "score_OCUI", "teamSheetParent", "bowlerBatsmanDetailsParent", "firstScreenParent");
		Wire.Button("OverChangeContinueButton", over, "CONTINUE", overUI.OnClickContinue);

		Wire.Place(pause, pause.gameObject, "objectivesCareerGO");
		Wire.Place(pause, pause.objectivesCareerGO, "objectives:3");
		Mid(pause.objectives);
		Wire.Button("ResumeButton", pause.gameObject, "RESUME", pause.onResume);
		Wire.Button("QuitButton", pause.gameObject, "QUIT", pause.onQuitMatch);
		Wire.Toggle("SoundToggle", pause.gameObject, "SOUND", pause.onToggleSound);
		Wire.Toggle("MusicToggle", pause.gameObject, "MUSIC", pause.onToggleMusic);

		GameObject cut = ui.cutsceneUI = Wire.Obj("CutsceneUI", canvas, active: false);
		Wire.Place(cutscene, cut, "batsmanName", "battingStyle");
		Wire.Button("SkipButton", cut, "SKIP", cutscene.skipCutscene);

		SaveMe_UI saveMe = Wire.Cover(Wire.Obj("SaveMe", canvas, active: false)).AddComponent<SaveMe_UI>();
		saveMe.gameObject.AddComponent<CanvasGroup>();
		Wire.Label("SaveMeTitle", saveMe.gameObject, "SAVE ME");
		Wire.Place(saveMe, saveMe.gameObject, "totalMedalCountText", "requiredMedalCountText");
		// Created with no label text.
		saveMe.consumeMedalButton = Wire.Button("UseCoinsButton", saveMe.gameObject, null, saveMe.extraLifeConsumeMedal);
		saveMe.watchVideoButton = Wire.Button("SaveMeVideoButton", saveMe.gameObject, "WATCH VIDEO", saveMe.extraLifeConsumeRewardedAd);
		saveMe.acceptDefeat = Wire.Button("AcceptDefeatButton", saveMe.gameObject, "NO THANKS", saveMe.extraLifeAcceptDefeat);
		// Drawn over the panel's buttons; each button's click event switches it on beside its handler.
		saveMe.secondClickBlocker = Wire.Cover(Wire.Obj("SecondClickBlocker", saveMe.gameObject, active: false));
		foreach (Button b in new[] { saveMe.consumeMedalButton, saveMe.watchVideoButton, saveMe.acceptDefeat })
			b.onClick.AddListener(() => saveMe.secondClickBlocker.SetActive(true));

		// Shares the same transition panel as FullGameUI and MatchStart_UI.
		GameOver(canvas).screenTransitionPanel = ui.screenTransitionPanel;
		// The same out-of-energy popup as the menu scene.
		Scene1.OutOfResource(canvas);
		ui.wrongOneNotification = Wire.Add<Text>("WrongOneNotification", canvas, active: false);
		ui.powerupNotifierHolder = Wire.Add<Image>("PowerupNotifier", canvas, active: false);
		ui.powerupNotifierCG = ui.powerupNotifierHolder.gameObject.AddComponent<CanvasGroup>();
	}

	static GameOver_UI GameOver(GameObject canvas)
	{
		GameOver_UI over = Wire.Add<GameOver_UI>("GameOver", canvas, active: false);
		GameObject panel = over.gameObject;
		over.gameOverNotification = Wire.Obj("GameOverNotification", panel);
		over.gameOverImage = Wire.Add<Image>("GameOverImage", over.gameOverNotification).rectTransform;
		over.rewardsScreen = Wire.Add<CanvasGroup>("Rewards", panel, active: false);
		GameObject rewards = over.rewardsScreen.gameObject;
		Wire.Label("CoinsLabel", rewards, "COINS");
		Wire.Place(over, rewards, "coinValue");
		Wire.Label("EnergyLabel", rewards, "ENERGY");
		Wire.Place(over, rewards, "energyValue");
		Wire.Label("RunsLabel", rewards, "RUNS");
		Wire.Place(over, rewards, "runsValue");
		Wire.Label("StrikeRateLabel", rewards, "STRIKE RATE");
		Wire.Place(over, rewards, "strikeRateValue", "objectivesGO", "leaderboardGO", "championsTrophyGO");
		Wire.Place(over, over.objectivesGO, "objectives:3");
		Wire.Place(over, over.leaderboardGO, "leaderboardType_Toggles:3", "leaderboardType_Image:3");
		// The game over objectives show only ticks, coloured by completion, with the gutter on.
		foreach (Objectives_C o in over.objectives) o.showGutter = o.showOnlyTicks = o.showCompletionStatusInColor = true;
		// The three ticks start stacked 60 apart at x = -200. They end in an arch, the middle one
		// highest at (0, 220) and the outer two at (±80, 200).
		over.startPositions_Ticks = new[] { new Vector3(-200, 0, 0), new Vector3(-200, -60, 0), new Vector3(-200, -120, 0) };
		over.endPositions_Ticks = new[] { new Vector3(-80, 200, 0), new Vector3(0, 220, 0), new Vector3(80, 200, 0) };
		over.minusOneEnergy_Career = Wire.Rect("MinusOneEnergy", panel, Vector2.zero);
		over.minusOneEnergyCG_Career = over.minusOneEnergy_Career.gameObject.AddComponent<CanvasGroup>();
		Wire.Label("MinusOneText", over.minusOneEnergy_Career.gameObject, "-1");
		// Replay is stored on the script; home is only wired to its handler.
		over.replayButton = Wire.Button("ReplayButton", rewards, "REPLAY", over.OnClickReplayLevelWrapper);
		Wire.Button("HomeButton", rewards, "HOME", over.onClickBackHome);
		return over;
	}

	// Objectives on the screens shown during play: with ticks, progress and colour.
	static void Mid(List<Objectives_C> objectives)
	{
		foreach (Objectives_C o in objectives) o.showGutter = o.showCompletionStatus = o.showCompletionStatusInColor = true;
	}

	// The animator triggers a script sets: the names behind its hash fields (checked against their values).
	static IEnumerable<string> Triggers(MonoBehaviour script, params string[] extra)
	{
		// Only private instance int fields whose names begin with "hash" count.
		FieldInfo[] fields = script.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
			.Where(f => f.FieldType == typeof(int) && f.Name.StartsWith("hash")).ToArray();
		var hashes = new HashSet<int>(fields.Select(f => (int)f.GetValue(script)));
		// The regex rebuilds a clip name from the field name after "hash": 56_1_2800_2835_On
		// becomes 56_1_(2800-2835)On. Other names pass unchanged. A name, from a field or extra,
		// is kept only if its hash equals some field's value, and Distinct removes repeats.
		return fields.Select(f => Regex.Replace(f.Name.Substring(4), @"^(\d+_\d+)_(\d+)_(\d+)_(On|Off)$", "$1_($2-$3)$4"))
			.Concat(extra).Where(n => hashes.Contains(Animator.StringToHash(n))).Distinct();
	}

	// An animator on go whose triggers each enter the state of the same name; the first is where it starts.
	static Animator Anim(GameObject go, float length, params string[] states)
	{
		// The unnamed first state makes states[0] the start. An empty states array throws here.
		Animator a = go.AddComponent<Animator>();
		a.AddState(null, states[0], length);
		// The first state also gets its own trigger, because the loop includes it.
		foreach (string s in states) a.AddState(s, s, length);
		return a;
	}

	static AnimationEvent Event(float time, string method) => new AnimationEvent { time = time, functionName = method };

	/// <summary>
	/// Every box is a trigger collider with the given tag and local position.
	/// </summary>
	static GameObject Box(string name, GameObject parent, string tag, Vector3 position, Vector3 size)
	{
		BoxCollider box = Wire.Add<BoxCollider>(name, parent, tag);
		box.transform.localPosition = position;
		box.size = size;
		box.isTrigger = true;
		return box.gameObject;
	}

	/// <summary>
	/// Every sphere is a 0.02-radius trigger; on decides whether it starts enabled.
	/// </summary>
	static SphereCollider Sphere(GameObject go, bool on)
	{
		SphereCollider s = go.AddComponent<SphereCollider>();
		s.radius = 0.02f;
		s.isTrigger = true;
		s.enabled = on;
		return s;
	}
}
