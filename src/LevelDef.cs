/// <summary>
/// One career level. The definition part (match situation, teams and the three star objectives)
/// comes from PlayerDataManager's level table and is refreshed on every launch; the progress part
/// (unlock, plays and stars) is the player's and is kept in the save.
/// </summary>
[System.Serializable]
public class LevelDef
{
	public int levelNumber;
	public MatchCategory matchCategory;

	// Star 1 is always the run target; FullGameManager takes its value as the target to chase.
	public ObjectiveType star1_matchObjective;
	public int star1_matchObjectiveValue;
	public ObjectiveType star2_matchObjective;
	public int star2_matchObjectiveValue;
	public ObjectiveType star3_matchObjective;
	public int star3_matchObjectiveValue;

	public string matchName;
	public string playerTeamKey;
	public string opponentTeamKey;

	// The situation the player takes over: the match resumes from these overs, balls, runs and
	// wickets.
	public int maxOvers;
	public int oversComplete;
	public int ballsComplete;
	public int currentScore;
	public int maxWickets;
	public int wicketsLost;

	public int matchYear;
	public string matchDate;
	public bool isMatchHomeGame;
	public string matchDescription;
	public int difficulty;

	// Progress
	public bool isUnlocked;
	public bool hasPlayedLevelBefore;
	public int levelPlayCount;
	/// <summary>
	/// The best star count over every play of this level.
	/// </summary>
	public int starsAchieved;
	/// <summary>
	/// The star count of the last match played, which sets that match's coin reward.
	/// </summary>
	public int starsAchieved_Temp;
	/// <summary>
	/// Which of the three objectives the last match met, in star order.
	/// </summary>
	public bool[] achievedObjectives;

	public LevelDef (int levelNumber, MatchCategory matchCategory,
		ObjectiveType star1_matchObjective, int star1_matchObjectiveValue,
		ObjectiveType star2_matchObjective, int star2_matchObjectiveValue,
		ObjectiveType star3_matchObjective, int star3_matchObjectiveValue,
		string matchName, string playerTeamKey, string opponentTeamKey,
		int maxOvers, int oversComplete, int ballsComplete,
		int currentScore, int maxWickets, int wicketsLost,
		int matchYear, string matchDate, bool isMatchHomeGame, string matchDescription, bool isUnlocked)
	{
		this.levelNumber = levelNumber;
		this.matchCategory = matchCategory;
		this.star1_matchObjective = star1_matchObjective;
		this.star1_matchObjectiveValue = star1_matchObjectiveValue;
		this.star2_matchObjective = star2_matchObjective;
		this.star2_matchObjectiveValue = star2_matchObjectiveValue;
		this.star3_matchObjective = star3_matchObjective;
		this.star3_matchObjectiveValue = star3_matchObjectiveValue;
		this.matchName = matchName;
		this.playerTeamKey = playerTeamKey;
		this.opponentTeamKey = opponentTeamKey;
		this.maxOvers = maxOvers;
		this.oversComplete = oversComplete;
		this.ballsComplete = ballsComplete;
		this.currentScore = currentScore;
		this.maxWickets = maxWickets;
		this.wicketsLost = wicketsLost;
		this.matchYear = matchYear;
		this.matchDate = matchDate;
		this.isMatchHomeGame = isMatchHomeGame;
		this.matchDescription = matchDescription;
		this.isUnlocked = isUnlocked;
		achievedObjectives = new bool[3];
	}

	/// <summary>
	/// Takes the definition of a newer copy of this level and leaves the progress as it is.
	/// </summary>
	public void UpdateLevelDefinition (LevelDef lvl)
	{
		matchCategory = lvl.matchCategory;
		star1_matchObjective = lvl.star1_matchObjective;
		star1_matchObjectiveValue = lvl.star1_matchObjectiveValue;
		star2_matchObjective = lvl.star2_matchObjective;
		star2_matchObjectiveValue = lvl.star2_matchObjectiveValue;
		star3_matchObjective = lvl.star3_matchObjective;
		star3_matchObjectiveValue = lvl.star3_matchObjectiveValue;
		matchName = lvl.matchName;
		playerTeamKey = lvl.playerTeamKey;
		opponentTeamKey = lvl.opponentTeamKey;
		maxOvers = lvl.maxOvers;
		oversComplete = lvl.oversComplete;
		ballsComplete = lvl.ballsComplete;
		currentScore = lvl.currentScore;
		maxWickets = lvl.maxWickets;
		wicketsLost = lvl.wicketsLost;
		matchYear = lvl.matchYear;
		matchDate = lvl.matchDate;
		isMatchHomeGame = lvl.isMatchHomeGame;
		matchDescription = lvl.matchDescription;
		difficulty = lvl.difficulty;
	}

	public void ResetLevelProgress ()
	{
		isUnlocked = false;
		hasPlayedLevelBefore = false;
		levelPlayCount = 0;
		starsAchieved = 0;
		starsAchieved_Temp = 0;
		achievedObjectives = new bool[3];
	}

	public void UnlockLevel ()
	{
		isUnlocked = true;
	}

	/// <summary>
	/// Counts the objectives the last match met into its stars, and keeps them as the level's stars
	/// when they beat the best so far.
	/// </summary>
	public void SetStarsAchievedInLevel ()
	{
		starsAchieved_Temp = 0;
		foreach (bool achieved in achievedObjectives) {
			if (achieved) {
				starsAchieved_Temp++;
			}
		}

		if (starsAchieved_Temp > starsAchieved) {
			starsAchieved = starsAchieved_Temp;
		}
	}

	public int GetStarsAchievedInLevel ()
	{
		return starsAchieved;
	}

	/// <summary>
	/// objectiveNumber is 1-based: 1 to 3 for the three stars.
	/// </summary>
	public ObjectiveType GetMatchObjective (int objectiveNumber)
	{
		if (objectiveNumber == 1) {
			return star1_matchObjective;
		} else if (objectiveNumber == 2) {
			return star2_matchObjective;
		} else {
			return star3_matchObjective;
		}
	}

	public int GetMatchObjectiveValue (int objectiveNumber)
	{
		if (objectiveNumber == 1) {
			return star1_matchObjectiveValue;
		} else if (objectiveNumber == 2) {
			return star2_matchObjectiveValue;
		} else {
			return star3_matchObjectiveValue;
		}
	}
}
