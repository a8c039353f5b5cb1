/*
 * Boots a match scene: it hides the UI, waits for prefabs and save data to finish loading, and
 * builds an in-memory table of eight teams with their player lists. It then picks the teams and
 * level, either from the saved level selection or from inspector test keys plus a hard-coded
 * level. StartNewGame records those choices, hands UI references to the screen manager and
 * initialises the scene controllers in dependency order. It then fades the screen in and, after
 * the opening camera delay, starts the simulation. The team table is filled only in
 * SetupActualTeams, so the lookup helpers work only after Start has called it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CricketSimStarter : MonoBehaviour {
	[Header ("Testing")]
	public string testHomeTeam;
	public string testAwayTeam;

	/// <summary>
	/// Set in Awake so other scripts can reach this starter; a later instance in the same scene
	/// replaces the earlier one.
	/// </summary>
	public static CricketSimStarter instance;

	/// <summary>
	/// Overwritten by StartNewGame with the teams and level actually in play, so values set here in
	/// the inspector do not survive startup.
	/// </summary>
	public TeamDef playerTeam;
	public TeamDef opponentTeam;
	public LevelDef simLevel;

	/// <summary>
	/// Scene references assigned in the inspector. StartNewGame calls Init on many of them, so an
	/// unassigned one throws NullReferenceException during startup.
	/// </summary>
	public FullGameManager fullGameManager;
	public FullGameUI fullGameUI;
	public BatsmanController batsmanController;
	public BowlerController bowlerController;
	public WicketkeeperController wicketkeeperController;
	public Fielders3Controller fieldersController;
	public CameraController cameraController;
	public NonStrikerController nonStrikerController;
    public DeliveryController deliveries;
    public DeliverySets deliverySets;

    public Ball3 ball3;
    public BallColliderDetect ballColliderDetect;
    public Stump1 stumps;
    public BodyHit1 bodyHit;
    public InvertCamera invertCameraScript;
    public StadiumManager stadiumManager;
    public KitColor kitColor;
    public TutorialManager tutorialManager;
    public LivesManager livesManager;
    public CutsceneManager cutsceneManager;
    public OverChange_UI overChange_UI;
    public PauseMenu_UI pauseMenu_UI;
    public GameOver_UI gameOver_UI;
    public SaveMe_UI saveMe_UI;

    public OutOfResource_C outOfResource_C;

    /// <summary>
    /// Maps a short team code to its TeamDef; it stays null until SetupActualTeams runs in Start.
    /// </summary>
    Dictionary<string, TeamDef> bplTeamsDictionary;


    void Awake () {
		instance = this;

	}

	IEnumerator Start () {
        //enabling FullGameUI.darkScreen image at this moment to hide whole UI during load time
        fullGameUI.ShowDarkScreen ();

		// Both flags are static and set elsewhere. WaitUntil re-checks them once per frame, and
		// nothing below runs until both are true, since the saved level selection is read further
		// down.
		yield return new WaitUntil (() => ObtariaPrefabLoader.finishedLoadingPrefabs && PlayerDataManager.finishedLoadingSaveData);
		ObtariaUtils.Log ("Finished Loading all Prefabs and Player Data");

		// Must precede every team lookup below, because the dictionary does not exist before this
		// call.
		SetupActualTeams ();

		PlayerDataManager playerDataManager = null;
        // Found by tag, so if the scene has no object with that tag, playerDataManager stays null
        // and the simulated level below is used.
        GameObject playerDataManagerObject = GameObject.FindGameObjectWithTag("PlayerDataManager");//PlayerDataManager
		if (playerDataManagerObject != null) {
			playerDataManager = playerDataManagerObject.GetComponent<PlayerDataManager> ();
		}

		if (playerDataManager != null) {
			// The saved selection is used only when the active scene's build index differs from
			// the stored starting scene number. For example, a stored 2 with this scene at index 2
			// falls through to the simulated level.
			if (playerDataManager.startingSceneNumber != SceneManager.GetActiveScene ().buildIndex) {
				Debug.LogWarning ("Running with Selected Level");
				StartCoroutine (StartNewGame (getPlayerTeam (playerDataManager.selectedLevel), getOpponentTeam (playerDataManager.selectedLevel), playerDataManager.selectedLevel));
				// Ends Start here so the simulated game below is not started as well.
				yield break;

			}
		}

		Debug.LogWarning ("Running with simulated Level");
		// Fallback match built from the inspector test keys and a fixed level definition whose
		// constructor arguments go straight to LevelDef.
		StartCoroutine (StartNewGame (bplTeamsDictionary [testHomeTeam], bplTeamsDictionary [testAwayTeam], new LevelDef (2, MatchCategory.T20, ObjectiveType.RUN_TARGET, 185, ObjectiveType.CONSECUTIVE_BOUNDARY_COUNT, 2, ObjectiveType.SCORE_WITH_OTHERS, -1,
			"Match 1", "RR", "DD", 20, 10, 0, 159, 10, 3, 2008, "Sunday 20th April 2008", true, "After a disastrous debut in the competition, RCB badly needs a victory to get the fans back on their side. Mumbai, led by the little master, have posted a fighting 166.", true)));
	}

	/// <summary>
	/// Parameters shadow the fields of the same name, hence the this. assignments. Order matters:
	/// batsmanController is initialised before the stadium and camera, which both receive it, and
	/// fullGameUI is initialised only after fullGameManager.
	/// </summary>
	IEnumerator StartNewGame (TeamDef playerTeam, TeamDef opponentTeam, LevelDef simLevel) {
		this.playerTeam = playerTeam;
		this.opponentTeam = opponentTeam;
		this.simLevel = simLevel;

        // Hands this scene's UI objects to ScreenManager so its references point at the instances
        // in the current scene.
        ScreenManager.instance.UpdateAllControllerReferences_Scene2(fullGameUI, pauseMenu_UI, gameOver_UI, cutsceneManager, overChange_UI, saveMe_UI);
        batsmanController.Init ();
		// Goes through the static StadiumManager.instance rather than the stadiumManager field.
		StadiumManager.instance.Init (batsmanController);
		cameraController.Init (batsmanController);
		deliverySets.Init (fullGameManager);
		overChange_UI.Init (simLevel, fullGameManager);
		pauseMenu_UI.Init (simLevel);
        // gameOver_UI and outOfResource_C each receive the other as an argument, so both are set
        // up back to back here.
        gameOver_UI.Init(simLevel, livesManager, outOfResource_C);
        outOfResource_C.Init(livesManager, gameOver_UI);

        // Receives both teams and the level as parameters rather than reading the fields.
        kitColor.Init (playerTeam, opponentTeam, simLevel);

		tutorialManager.Init (pauseMenu_UI);

		fullGameManager.Init ();
		fullGameUI.Init ();
		fullGameUI.FadeOutScreen ();

		// Waits GAME_START_CAM_TIME seconds for the opening camera while the screen fades, then
		// shows the match start screen.
		yield return new WaitForSeconds (ObtariaConfig.GAME_START_CAM_TIME);
		fullGameUI.StartSimulation ();

	}


	/// <summary>
	/// Rebuilds the team table from scratch. A new dictionary is created on each call, so repeated
	/// calls never hit Dictionary.Add's ArgumentException for a duplicate key. Each key equals the
	/// code passed as the TeamDef's second argument.
	/// </summary>
	void SetupActualTeams () {
		bplTeamsDictionary = new Dictionary<string, TeamDef> ();

        bplTeamsDictionary.Add ("RR", new TeamDef ("Rangpur Riders", "RR"));
		bplTeamsDictionary.Add ("CHV", new TeamDef ("Chittagong Vipers", "CHV"));
		bplTeamsDictionary.Add ("COV", new TeamDef ("Comilla Viceroys", "COV"));
		bplTeamsDictionary.Add ("DD", new TeamDef ("Dhaka Dynamos", "DD"));
		bplTeamsDictionary.Add ("KHT", new TeamDef ("Khulna Tigers", "KHT"));
		bplTeamsDictionary.Add ("RK", new TeamDef ("Rajshahi Knights", "RK"));
		bplTeamsDictionary.Add ("SS", new TeamDef ("Sylhet Supers", "SS"));
        bplTeamsDictionary.Add ("BB", new TeamDef ("Barisal Beasts", "BB"));

        // Each team is fetched back from the dictionary by its code and then given its player
        // list.
        TeamDef rangpurRiders = bplTeamsDictionary ["RR"];
		// The first team gets eleven entries; every other team below gets six.
		List<TeamPlayer> players = new List<TeamPlayer> ();




        // Arguments follow the TeamPlayer constructor's order; the trailing BowlingStyle sets each
        // player's bowling type.
        players.Add(new TeamPlayer("Mashrafe", "Mortaza", "India", "IND", 5, 1f, 0.5f, true, 1, 1, 5, 4, false, false, false, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Mohammad", "Mithun", "India", "IND", 4, 0.5f, 0.5f, true, 1, 1, 2, 3, false, false, false, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Johnson", "Charles", "India", "IND", 4, 0.5f, 0.5f, true, 1, 1, 3, 3, true, true, false, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Chris", "Gayle", "India", "IND", 4, 0.5f, 0.5f, false, 1, 1, 2, 3, true, false, false, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Shahriar", "Nafees", "India", "IND", 4, 0.5f, 0.5f, false, 1, 1, 2, 4, false, false, false, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Ziaur", "Rahman", "India", "IND", 4, 0.5f, 0.5f, true, 1, 1, 2, 3, false, false, false, true, BowlingStyle.OFF_SPIN));

        players.Add(new TeamPlayer("Thisara", "Perera", "India", "IND", 4, 0.5f, 0.5f, false, 1, 1, 2, 3, true, true, false, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Samuel", "Badree", "India", "IND", 4, 0.5f, 0.5f, true, 1, 1, 3, 4, false, false, false, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Abdur", "Razzak", "India", "IND", 4, 0.5f, 0.5f, false, 1, 1, 2, 4, false, false, false, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Rubel", "Hossain", "India", "IND", 4, 0.5f, 0.5f, true, 1, 1, 3, 3, true, false, false, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Elias", "Sunny", "India", "IND", 4, 0.5f, 0.5f, false, 1, 1, 2, 3, false, false, false, true, BowlingStyle.FAST));

        // Stores the list reference itself, so this team owns exactly this list object.
        rangpurRiders.teamPlayers = players;


		TeamDef chittagongVipers = bplTeamsDictionary ["CHV"];
		// A fresh list replaces the reference before any adds. Reusing the previous list would
		// make that team and this one share and mix players.
		players = new List<TeamPlayer> ();

        players.Add(new TeamPlayer("Taksin", "Ahmad", "Bangladesh", "BAN", 4, 0.5f, 0.5f, false, 1, 1, 2, 3, false, false, true, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Subhshis", "Roy", "Bangladesh", "BAN", 4, 0.5f, 0.5f, true, 1, 1, 3, 4, false, false, true, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Somya", "Sarkaar", "Bangladesh", "BAN", 4, 0.5f, 0.5f, false, 1, 1, 2, 4, false, false, true, false, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Aluaddin", "Baub", "Bangladesh", "BAN", 4, 0.5f, 0.5f, false, 1, 1, 3, 4, false, false, true, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Tanvir", "Haider", "Bangladesh", "BAN", 4, 0.5f, 0.5f, true, 1, 1, 3, 4, false, false, true, true, BowlingStyle.LEG_SPIN));

        players.Add(new TeamPlayer("Sajnamul", "Islam", "Bangladesh", "BAN", 4, 0.5f, 0.5f, true, 1, 1, 3, 3, false, false, true, false, BowlingStyle.OFF_SPIN));

        chittagongVipers.teamPlayers = players;

		TeamDef comillaViceroys = bplTeamsDictionary ["COV"];
		players = new List<TeamPlayer> ();

        players.Add(new TeamPlayer("Mohammed", "Safiuddin", "Bangladesh", "BAN", 4, 0.5f, 0.5f, false, 1, 1, 3, 4, false, false, true, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Mehdi", "Hassan ", "Bangladesh", "BAN", 4, 0.5f, 0.5f, true, 1, 1, 2, 4, false, false, true, false, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Ala-min", "Hossain", "Bangladesh", "BAN", 4, 0.5f, 0.5f, false, 1, 1, 3, 4, false, false, true, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Imraan", "Khaan", "Bangladesh", "BAN", 4, 0.5f, 0.5f, false, 1, 1, 2, 4, false, false, true, false, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Araffat", "Sonny", "Bangladesh", "BAN", 4, 0.5f, 0.5f, true, 1, 1, 3, 4, false, false, true, false, BowlingStyle.LEG_SPIN));

        players.Add(new TeamPlayer("Rashid", "Khan", "Afghanistan", "AFG", 4, 0.5f, 0.5f, true, 1, 1, 2, 4, false, false, true, true, BowlingStyle.OFF_SPIN));

        comillaViceroys.teamPlayers = players;

		TeamDef dhakaDynamos = bplTeamsDictionary ["DD"];
		players = new List<TeamPlayer> ();

        players.Add(new TeamPlayer("Mohammed", "Amir", "Pakistan", "PAK", 4, 0.5f, 0.5f, false, 1, 1, 1, 3, false, false, true, false, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Mohahmmed", "Shahid", "Bangladesh", "BAN", 4, 0.5f, 0.5f, true, 1, 1, 2, 4, false, false, true, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Abu", "Haider", "Bangladesh", "BAN", 4, 0.5f, 0.5f, false, 1, 1, 3, 4, false, false, true, false, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Kevin", "Couper", "West Indies", "WI", 4, 0.5f, 0.5f, false, 1, 1, 4, 1, false, false, true, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Salqain", "Sajib", "Bangladesh", "BAN", 4, 0.5f, 0.5f, true, 1, 1, 3, 4, false, false, true, false, BowlingStyle.LEG_SPIN));

        players.Add(new TeamPlayer("Suneil", "Naraine", "West Indies", "WI", 4, 0.5f, 0.5f, true, 1, 1, 3, 1, false, false, true, true, BowlingStyle.OFF_SPIN));

        dhakaDynamos.teamPlayers = players;

		TeamDef khulnaTigers = bplTeamsDictionary ["KHT"];
		players = new List<TeamPlayer> ();

        players.Add(new TeamPlayer("Juanid", "Khna", "Pakistan", "PAK", 4, 0.5f, 0.5f, false, 1, 1, 1, 4, false, false, true, false, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Kyel", "Abobtt", "South Africa", "SA", 4, 0.5f, 0.5f, true, 1, 1, 1, 4, false, false, true, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Calros", "Brathwaite", "West Indies", "WI", 4, 0.5f, 0.5f, false, 1, 1, 4, 1, false, false, true, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Mutkar", "Ali", "Bangladesh", "BAN", 4, 0.5f, 0.5f, false, 1, 1, 3, 4, false, false, true, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Mohsarraf", "Hossain", "Bangladesh", "BAN", 4, 0.5f, 0.5f, true, 1, 1, 2, 4, false, false, true, false, BowlingStyle.LEG_SPIN));

        players.Add(new TeamPlayer("Mamhudullah", "Riayd", "Bangladesh", "BAN", 4, 0.5f, 0.5f, true, 1, 1, 3, 3, false, false, true, true, BowlingStyle.OFF_SPIN));

        khulnaTigers.teamPlayers = players;

		TeamDef rajshahiKnights = bplTeamsDictionary ["RK"];
		players = new List<TeamPlayer> ();

        players.Add(new TeamPlayer("Mutsafizur", "Ramhan", "Bangladesh", "BAN", 4, 0.5f, 0.5f, false, 1, 1, 3, 4, false, false, true, false, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Hossain", "Ali", "Bangladesh", "BAN", 4, 0.5f, 0.5f, true, 1, 1, 3, 4, false, false, true, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Moahmmad", "Sammi", "Bangladesh", "BAN", 4, 0.5f, 0.5f, false, 1, 1, 3, 4, false, false, true, false, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Kersick", "Williams", "West Indies", "WI", 4, 0.5f, 0.5f, false, 1, 1, 4, 1, false, false, true, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Naeim", "Islam", "Bangladesh", "BAN", 4, 0.5f, 0.5f, true, 1, 1, 3, 4, false, false, true, false, BowlingStyle.LEG_SPIN));

        players.Add(new TeamPlayer("Mehdy", "Hassan ", "Bangladesh", "BAN", 4, 0.5f, 0.5f, true, 1, 1, 3, 3, false, false, true, true, BowlingStyle.OFF_SPIN));

        rajshahiKnights.teamPlayers = players;

		TeamDef sylhetSupers = bplTeamsDictionary ["SS"];
		players = new List<TeamPlayer> ();

        players.Add(new TeamPlayer("Abull", "Hassan", "Bangladesh", "BAN", 4, 0.5f, 0.5f, false, 1, 1, 3, 4, false, false, true, false, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Muhammad", "Shareef", "Bangladesh", "BAN", 4, 0.5f, 0.5f, true, 1, 1, 3, 4, false, false, true, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Karmul", "Islam", "Bangladesh", "BAN", 4, 0.5f, 0.5f, false, 1, 1, 2, 4, false, false, true, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Krishmaar", "Santokie", "Bangladesh", "BAN", 4, 0.5f, 0.5f, false, 1, 1, 4, 4, false, false, true, false, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Sabbir", "Ramhan", "Bangladesh", "BAN", 4, 0.5f, 0.5f, true, 1, 1, 3, 4, false, false, true, true, BowlingStyle.LEG_SPIN));

        players.Add(new TeamPlayer("Baabar", "Azam", "Pakistan", "PAK", 4, 0.5f, 0.5f, true, 1, 1, 2, 3, false, false, true, true, BowlingStyle.OFF_SPIN));

        sylhetSupers.teamPlayers = players;

		TeamDef barisalBeasts = bplTeamsDictionary ["BB"];
		players = new List<TeamPlayer> ();

        players.Add(new TeamPlayer("Karmul", "Isalm", "Bangladesh", "BAN", 4, 0.5f, 0.5f, false, 1, 1, 3, 4, false, false, true, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Abu", "Hiedr", "Bangladesh", "BAN", 4, 0.5f, 0.5f, true, 1, 1, 3, 4, false, false, true, false, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Al-ameen", "Hussain", "Bangladesh", "BAN", 4, 0.5f, 0.5f, false, 1, 1, 2, 4, false, false, true, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Raayd", "Emirt", "Bangladesh", "BAN", 4, 0.5f, 0.5f, false, 1, 1, 3, 4, false, false, true, true, BowlingStyle.FAST));

        players.Add(new TeamPlayer("Tajiul", "Islam", "Bangladesh", "BAN", 4, 0.5f, 0.5f, true, 1, 1, 2, 4, false, false, true, false, BowlingStyle.LEG_SPIN));

        players.Add(new TeamPlayer("Dilshaan", "Muanweera", "Sri Lanka", "SL", 4, 0.5f, 0.5f, true, 1, 1, 3, 3, false, false, true, true, BowlingStyle.OFF_SPIN));

        barisalBeasts.teamPlayers = players;
    }

	/// <summary>
	/// Resolves the level's player team code through the table. An unknown code throws
	/// KeyNotFoundException, and a call before SetupActualTeams throws NullReferenceException.
	/// </summary>
	TeamDef getPlayerTeam (LevelDef level) {
		return bplTeamsDictionary [level.playerTeamKey];

	}

	/// <summary>
	/// Same lookup for the opponent code, with the same failure cases.
	/// </summary>
	TeamDef getOpponentTeam (LevelDef level) {
		return bplTeamsDictionary [level.opponentTeamKey];

	}
}
