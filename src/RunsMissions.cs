/*
 * Serializable record of a mission defined by a run count and a ball count, plus a reward. The
 * Runs and Balls setters store values without checking completion. Completion changes only through
 * recordCompletion, which returns true the first time, false afterwards, and logs either case.
 */
using System;
using UnityEngine;
[Serializable]
public class RunsMissions
{
    public int missionNumber;
    public string rewardItemId;
    public int rewardAmount;
    public int runs;
    public int balls;
    public bool completed;

    public RunsMissions(int missionNumber, string rewardItemId, int rewardAmount, int runs, int balls, bool completed)
    {
        this.missionNumber = missionNumber;
        this.rewardItemId = rewardItemId;
        this.rewardAmount = rewardAmount;
        this.runs = runs;
        this.balls = balls;
        this.completed = completed;
    }

    public int Runs
    {
        get { return runs; }
        set { runs = value; }
    }

    public int Balls
    {
        get { return balls; }
        set { balls = value; }
    }

    /// <summary>
    /// The return value tells whether this call changed the state, so a caller can grant the reward
    /// only on true.
    /// </summary>
    public bool recordCompletion()
    {
        if (!completed)
        {
            Debug.Log(missionNumber + "is completed");
            completed = true;
            return true;
        }
        else
        {
            Debug.Log(missionNumber + "has already been completed");
            return false;
        }
    }

    public override string ToString()
    {
        return string.Format("[RunsMissions: missionNumber={0}, runs={1}, balls={2}, completed={3}]", missionNumber, runs, balls, completed);
    }

    public int MissionNumber
    {
        get { return missionNumber; }
    }

    public int RewardAmount
    {
        get { return rewardAmount; }
    }
}
