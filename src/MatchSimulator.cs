using System.Collections.Generic;
using UnityEngine;

/*****************************************************************
** MatchSimulator
** Simulates the actions of the computer controlled team in cricket matches
** Used for quick match simulation and AI opponent behavior
******************************************************************/

/// <summary>
/// Simulates cricket match behavior for computer-controlled teams
/// Handles batting, bowling, and scoring simulations
/// </summary>
public class MatchSimulator : MonoBehaviour
{
    // =====================================================
    // SINGLETON INSTANCE
    // =====================================================
    #region Singleton Pattern
    /// <summary>
    /// Singleton instance for global access to match simulation
    /// </summary>
    public static MatchSimulator instance;
    #endregion
    
    // =====================================================
    // MATCH SIMULATION DATA
    // =====================================================
    #region Match Data
    /// <summary>
    /// The number of overs in the match
    /// </summary>
    private int matchOvers = 5;
    
    /// <summary>
    /// The maximum number of wickets before all-out
    /// </summary>
    private int matchWickets = 10;
    
    /// <summary>
    /// List tracking scores at the end of each over
    /// </summary>
    public List<int> overEnd_Scores;
    
    /// <summary>
    /// List tracking wickets taken at the end of each over
    /// </summary>
    public List<int> overEnd_Wickets;
    #endregion

    // =====================================================
    // LIFECYCLE METHODS
    // =====================================================
    #region Unity Lifecycle Methods
    /// <summary>
    /// Initialize singleton instance
    /// </summary>
    private void Awake()
    {
        instance = this;
    }
    #endregion
    
    // =====================================================
    // BOWLING SIMULATION METHODS
    // =====================================================
    #region Bowling Simulation
    /// <summary>
    /// Simulates bowling for each over of the match for player team
    /// </summary>
    public void simulateBowlingForPlayerTeam()
    {
        // Each of matchOvers overs adds one entry to both lists, which are never cleared here;
        // calling this again adds more entries after the old ones.
        for (int overNumber = 0; overNumber < matchOvers; overNumber++)
        {
            selectBowler(overNumber);
            incrementOverBowled();

            simulateOverEndScore();
            simulateOverEndWickets();
        }
    }
    
    /// <summary>
    /// Selects a bowler for the specified over number
    /// </summary>
    /// <param name="bowlerNumber">The over number to select a bowler for</param>
    private void selectBowler(int bowlerNumber)
    {
        // Over numbers of 5 and above wrap back by 5, so over 6 uses bowler 1.
        if (bowlerNumber >= 5)
            bowlerNumber -= 5;
    }
    
    /// <summary>
    /// Increments the counter for overs bowled by the selected bowler
    /// </summary>
    private void incrementOverBowled()
    {
    }

    /// <summary>
    /// Simulates the score at the end of an over
    /// Adds a random score between 8 and 14 to the overEnd_Scores list
    /// </summary>
    private void simulateOverEndScore()
    {
        int min = 8;
        int max = 15;

        // Random.Range with ints excludes max, so each over adds 8 to 14 runs.
        int overEndScore = Random.Range(min, max);

        overEnd_Scores.Add(overEndScore);
    }

    /// <summary>
    /// Simulates the wickets at the end of an over
    /// Adds a random number of wickets (0-2) to the overEnd_Wickets list
    /// </summary>
    private void simulateOverEndWickets()
    {
        int min = 0;
        int max;
        // Once 8 wickets are down, Range(0, 0) returns 0, so no more wickets fall. Below 8, up to
        // 2 can fall per over, so the total can still reach 9 but never 10.
        if (getCurrentWickets() < 8)
            max = 3;
        else
            max = 0;

        int overEndWickets = Random.Range(min, max);

        overEnd_Wickets.Add(overEndWickets);
    }
    #endregion

    // =====================================================
    // BATTING SIMULATION METHODS
    // =====================================================
    #region Batting Simulation
    /// <summary>
    /// Simulates the rest of the player team's innings over by over from the match as it stands,
    /// adding each over's runs, wickets and balls to the match totals, until the target is reached,
    /// the last over is bowled or the last wicket falls
    /// </summary>
    /// <returns>True if player team reached the target</returns>
    public bool simulateBattingForPlayerTeam()
    {
        FullGameManager game = FullGameManager.instance;
        matchOvers = game.maximumOvers;
        matchWickets = game.maximumWickets;
        while (game.teamRuns < game.targetToChase && game.teamBallsFaced < matchOvers * 6 && game.teamWickets < matchWickets)
        {
            // An over in progress gets the share of the over's runs for the balls it has left.
            int ballsLeftInOver = 6 - game.teamBallsFaced % 6;
            simulateOverEndScore();
            simulateOverEndWickets();
            game.teamRuns += overEnd_Scores[overEnd_Scores.Count - 1] * ballsLeftInOver / 6;
            game.teamWickets = Mathf.Min(game.teamWickets + overEnd_Wickets[overEnd_Wickets.Count - 1], matchWickets);
            game.teamBallsFaced += ballsLeftInOver;
            game.oversCompleted = game.teamBallsFaced / 6;
            game.ballNumber = 0;
        }

        return game.teamRuns >= game.targetToChase;
    }

    /// <summary>
    /// Gets the current wickets taken in the innings
    /// Returns the sum of the wickets in overEnd_Wickets
    /// </summary>
    /// <returns>The total number of wickets taken so far</returns>
    public int getCurrentWickets()
    {
        // This sums the whole list, so it counts entries left from any earlier simulation too.
        int wickets = 0;
        foreach (var value in overEnd_Wickets)
        {
            wickets = wickets + value;
        }

        return wickets;
    }
    
    /// <summary>
    /// Gets the current score in the innings
    /// Currently returns a fixed placeholder value
    /// </summary>
    /// <returns>The placeholder score</returns>
    public int getCurrentScore()
    {
        return 666;
    }
    #endregion
}
