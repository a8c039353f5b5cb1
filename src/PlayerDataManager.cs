/*
 * Keeps one player profile alive across scene loads. At startup it fills that profile from a saved
 * file or builds a fresh one, merges in the built-in level catalogue, and writes the result
 * straight back to disk. Awake decides which instance survives. Start then runs a fixed sequence:
 * pick a source, run UpdateGameData, run SaveData, and only then raise the static
 * finishedLoadingSaveData flag. The store inventory moves both ways with StoreManager's static
 * StoreInventory: loading pushes the saved inventory into the store, and saving copies the store's
 * current inventory back into playerData before serializing. UpdateGameData builds an in-memory
 * reward table keyed by level number and passes 55 level definitions through CheckAndUpdate, which
 * appends new levels and updates existing ones by position.
 */
using UnityEngine;
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class PlayerDataManager : MonoBehaviour 
{
    /// <summary>
    /// Static handle to the surviving instance. Only the first Awake sets it, and because that
    /// object is kept across scene loads it keeps pointing at the same component for the rest of
    /// the run.
    /// </summary>
    public static PlayerDataManager instance;
    /// <summary>
    /// Static readiness flag. The first instance's Awake sets it false and the end of Start sets it
    /// true, so it stays false while the source is chosen, levels are merged and the file is
    /// written.
    /// </summary>
    public static bool finishedLoadingSaveData;

    /// <summary>
    /// Build index of the scene that was active when the kept instance ran Start. Start runs once
    /// per component and the object survives later loads, so this records the scene the manager
    /// started in, not the current scene.
    /// </summary>
    public int startingSceneNumber;
    /// <summary>
    /// The live profile. Start assigns it through the fresh-start path or LoadData, and SaveData
    /// serializes it. It is null until then, so SaveData, UpdateGameData and CheckAndUpdate must
    /// not run before Start has chosen a source.
    /// </summary>
    public PlayerData playerData;

    /// <summary>
    /// Nothing here assigns or reads this field; other code uses it as a public slot.
    /// </summary>
    public LevelDef selectedLevel;

    /// <summary>
    /// Reward figures keyed by level number, filled by UpdateLevelCompletionResource. It is a field
    /// of this component, not of playerData, so SaveData never writes it and each run rebuilds it
    /// from the constants.
    /// </summary>
    public Dictionary<int, LevelCompletionResouceStruct> levelCompResourceDict = new Dictionary<int, LevelCompletionResouceStruct>();

	/// <summary>
	/// Unity calls Awake before Start, so a duplicate is gone before its Start could run. Only the
	/// first instance ever loads, merges or saves.
	/// </summary>
	void Awake ()
    {
        // Diagnostic only: logs the class name and, through reflection, the current method name.
        Debug.LogWarning(GetType().Name + "  " + MethodBase.GetCurrentMethod().Name);

        // When instance is already set, the else branch destroys the newcomer's whole GameObject
        // at once, together with any other components attached to it. Keep this manager on its own
        // object if other components on it must survive.
        if (instance == null)
        {
            // This static flag is shared by all instances, so only the kept one clears it; a
            // duplicate created in a later scene leaves it as it is.
            finishedLoadingSaveData = false;
            instance = this;
            // Keeps the whole GameObject across scene loads, so playerData and
            // levelCompResourceDict stay in memory for the rest of the run.
            DontDestroyOnLoad(gameObject);
        }
        else
            DestroyImmediate(gameObject);
	}

    /// <summary>
    /// The order of steps matters. A source must assign playerData before UpdateGameData, because
    /// CheckAndUpdate reads playerData.gameLevels. UpdateGameData must come before SaveData so the
    /// written file already holds the merged level list. The flag is raised last.
    /// </summary>
    void Start()
    {
        // Read here rather than in Awake. It is set only once, because a duplicate never reaches
        // Start.
        startingSceneNumber = SceneManager.GetActiveScene().buildIndex;

        // Session 1 skips reading disk entirely and builds fresh data plus the starting store
        // items and coins. Every later session loads from file, and LoadData falls back to the
        // same fresh start when no file exists or it can't be read.
        if (SessionTracker.SessionNumber == 1)
        {
            // The empty profile comes first. UpdateGameData then appends every level to its
            // gameLevels list, which must already exist after construction because CheckAndUpdate
            // reads its Count.
            playerData = new PlayerData();
            // Sets up store items and starting coins. On this path nothing is read from disk, so
            // any existing save file is overwritten by the SaveData call below.
            AddFirstStartData();
        }
        else
            LoadData();

        // Runs on both paths. On a fresh profile every level is appended; on a loaded one the
        // existing levels receive the current definitions and only higher level numbers are
        // appended.
        UpdateGameData();

        // Writing immediately means a fresh or fallback profile exists on disk before play starts.
        // A later session's LoadData then finds the file instead of starting over again.
        SaveData();

        // Other scripts can poll this flag, and it turns true only after load, merge and save have
        // all finished.
        finishedLoadingSaveData = true;

        // Logs the flag, which is always true at this point.
        ObtariaUtils.LogWarning("Finished Loading player data - " + finishedLoadingSaveData);
    }

    /// <summary>
    /// Can be called at any time after Start, since it reads playerData and StoreManager's current
    /// state. Each call rewrites the whole file from the in-memory profile.
    /// </summary>
    public void SaveData()
    {
        ObtariaUtils.Log(GetType().Name + "  " + MethodBase.GetCurrentMethod().Name);
        ObtariaUtils.LogWarning("Saving Player Data");

        // The store holds the inventory while the game runs. Copying it in here is what makes
        // purchases persist. Without this line, the file would keep whatever inventory playerData
        // last held.
        playerData.StoreInventory = StoreManager.StoreInventory;

        // Saving has two stages: the profile becomes a string through StringSerializationAPI, and
        // that string goes inside the wrapper. LoadData undoes them in reverse order, so both
        // sides must use typeof(PlayerData) and PlayerDataSaveWrapperV1.
        string dataString = StringSerializationAPI.Serialize(typeof(PlayerData), playerData);
        // This file name must stay in step with the name LoadData both checks and loads.
        MySerializer.Save<PlayerDataSaveWrapperV1>("PlayerData.dat", new PlayerDataSaveWrapperV1(dataString));
    }

    /// <summary>
    /// There are three outcomes. A readable file replaces playerData and pushes its inventory into
    /// the store. A file whose load returns null, or no file at all, falls back to a fresh profile
    /// with AddFirstStartData.
    /// </summary>
    public void LoadData()
    {
        Debug.Log(GetType().Name + "  " + MethodBase.GetCurrentMethod().Name);
        // The existence check builds the full path itself from persistentDataPath, while the load
        // call below receives only the file name. If the file is ever renamed or moved, change
        // both places together.
        string dataPath = Application.persistentDataPath;

        // See if this file exists.
        if (File.Exists(dataPath+"/PlayerData.dat"))
        {
            Debug.LogWarning("Save File found");
            // Load that data.
            PlayerDataSaveWrapperV1 loadedData = MySerializer.Load<PlayerDataSaveWrapperV1>("PlayerData.dat");
            // This fallback returns early, so the deserialization and the inventory push below
            // never see a null wrapper.
            if (loadedData == null)
            {
                // An unreadable file starts over as a missing one does.
                playerData = new PlayerData();
                // A file that could not be read gets the same fresh store items and coins as a new
                // player. SaveData in Start then overwrites it with the fresh profile.
                AddFirstStartData();
                return;
            }

            // Deserialize the Player Data.
            playerData = StringSerializationAPI.Deserialize(typeof(PlayerData), loadedData.playerDataString) as PlayerData;
            // The direction here is the opposite of SaveData's: the saved inventory becomes the
            // store's live inventory. On this path AddFirstStartData is not called, so the store
            // is not reinitialised or given starting coins again.
            StoreManager.StoreInventory = playerData.StoreInventory;
        }
        else
        {
            // Logged as a warning so a missing file stands out in the console. The fresh-start
            // steps that follow match the null-load fallback above.
            Debug.LogWarning("Save File does not exist");
            // None found so start new one.
            playerData = new PlayerData();
            AddFirstStartData();
        }
    }

    /// <summary>
    /// This runs on every fresh start. It assumes StoreManager.instance already exists when
    /// Start runs here. Without it, the warning fires and the next line throws on the null
    /// instance.
    /// </summary>
    void AddFirstStartData()
    {
        // Debug.Break only pauses the editor at the end of the frame. It does not stop this
        // method.
        if (StoreManager.instance == null)
        {
            Debug.LogWarning("Store Manager not found"); Debug.Break();
        }

        // Runs only on fresh starts. On a successful load the store instead receives the saved
        // inventory in LoadData, so these two ways of filling the store never both happen in one
        // Start.
        StoreManager.instance.InitializeStoreItems();

        // Grants STARTING_COIN_BALANCE of the COINS_ITEM_ID item. Start calls SaveData afterwards,
        // and SaveData copies StoreInventory into playerData, so a fresh profile's first saved
        // file already contains these coins.
        StoreManager.Give(StoreManager.COINS_ITEM_ID,ObtariaConfig.STARTING_COIN_BALANCE);
    }

    /// <summary>
    /// The two builders touch separate data: the reward table is a field here, while the level list
    /// lives in playerData. Their order between them does not matter. Run this only once per
    /// instance, because the reward table uses Dictionary.Add, which throws ArgumentException on a
    /// key that is already present.
    /// </summary>
    public void UpdateGameData()
    {
        UpdateLevelCompletionResource();
        UpdateLevelDetails();
    }

    /// <summary>
    /// Fills keys 1 to 61 with one entry per level number, in seven tiers of three increasing
    /// figures: 1–4 give 50/100/150, 5–10 give 100/150/200, 11–20 give 150/200/300, 21–30 give
    /// 200/250/400, 31–39 give 300/500/1000, 40–50 give 500/1000/1500, and 51–61 give
    /// 700/1200/1800. For example, key 37 falls in the 31–39 tier, so its entry holds 300, 500 and
    /// 1000. The last argument is 0 in every entry.
    /// </summary>
    void UpdateLevelCompletionResource()
    {
        // The first constructor argument repeats the dictionary key in every line. Keep the two
        // equal when adding or renumbering entries.
        levelCompResourceDict.Add(1,  new LevelCompletionResouceStruct(1 , 50 , 100 , 150 , 0));
        levelCompResourceDict.Add(2,  new LevelCompletionResouceStruct(2 , 50 , 100 , 150 , 0));
        levelCompResourceDict.Add(3,  new LevelCompletionResouceStruct(3 , 50 , 100 , 150 , 0));
        levelCompResourceDict.Add(4,  new LevelCompletionResouceStruct(4 , 50 , 100 , 150 , 0));
        levelCompResourceDict.Add(5,  new LevelCompletionResouceStruct(5 , 100 , 150 , 200 , 0));
        levelCompResourceDict.Add(6,  new LevelCompletionResouceStruct(6 , 100 , 150 , 200 , 0));
        levelCompResourceDict.Add(7,  new LevelCompletionResouceStruct(7 , 100 , 150 , 200 , 0));
        levelCompResourceDict.Add(8,  new LevelCompletionResouceStruct(8 , 100 , 150 , 200 , 0));
        levelCompResourceDict.Add(9,  new LevelCompletionResouceStruct(9 , 100 , 150 , 200 , 0));
        levelCompResourceDict.Add(10, new LevelCompletionResouceStruct(10 , 100 , 150 , 200 , 0));
        levelCompResourceDict.Add(11, new LevelCompletionResouceStruct(11 , 150 , 200 , 300 , 0));
        levelCompResourceDict.Add(12, new LevelCompletionResouceStruct(12 , 150 , 200 , 300 , 0));
        levelCompResourceDict.Add(13, new LevelCompletionResouceStruct(13 , 150 , 200 , 300 , 0));
        levelCompResourceDict.Add(14, new LevelCompletionResouceStruct(14 , 150 , 200 , 300 , 0));
        levelCompResourceDict.Add(15, new LevelCompletionResouceStruct(15 , 150 , 200 , 300 , 0));
        levelCompResourceDict.Add(16, new LevelCompletionResouceStruct(16 , 150 , 200 , 300 , 0));
        levelCompResourceDict.Add(17, new LevelCompletionResouceStruct(17 , 150 , 200 , 300 , 0));
        levelCompResourceDict.Add(18, new LevelCompletionResouceStruct(18 , 150 , 200 , 300 , 0));
        levelCompResourceDict.Add(19, new LevelCompletionResouceStruct(19 , 150 , 200 , 300 , 0));
        levelCompResourceDict.Add(20, new LevelCompletionResouceStruct(20 , 150 , 200 , 300 , 0));
        levelCompResourceDict.Add(21, new LevelCompletionResouceStruct(21 , 200 , 250 , 400 , 0));
        levelCompResourceDict.Add(22, new LevelCompletionResouceStruct(22 , 200 , 250 , 400 , 0));
        levelCompResourceDict.Add(23, new LevelCompletionResouceStruct(23 , 200 , 250 , 400 , 0));
        levelCompResourceDict.Add(24, new LevelCompletionResouceStruct(24 , 200 , 250 , 400 , 0));
        levelCompResourceDict.Add(25, new LevelCompletionResouceStruct(25 , 200 , 250 , 400 , 0));
        levelCompResourceDict.Add(26, new LevelCompletionResouceStruct(26 , 200 , 250 , 400 , 0));
        levelCompResourceDict.Add(27, new LevelCompletionResouceStruct(27 , 200 , 250 , 400 , 0));
        levelCompResourceDict.Add(28, new LevelCompletionResouceStruct(28 , 200 , 250 , 400 , 0));
        levelCompResourceDict.Add(29, new LevelCompletionResouceStruct(29 , 200 , 250 , 400 , 0));
        levelCompResourceDict.Add(30, new LevelCompletionResouceStruct(30 , 200 , 250 , 400 , 0));
        levelCompResourceDict.Add(31, new LevelCompletionResouceStruct(31 , 300 , 500 , 1000 , 0));
        levelCompResourceDict.Add(32, new LevelCompletionResouceStruct(32 , 300 , 500 , 1000 , 0));
        levelCompResourceDict.Add(33, new LevelCompletionResouceStruct(33 , 300 , 500 , 1000 , 0));
        levelCompResourceDict.Add(34, new LevelCompletionResouceStruct(34 , 300 , 500 , 1000 , 0));
        levelCompResourceDict.Add(35, new LevelCompletionResouceStruct(35 , 300 , 500 , 1000 , 0));
        levelCompResourceDict.Add(36, new LevelCompletionResouceStruct(36 , 300 , 500 , 1000 , 0));
        levelCompResourceDict.Add(37, new LevelCompletionResouceStruct(37 , 300 , 500 , 1000 , 0));
        levelCompResourceDict.Add(38, new LevelCompletionResouceStruct(38 , 300 , 500 , 1000 , 0));
        levelCompResourceDict.Add(39, new LevelCompletionResouceStruct(39 , 300 , 500 , 1000 , 0));
        levelCompResourceDict.Add(40, new LevelCompletionResouceStruct(40 , 500 , 1000 , 1500 , 0));
        levelCompResourceDict.Add(41, new LevelCompletionResouceStruct(41 , 500 , 1000 , 1500 , 0));
        levelCompResourceDict.Add(42, new LevelCompletionResouceStruct(42 , 500 , 1000 , 1500 , 0));
        levelCompResourceDict.Add(43, new LevelCompletionResouceStruct(43 , 500 , 1000 , 1500 , 0));
        levelCompResourceDict.Add(44, new LevelCompletionResouceStruct(44 , 500 , 1000 , 1500 , 0));
        levelCompResourceDict.Add(45, new LevelCompletionResouceStruct(45 , 500 , 1000 , 1500 , 0));
        levelCompResourceDict.Add(46, new LevelCompletionResouceStruct(46 , 500 , 1000 , 1500 , 0));
        levelCompResourceDict.Add(47, new LevelCompletionResouceStruct(47 , 500 , 1000 , 1500 , 0));
        levelCompResourceDict.Add(48, new LevelCompletionResouceStruct(48 , 500 , 1000 , 1500 , 0));
        levelCompResourceDict.Add(49, new LevelCompletionResouceStruct(49 , 500 , 1000 , 1500 , 0));
        levelCompResourceDict.Add(50, new LevelCompletionResouceStruct(50 , 500 , 1000 , 1500 , 0));
        levelCompResourceDict.Add(51, new LevelCompletionResouceStruct(51 , 700 , 1200 , 1800 , 0));
        levelCompResourceDict.Add(52, new LevelCompletionResouceStruct(52 , 700 , 1200 , 1800 , 0));
        levelCompResourceDict.Add(53, new LevelCompletionResouceStruct(53 , 700 , 1200 , 1800 , 0));
        levelCompResourceDict.Add(54, new LevelCompletionResouceStruct(54 , 700 , 1200 , 1800 , 0));
        levelCompResourceDict.Add(55, new LevelCompletionResouceStruct(55 , 700 , 1200 , 1800 , 0));
        levelCompResourceDict.Add(56, new LevelCompletionResouceStruct(56 , 700 , 1200 , 1800 , 0));
        levelCompResourceDict.Add(57, new LevelCompletionResouceStruct(57 , 700 , 1200 , 1800 , 0));
        levelCompResourceDict.Add(58, new LevelCompletionResouceStruct(58 , 700 , 1200 , 1800 , 0));
        levelCompResourceDict.Add(59, new LevelCompletionResouceStruct(59 , 700 , 1200 , 1800 , 0));
        levelCompResourceDict.Add(60, new LevelCompletionResouceStruct(60 , 700 , 1200 , 1800 , 0));
        // The table reaches key 61, while UpdateLevelDetails defines levels 1 to 55. Entries 56 to
        // 61 therefore have no matching definition in this class.
        levelCompResourceDict.Add(61, new LevelCompletionResouceStruct(61 , 700 , 1200 , 1800 , 0));
    }

    /// <summary>
    /// Passes 55 definitions to CheckAndUpdate, in call order 1 to 55. Every call uses
    /// MatchCategory.T20 and ObjectiveType.RUN_TARGET as the first objective. Several arguments
    /// never change across the 55 calls: the 20, the 0 and the 10 in the two six-number rows, and
    /// the trailing string.Empty and false. Changing one of them means editing every call.
    /// </summary>
    void UpdateLevelDetails()
    {
        // Tracing level 1: on a fresh profile gameLevels is empty, 1 > 0, so the definition is
        // appended at index 0 and its progress is reset. On a loaded profile that already has
        // levels, 1 is not above Count, so index 0 receives this definition through
        // UpdateLevelDefinition instead.
        CheckAndUpdate(
            new LevelDef(
                1 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  168 ,
                ObjectiveType.BOUNDARY_COUNT , 1 ,
                ObjectiveType.SCORE_WITH_VIRAT , 7 ,
                "Match 1" ,
                "RR" , "RK"  ,
                20 , 4 , 0 ,
                143 , 10 , 1 ,
                2017 , "Wed, Nov 9" ,
                true , string.Empty, false
                ));
        CheckAndUpdate(
            new LevelDef(
                2 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  98 ,
                ObjectiveType.MAX_DOTS , 20 ,
                ObjectiveType.SCORE_AGAINST_SPINNERS , 10 ,
                "Match 2" ,
                "RR" , "CHV"  ,
                20 , 4 , 0 ,
                71 , 10 , 3 ,
                2017 , "Tue, Nov 7" ,
                true , string.Empty, false
                ));
        CheckAndUpdate(
            new LevelDef(
                3 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  130 ,
                ObjectiveType.CONSECUTIVE_BOUNDARY_COUNT , 2 ,
                ObjectiveType.SCORE_AGAINST_PACERS , 10 ,
                "Match 3" ,
                "RR" , "RK"  ,
                20 , 5 , 0 ,
                100 , 10 , 3 ,
                2017 , "Fri, Nov 10" ,
                true , string.Empty, false
                ));
        // The first call whose boolean after the date string is false. That argument is false for
        // levels 4, 5, 6, 19, 20, 21, 35 and 43 to 47, and true for every other level here.
        CheckAndUpdate(
            new LevelDef(
                4 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  147 ,
                ObjectiveType.WIN_WITH_WICKETS_LEFT , 2 ,
                ObjectiveType.SCORE_WITH_OTHERS , 10 ,
                "Match 4" ,
                "RR" , "COV"  ,
                20 , 2 , 0 ,
                110 , 10 , 4 ,
                2017 , "Sat, Nov 18" ,
                false , string.Empty, false
                ));
        CheckAndUpdate(
            new LevelDef(
                5 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  156 ,
                ObjectiveType.SIX_COUNT , 1 ,
                ObjectiveType.SCORE_OVER_X_IN_ANY_OVER , 11 ,
                "Match 5" ,
                "RR" , "SS"  ,
                20 , 7 , 0 ,
                125 , 10 , 4 ,
                2017 , "Mon, Nov 20" ,
                false , string.Empty,false
                ));
        CheckAndUpdate(
            new LevelDef(
                6 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  144 ,
                ObjectiveType.NO_HIT_WICKETS , 0 ,
                ObjectiveType.SCORE_OVER_X_IN_ANY_OVER_SPINNER , 10 ,
                "Match 6" ,
                "RR" , "DD"  ,
                20 , 3 , 0 ,
                101 , 10 , 1 ,
                2017 , "Tue, Nov 21" ,
                false , string.Empty,false 
                ));
        CheckAndUpdate(
            new LevelDef(
                7 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  141 ,
                ObjectiveType.WIN_WITH_BALLS_LEFT , 3 ,
                ObjectiveType.SCORE_OVER_X_IN_ANY_OVER , 12 ,
                "Match 7" ,
                "RR" , "KHT"  ,
                20 , 3 , 0 ,
                97 , 10 , 1 ,
                2017 , "Fri, Nov 24" ,
                true , string.Empty,false 
                ));
        CheckAndUpdate(
            new LevelDef(
                8 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  164 ,
                ObjectiveType.NO_LBWS , 0 ,
                ObjectiveType.SCORE_WITH_OTHERS , 20 ,
                "Match 8" ,
                "RR" , "CHV"  ,
                20 , 2 , 0 ,
                114 , 10 , 1 ,
                2017 , "Sat, Nov 25" ,
                true , string.Empty ,false
                ));
        CheckAndUpdate(
            new LevelDef(
                9 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  186 ,
                ObjectiveType.BOUNDARY_COUNT , 4 ,
                ObjectiveType.SCORE_OVER_X_IN_ANY_OVER_PACER , 15 ,
                "Match 9" ,
                "RR" , "SS"  ,
                20 , 0 , 0 ,
                126 , 10 , 4 ,
                2017 , "Tue, Nov 28" ,
                true , string.Empty ,false
                ));
        CheckAndUpdate(
            new LevelDef(
                10 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  101 ,
                ObjectiveType.MAX_DOTS , 13 ,
                ObjectiveType.SCORE_WITH_VIRAT , 26 ,
                "Match 10" ,
                "RR" , "COV"  ,
                20 , 2 , 0 ,
                42 , 10 , 4 ,
                2017 , "Sat, Dec 2" ,
                true , string.Empty,false
                ));
        CheckAndUpdate(
            new LevelDef(
                11 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  99 ,
                ObjectiveType.CONSECUTIVE_BOUNDARY_COUNT , 3,
                ObjectiveType.SCORE_WITH_OTHERS , 15 ,
                "Match 11" ,
                "RR" , "KHT"  ,
                20 , 11 , 0 ,
                69 , 10 , 5 ,
                2017 , "Sun, Dec 3" ,
                true , string.Empty ,false
                ));
        CheckAndUpdate(
            new LevelDef(
                12 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  165 ,
                ObjectiveType.NO_HIT_WICKETS , 0 ,
                ObjectiveType.SCORE_OVER_X_IN_ANY_OVER_SPINNER , 14 ,
                "Match 12" ,
                "RR" , "DD"  ,
                20 , 11 , 0 ,
                134 , 10 , 3 ,
                2017 , "Wed, Dec 6" ,
                true , string.Empty ,false
                ));
        // The first label that does not follow the "Match N" pattern. Labels are only display
        // strings passed to LevelDef; placement depends on the leading number alone.
        CheckAndUpdate(
            new LevelDef(
                13 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  208,
                ObjectiveType.SIX_COUNT , 3 ,
                ObjectiveType.SCORE_AGAINST_PACERS , 20 ,
                "Eliminator" ,
                "RR" , "KHT"  ,
                20 , 6 , 0 ,
                154 , 10 , 4 ,
                2017 , "Fri, Dec 8" ,
                true , string.Empty,
                false
                ));
        CheckAndUpdate(
            new LevelDef(
                14 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  160 ,
                ObjectiveType.CONSECUTIVE_SIX_COUNT , 3 ,
                ObjectiveType.SCORE_WITH_OTHERS , 22 ,
                "Qualifier 2" ,
                "RR" , "CHV"  ,
                20 , 9 , 0 ,
                117 , 10 , 4 ,
                2017 , "Sun, Dec 10" ,
                true , string.Empty ,false
                ));
        CheckAndUpdate(
            new LevelDef(
                15 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  176 ,
                ObjectiveType.WIN_WITH_WICKETS_LEFT , 2 ,
                ObjectiveType.SCORE_OVER_X_IN_ANY_OVER , 19 ,
                "Finals" ,
                "RR" , "DD"  ,
                20 , 9 , 0 ,
                132 , 10 , 4 ,
                2017 , "Tue, Dec 12" ,
                true , string.Empty,false
                ));
        // The year argument changes from here on and the labels start again at "Match 1". The same
        // label appears at levels 1, 16, 30 and 42, so labels cannot identify a level.
        CheckAndUpdate(
            new LevelDef(
                16 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  177 ,
                ObjectiveType.MAX_DOTS , 15 ,
                ObjectiveType.SCORE_WITH_VIRAT , 30 ,
                "Match 1" ,
                "RR" , "CHV"  ,
                20 , 8 , 0 ,
                126 , 10 , 4 ,
                2016 , "Wed, Nov 9" ,
                true , string.Empty ,false
                ));
        CheckAndUpdate(
            new LevelDef(
                17 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  127 ,
                ObjectiveType.BOUNDARY_COUNT , 5 ,
                ObjectiveType.SCORE_WITH_VIRAT , 35 ,
                "Match 2" ,
                "RR" , "KHT"  ,
                20 , 7 , 0 ,
                66 , 10 , 6 ,
                2016 , "Thu, Nov 10" ,
                true , string.Empty ,false
                ));
        CheckAndUpdate(
            new LevelDef(
                18 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  157 ,
                ObjectiveType.SIX_COUNT , 4 ,
                ObjectiveType.SCORE_WITH_OTHERS , 38 ,
                "Match 3" ,
                "RR" , "DD"  ,
                20 , 5 , 0 ,
                81 , 10 , 6 ,
                2016 , "Sat, Nov 12" ,
                true , string.Empty,false 
                ));
        CheckAndUpdate(
            new LevelDef(
                19 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  141 ,
                ObjectiveType.MAX_DOTS , 18 ,
                ObjectiveType.SCORE_AGAINST_SPINNERS , 20 ,
                "Match 4" ,
                "RR" , "BB"  ,
                20 , 8 , 0 ,
                77 , 10 , 4 ,
                2016 , "Thu, Nov 17" ,
                false , string.Empty,false 
                ));
        CheckAndUpdate(
            new LevelDef(
                20 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  130 ,
                ObjectiveType.CONSECUTIVE_BOUNDARY_COUNT , 3 ,
                ObjectiveType.SCORE_AGAINST_PACERS , 36 ,
                "Match 5" ,
                "RR" , "COV"  ,
                20 , 8 , 0 ,
                62 , 10 , 6 ,
                2016 , "Fri, Nov 18" ,
                false , string.Empty,false 
                ));

        CheckAndUpdate(
            new LevelDef(
                21 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  140 ,
                ObjectiveType.CONSECUTIVE_SIX_COUNT , 3 ,
                ObjectiveType.SCORE_OVER_X_IN_ANY_OVER , 15 ,
                "Match 6" ,
                "RR" , "KHT"  ,
                20 , 8 , 0 ,
                74 , 10 , 6 ,
                2016 , "Tue, Nov 22" ,
                false , string.Empty ,false
                ));
        CheckAndUpdate(
            new LevelDef(
                22 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  166 ,
                ObjectiveType.WIN_WITH_BALLS_LEFT , 4 ,
                ObjectiveType.SCORE_OVER_X_IN_ANY_OVER_SPINNER , 18 ,
                "Match 7" ,
                "RR" , "RK"  ,
                20 , 11 , 0 ,
                114 , 10 , 6 ,
                2016 , "Fri, Nov 25" ,
                true , string.Empty ,false
                ));
        CheckAndUpdate(
            new LevelDef(
                23 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  106 ,
                ObjectiveType.WIN_WITH_WICKETS_LEFT , 2 ,
                ObjectiveType.SCORE_OVER_X_IN_ANY_OVER_PACER , 18 ,
                "Match 8" ,
                "RR" , "CHV"  ,
                20 , 10 , 0 ,
                48 , 10 , 5 ,
                2016 , "Sun, Nov 27" ,
                true , string.Empty ,false
                ));
        CheckAndUpdate(
            new LevelDef(
                24 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  187 ,
                ObjectiveType.MAX_DOTS , 14 ,
                ObjectiveType.SCORE_WITH_LEFTIES , 30 ,
                "Match 9" ,
                "RR" , "RK"  ,
                20 , 9 , 0 ,
                115 , 10 , 4 ,
                2016 , "Mon, Nov 28" ,
                true , string.Empty ,false
                ));
        CheckAndUpdate(
            new LevelDef(
                25 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  166 ,
                ObjectiveType.WIN_WITH_BALLS_LEFT , 8 ,
                ObjectiveType.SCORE_AGAINST_SPINNERS , 40 ,
                "Match 10" ,
                "RR" , "DD"  ,
                20 , 9 , 0 ,
                91 , 10 , 4 ,
                2016 , "Wed, Nov 30" ,
                true , string.Empty,false 
                ));
        CheckAndUpdate(
            new LevelDef(
                26 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  155 ,
                ObjectiveType.BOUNDARY_COUNT , 7 ,
                ObjectiveType.SCORE_WITH_VIRAT , 50 ,
                "Match 11" ,
                "RR" , "BB"  ,
                20 , 8 , 0 ,
                71 , 10 , 5 ,
                2016 , "Sat, Dec 3" ,
                true , string.Empty,false
                ));
        CheckAndUpdate(
            new LevelDef(
                27 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  112 ,
                ObjectiveType.CONSECUTIVE_SIX_COUNT , 4,
                ObjectiveType.SCORE_OVER_X_IN_ANY_OVER , 20 ,
                "Match 12" ,
                "RR" , "COV"  ,
                20 , 10 , 0 ,
                35 , 10 , 5 ,
                2016 , "Sun, Dec 4" ,
                true , string.Empty,false 
                ));
        CheckAndUpdate(
            new LevelDef(
                28 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  160 ,
                ObjectiveType.CONSECUTIVE_BOUNDARY_COUNT , 5 ,
                ObjectiveType.SCORE_WITH_OTHERS , 46 ,
                "Qualifier 1" ,
                "RR" , "RK"  ,
                20 , 9 , 0 ,
                79 , 10 , 5 ,
                2016 , "Tue, Dec 6" ,
                true , string.Empty,false 
                ));
        CheckAndUpdate(
            new LevelDef(
                29 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  192 ,
                ObjectiveType.WIN_WITH_WICKETS_LEFT , 3 ,
                ObjectiveType.SCORE_AGAINST_PACERS , 42 ,
                "Finals" ,
                "RR" , "DD"  ,
                20 , 10 , 0 ,
                114 , 10 , 4 ,
                2016 , "Fri, Dec 9" ,
                true , string.Empty ,false
                ));
        CheckAndUpdate(
            new LevelDef(
                30 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  216 ,
                ObjectiveType.SIX_COUNT , 7 ,
                ObjectiveType.SCORE_WITH_LEFTIES , 40 ,
                "Match 1" ,
                "RR" , "CHV"  ,
                20 , 9 , 0 ,
                126 , 10 , 6 ,
                2015 , "Sun, Nov 22" ,
                true , string.Empty,false 
                ));
        CheckAndUpdate(
            new LevelDef(
                31 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  200 ,
                ObjectiveType.WIN_WITH_WICKETS_LEFT , 1 ,
                ObjectiveType.SCORE_WITH_VIRAT , 60 ,
                "Match 2" ,
                "RR" , "BB"  ,
                20 , 7 , 0 ,
                92 , 10 , 6 ,
                2015 , "Mon, Nov 23" ,
                true , string.Empty,false 
                ));
        CheckAndUpdate(
            new LevelDef(
                32 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  163 ,
                ObjectiveType.CONSECUTIVE_BOUNDARY_COUNT , 8 ,
                ObjectiveType.SCORE_OVER_X_IN_ANY_OVER_SPINNER , 24 ,
                "Match 3" ,
                "RR" , "DD"  ,
                20 , 8 , 0 ,
                59 , 10 , 7 ,
                2015 , "Wed, Nov 25" ,
                true , string.Empty,false 
                ));

        CheckAndUpdate(
            new LevelDef(
                33 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  216 ,
                ObjectiveType.MAX_DOTS , 10 ,
                ObjectiveType.SCORE_WITH_LEFTIES , 50 ,
                "Match 4" ,
                "RR" , "SS"  ,
                20 , 9 , 0 ,
                115 , 10 , 6 ,
                2015 , "Thu, Nov 26" ,
                true , string.Empty ,false
                ));
        CheckAndUpdate(
            new LevelDef(
                34 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  206 ,
                ObjectiveType.BOUNDARY_COUNT , 9 ,
                ObjectiveType.SCORE_OVER_X_IN_ANY_OVER_PACER , 23 ,
                "Match 5" ,
                "RR" , "COV"  ,
                20 , 10 , 0 ,
                108 , 10 , 6 ,
                2015 , "Fri, Nov 27" ,
                true , string.Empty ,false
                ));
        CheckAndUpdate(
            new LevelDef(
                35 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  202 ,
                ObjectiveType.CONSECUTIVE_SIX_COUNT , 5 ,
                ObjectiveType.SCORE_WITH_OTHERS , 65 ,
                "Match 6" ,
                "RR" , "CHV"  ,
                20 , 9 , 0 ,
                87 , 10 , 6 ,
                2015 , "Tue, Dec 1" ,
                false , string.Empty ,false
                ));
        CheckAndUpdate(
            new LevelDef(
                36 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  194 ,
                ObjectiveType.WIN_WITH_BALLS_LEFT , 12 ,
                ObjectiveType.SCORE_AGAINST_SPINNERS , 55 ,
                "Match 7" ,
                "RR" , "BB"  ,
                20 , 9 , 0 ,
                83 , 10 , 7 ,
                2015 , "Thu, Dec 3" ,
                true , string.Empty ,false
                ));
        // This is the only call using WIN_WITHOUT_BOUNDARY. Like NO_HIT_WICKETS, NO_LBWS and
        // WIN_ON_LAST_BALL elsewhere in this method, it is always paired with 0 as its value.
        CheckAndUpdate(
            new LevelDef(
                37 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  155 ,
                ObjectiveType.WIN_WITHOUT_BOUNDARY , 0 ,
                ObjectiveType.SCORE_OVER_X_IN_ANY_OVER_PACER , 28 ,
                "Match 8" ,
                "RR" , "DD"  ,
                20 , 9 , 0 ,
                38 , 10 , 5 ,
                2015 , "Sun, Dec 6" ,
                true , string.Empty,false 
                ));
        CheckAndUpdate(
            new LevelDef(
                38 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  195 ,
                ObjectiveType.SIX_COUNT , 9 ,
                ObjectiveType.SCORE_AGAINST_PACERS , 50 ,
                "Match 9" ,
                "RR" , "SS"  ,
                20 , 7 , 0 ,
                54 , 10 , 5 ,
                2015 , "Mon, Dec 7" ,
                true , string.Empty ,false
                ));
        CheckAndUpdate(
            new LevelDef(
                39 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  188 ,
                ObjectiveType.WIN_ON_LAST_BALL , 0 ,
                ObjectiveType.SCORE_WITH_OTHERS , 90 ,
                "Match 10" ,
                "RR" , "COV"  ,
                20 , 7 , 0 ,
                40 , 10 , 6 ,
                2015 , "Tue, Dec 8" ,
                true , string.Empty ,false
                ));
        CheckAndUpdate(
            new LevelDef(
                40 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  208 ,
                ObjectiveType.MAX_DOTS , 6 ,
                ObjectiveType.SCORE_OVER_X_IN_ANY_OVER_SPINNER , 30 ,
                "Qualifier 1" ,
                "RR" , "BB"  ,
                20 , 9 , 0 ,
                77 , 10 , 5 ,
                2015 , "Sat, Dec 12" ,
                true , string.Empty ,false
                ));
        CheckAndUpdate(
            new LevelDef(
                41 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  195 ,
                ObjectiveType.BOUNDARY_COUNT , 12 ,
                ObjectiveType.SCORE_AGAINST_SPINNERS , 75 ,
                "Finals" ,
                "RR" , "COV"  ,
                20 , 9 , 0 ,
                57 , 10 , 5 ,
                2015 , "Tue, Dec 15" ,
                true , string.Empty ,false
                ));
        CheckAndUpdate(
            new LevelDef(
                42 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  233 ,
                ObjectiveType.WIN_WITH_BALLS_LEFT , 16 ,
                ObjectiveType.SCORE_AGAINST_PACERS , 70 ,
                "Match 1" ,
                "RR" , "DD"  ,
                20 , 5 , 0 ,
                37 , 10 , 7 ,
                2012 , "Sat, Jan 19" ,
                true , string.Empty,false 
                ));
        CheckAndUpdate(
            new LevelDef(
                43 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  211 ,
                ObjectiveType.MAX_DOTS , 4 ,
                ObjectiveType.SCORE_OVER_X_IN_ANY_OVER , 23 ,
                "Match 2" ,
                "RR" , "CHV"  ,
                20 , 8 , 0 ,
                59 , 10 , 8 ,
                2012 , "Tue, Jan 22" ,
                false , string.Empty,false 
                ));
        CheckAndUpdate(
            new LevelDef(
                44 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  229 ,
                ObjectiveType.WIN_WITH_WICKETS_LEFT  , 1 ,
                ObjectiveType.SCORE_WITH_VIRAT , 100 ,
                "Match 3" ,
                "RR" , "BB"  ,
                20 , 6 , 0 ,
                42 , 10 , 6 ,
                2012,  "Wed, Jan 23" ,
                false , string.Empty,false 
                ));
        CheckAndUpdate(
            new LevelDef(
                45 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  241 ,
                ObjectiveType.SIX_COUNT , 11 ,
                ObjectiveType.SCORE_AGAINST_SPINNERS , 100 ,
                "Match 4" ,
                "RR" , "KHT"  ,
                20 , 7 , 0 ,
                51 , 10 , 7 ,
                2012 , "Fri, Jan 25" ,
                false , string.Empty ,false
                ));
        CheckAndUpdate(
            new LevelDef(
                46 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  217 ,
                ObjectiveType.WIN_ON_LAST_BALL , 0 ,
                ObjectiveType.SCORE_OVER_X_IN_ANY_OVER , 27 ,
                "Match 5" ,
                "RR" , "KHT"  ,
                20 , 8 , 0 ,
                46 , 10 , 6 ,
                2012 , "Tue, Jan 29" ,
                false , string.Empty,false 
                ));
        CheckAndUpdate(
            new LevelDef(
                47 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  202 ,
                ObjectiveType.CONSECUTIVE_SIX_COUNT , 6 ,
                ObjectiveType.SCORE_WITH_LEFTIES , 85 ,
                "Match 6" ,
                "RR" , "SS"  ,
                20 , 9 , 0 ,
                33 , 10 , 6 ,
                2012 , "Thu, Jan 31" ,
                false , string.Empty,false 
                ));
        CheckAndUpdate(
            new LevelDef(
                48 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  219 ,
                ObjectiveType.BOUNDARY_COUNT , 14 ,
                ObjectiveType.SCORE_OVER_X_IN_ANY_OVER , 30 ,
                "Match 7" ,
                "RR" , "RK"  ,
                20 , 8 , 0 ,
                28 , 10 , 7 ,
                2012 , "Mon, Feb 4" ,
                true , string.Empty,false 
                ));
        CheckAndUpdate(
            new LevelDef(
                49 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  212 ,
                ObjectiveType.NO_LBWS , 0 ,
                ObjectiveType.SCORE_AGAINST_PACERS , 90 ,
                "Match 8" ,
                "RR" , "DD"  ,
                20 , 9 , 0 ,
                40 , 10 , 7 ,
                2012 , "Tue, Feb 5" ,
                true , string.Empty ,false
                ));
        CheckAndUpdate(
            new LevelDef(
                50 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  223, 
                ObjectiveType.CONSECUTIVE_BOUNDARY_COUNT , 9 ,
                ObjectiveType.SCORE_WITH_VIRAT , 100 ,
                "Match 9" ,
                "RR" , "SS"  ,
                20 , 9 , 0 ,
                49 , 10 , 7 ,
                2012 , "Thu, Feb 7" ,
                true , string.Empty ,false
                ));
        CheckAndUpdate(
            new LevelDef(
                51 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  197 ,
                ObjectiveType.SIX_COUNT , 12 ,
                ObjectiveType.SCORE_AGAINST_SPINNERS , 90 ,
                "Match 10" ,
                "RR" , "CHV"  ,
                20 , 11 , 0 ,
                44 , 10 , 8 ,
                2012 , "Sat, Feb 9" ,
                true , string.Empty ,false
                ));

        CheckAndUpdate(
            new LevelDef(
                52 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  236 , 
                ObjectiveType.WIN_ON_LAST_BALL , 0 ,
                ObjectiveType.SCORE_OVER_X_IN_ANY_OVER , 31 ,
                "Match 11" ,
                "RR" , "RK"  ,
                20 , 10 , 0 ,
                70 , 10 , 7 ,
                2012 , "Mon, Feb 11" ,
                true , string.Empty ,false
                ));
        CheckAndUpdate(
            new LevelDef(
                53 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  217 , 
                ObjectiveType.CONSECUTIVE_SIX_COUNT , 7 ,
                ObjectiveType.SCORE_WITH_LEFTIES , 85 ,
                "Match 12" ,
                "RR" , "BB"  ,
                20 , 11 , 0 ,
                58 , 10 , 8 ,
                2012 , "Thu, Feb 14" ,
                true , string.Empty ,false
                ));
        CheckAndUpdate(
            new LevelDef(
                54 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  234 , 
                ObjectiveType.BOUNDARY_COUNT , 15 ,
                ObjectiveType.SCORE_OVER_X_IN_ANY_OVER , 33 ,
                "Semi Final" ,
                "RR" , "BB"  ,
                20 , 10 , 0 ,
                49 , 10 , 6 ,
                2012 , "Sun, Feb 17" ,
                true , string.Empty ,false
                ));
        // The last definition. A new level must come after this call with leading number 56, so
        // that CheckAndUpdate appends it for profiles of every size.
        CheckAndUpdate(
            new LevelDef(
                55 ,
                MatchCategory.T20 ,
                ObjectiveType.RUN_TARGET ,  230 , 
                ObjectiveType.NO_LBWS , 0 ,
                ObjectiveType.SCORE_AGAINST_PACERS , 100 ,
                "Finals" ,
                "RR" , "DD"  ,
                20 , 10 , 0 ,
                46 , 10 , 7 ,
                2012 , "Tue, Feb 19" ,
                true , string.Empty,false 
                ));
    }

    /// <summary>
    /// Places a definition by position: level n lives at index n − 1. This holds only if calls
    /// arrive in ascending order with no gaps. For example, if Count is 3 and level 5 arrives, 5
    /// &gt; 3 appends it at index 3, and any later lookup of level 5 would use index 4.
    /// </summary>
    void CheckAndUpdate(LevelDef lvl)
    {
        // A levelNumber above Count means the profile has never seen this level, either because it
        // is fresh or because the save was written before this level existed.
        if (lvl.levelNumber > playerData.gameLevels.Count)
        {
            playerData.gameLevels.Add(lvl);
            // Resets progress on the element just appended, which is the last item in the list, so
            // a new level never inherits state from whatever the definition object carried.
            playerData.gameLevels[playerData.gameLevels.Count - 1].ResetLevelProgress();
        }
        else
        {
            // Existing levels keep their stored object, and only UpdateLevelDefinition applies the
            // new definition. Whatever that call leaves untouched, such as saved progress,
            // survives reloads. A levelNumber of 0 or below would make this index negative and
            // throw.
            playerData.gameLevels[lvl.levelNumber - 1].UpdateLevelDefinition(lvl);
        }
    }
}
