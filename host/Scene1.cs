// Build index 1, "MainMenu": what its scene file holds.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

/// <summary>
/// Builds the main menu. It first adds the scene's scripts, then puts on one canvas a top bar, the
/// menu, the career level map and the match-details, settings, exit and out-of-energy panels. The
/// bar, the map and the panels are created with active: false. Scripts are linked by direct field
/// assignment and by button handlers bound to the instances made here, so a click reaches the
/// object this build created. OutOfResource is public so the match scene can add the same popup.
/// </summary>
static class Scene1
{
	public static void Build()
	{
		Wire.Begin();
		Wire.Add<Camera>("Main Camera", tag: "MainCamera");
		Wire.Add<ObtariaPrefabLoader>("ObtariaPrefabLoader").managerPrefabs = Scene0.Managers;
		// Leads to build index 2, registered in Setup as Arcade-V1.
		Wire.Add<SceneLoader>("SceneLoader").nextSceneNumber = 2;
		Wire.Add<ObjectEnablerDisabler>("ObjectEnablerDisabler");
		Wire.Add<PlayerLogoLoader>("PlayerLogoLoader");
		Wire.Add<ShowToast>("ShowToast");
		// Kept in a variable so its energyTimer can be set to the bar's timer text below.
		LivesManager lives = Wire.Add<LivesManager>("LivesManager");
		Wire.Add<MainMenu_M>("MainMenu_M");
		GameObject canvas = Wire.Canvas("MenuCanvas");

		GameObject bar = Wire.Obj("TopBar", canvas, active: false);
		bar.AddComponent<TopBar_M>();
		TopBar_C barC = bar.AddComponent<TopBar_C>();
		barC.coinCount = Wire.Add<TextMeshProUGUI>("CoinCount", bar);
		barC.energyCount = Wire.Add<TextMeshProUGUI>("EnergyCount", bar);
		barC.timerHolder = Wire.Rect("TimerHolder", bar, new Vector2(-34, 0), active: false);
		// One text is assigned to both the bar and LivesManager, so both scripts write to the same
		// label.
		barC.energyTimer = lives.energyTimer = Wire.Add<TextMeshProUGUI>("EnergyTimer", barC.timerHolder.gameObject);

		GameObject menu = Wire.Obj("MainMenu", canvas);
		MainMenu_C menuC = menu.AddComponent<MainMenu_C>();
		Wire.Button("CareerButton", menu, "CAREER", menuC.ShowCareerModeMap);
		Wire.Button("SettingsButton", menu, "SETTINGS", menuC.OpenSettings);
		// The lambdas read SocialManager.instance when the button is tapped, not while the scene
		// is built.
		Wire.Button("LeaderboardButton", menu, "LEADERBOARD", () => SocialManager.instance.ShowNativeLeaderboard());
		Wire.Button("AchievementsButton", menu, "ACHIEVEMENTS", () => SocialManager.instance.ShowNativeAchievemnets());

		GameObject map = Wire.Obj("LevelMap", canvas, active: false);
		LevelManager_M mapM = map.AddComponent<LevelManager_M>();
		LevelManager_C mapC = map.AddComponent<LevelManager_C>();
		HorizontalScrollSnap snap = mapC.horzScrollSnap = Wire.Add<HorizontalScrollSnap>("ScrollSnap", map);
		snap.OnSelectionPageChangedEvent.AddListener(mapC.OnPageChange);
		// There is one map page for each entry. Page p holds levels from starts[p] up to one
		// before starts[p + 1], and the last page runs up to 55.
		int[] starts = ObtariaConfig.PAGE_START_LEVELS;
		mapC.levelMapPages = new RectTransform[starts.Length];
		mapM.levelIcon_M = new List<LevelIcon_M>();
		for (int p = 0; p < starts.Length; p++)
		{
			mapC.levelMapPages[p] = Wire.Rect("Page" + (p + 1), snap.gameObject, Vector2.zero);
			// Example: with starts {1, 11}, the first page holds levels 1 to 10 and the second
			// holds levels 11 to 55.
			for (int n = starts[p]; n < (p + 1 < starts.Length ? starts[p + 1] : 56); n++)
			{
				LevelIcon_M icon = Wire.Add<LevelIcon_M>("Level" + n, mapC.levelMapPages[p].gameObject);
				// The icon's number, lock and star images; the lock and stars as texts `show` prints.
				icon.levelNumberText = Wire.Add<TextMeshProUGUI>("LevelNumber", icon.gameObject);
				icon.lockIcon = Wire.Label("Lock", icon.gameObject, "locked").gameObject;
				icon.stars = new GameObject[3];
				for (int s = 0; s < 3; s++) icon.stars[s] = Wire.Label("Star" + (s + 1), icon.gameObject, "*").gameObject;
				// With i = n - starts[p], icons fill a five-column grid: column i % 5 gives x from
				// -400 to 400 in steps of 200, and row i / 5 gives y = 100 - 200 * row. The
				// seventh icon on a page (i = 6) lands at (-200, -100).
				icon.GetComponent<RectTransform>().anchoredPosition = new Vector2(-400 + 200 * ((n - starts[p]) % 5), 100 - 200 * ((n - starts[p]) / 5));
				// Each icon is named Level plus its number, so `click LevelN` reaches this handler
				// whenever the icon is active and not covered.
				icon.gameObject.AddComponent<Button>().onClick.AddListener(icon.OnClickLevelIcon);
				mapM.levelIcon_M.Add(icon);
			}
		}
		mapC.viratIcon = Wire.Rect("PlayerIcon", map, Vector2.zero);
		mapC.rippleParent = Wire.Rect("Ripple", map, Vector2.zero);
		// The page arrows call the scroll snap directly, and OnPageChange hears the result through
		// the listener added above.
		mapC.nextButton = Wire.Button("NextPageButton", map, ">", snap.NextScreen);
		mapC.previousButton = Wire.Button("PreviousPageButton", map, "<", snap.PreviousScreen);
		mapC.backButton = Wire.Button("MapBackButton", map, "BACK", mapC.CloseCareerModeMap);
		// Only its handler is wired, because LevelManager_C has no field for this button.
		Wire.Button("UnlockAllButton", map, "UNLOCK ALL", mapC.CheatUnlockAllLevels);
		mapC.lockedMsg = Wire.Rect("LockedMessage", map, Vector2.zero);
		// The canvas group is stored on the script as lockedMsgRt.
		mapC.lockedMsgRt = mapC.lockedMsg.gameObject.AddComponent<CanvasGroup>();
		Wire.Label("LockedText", mapC.lockedMsg.gameObject, "LOCKED");

		GameObject details = Wire.Cover(Wire.Obj("MatchDetails", canvas, active: false));
		MatchDetails_C detC = details.AddComponent<MatchDetails_C>();
		details.AddComponent<MatchDetails_M>();
		detC.minusOneEnergy_Career = Wire.Rect("MinusOneEnergy", details, Vector2.zero);
		detC.minusOneEnergyCG_Career = detC.minusOneEnergy_Career.gameObject.AddComponent<CanvasGroup>();
		Wire.Label("MinusOneText", detC.minusOneEnergy_Career.gameObject, "-1");
		Wire.Button("PlayButton", details, "PLAY", detC.StartMatchWrapper);
		Wire.Button("DetailsBackButton", details, "BACK", detC.CloseMatchDetails);

		GameObject settings = Wire.Cover(Wire.Obj("Settings", canvas, active: false));
		Settings_C setC = settings.AddComponent<Settings_C>();
		settings.AddComponent<Settings_M>();
		// A click on a toggle flips isOn; the handler given here receives that change.
		Wire.Toggle("SoundToggle", settings, "SOUND", setC.onToggleSound);
		Wire.Toggle("MusicToggle", settings, "MUSIC", setC.onToggleMusic);
		Wire.Button("SettingsCloseButton", settings, "CLOSE", setC.OnCloseSettings);

		GameObject exit = Wire.Cover(Wire.Obj("ExitConfirmation", canvas, active: false));
		ExitConfirmation_C exitC = exit.AddComponent<ExitConfirmation_C>();
		Wire.Label("ExitText", exit, "Do you want to quit?");
		Wire.Button("QuitYesButton", exit, "YES", exitC.OnClickQuit);
		Wire.Button("QuitNoButton", exit, "NO", exitC.OnClickGoBack);

		OutOfResource(canvas);
		Wire.Add<ScreenTransition>("ScreenTransition", canvas);
		Wire.Fill(("PlayerLogoLoader.teamLogos", 8), ("playerImages", 11), ("bowlerImages", 2), ("playlist", 2),
			("MatchDetails_C.objectives", 3));
	}

	// The out-of-energy popup, in both scenes.
	public static OutOfResource_C OutOfResource(GameObject canvas)
	{
		// The caller gets the popup's script back; the call in MainMenu's Build discards it.
		GameObject popup = Wire.Cover(Wire.Obj("OutOfResource", canvas, active: false));
		OutOfResource_C c = popup.AddComponent<OutOfResource_C>();
		c.message = Wire.Add<TextMeshProUGUI>("OutOfResourceMessage", popup);
		c.watchVideoButton = Wire.Button("WatchVideoButton", popup, "WATCH VIDEO", c.WatchVideoForReward);
		Wire.Button("OutOfResourceCloseButton", popup, "CLOSE", c.CloseOutOfResource);
		return c;
	}
}
