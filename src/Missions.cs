/*
 * Serializable record of one mission's progress and reward. Progress is set through CurrentValue
 * or updateCurrentValue, and both overwrite rather than add to the value. Either path marks the
 * mission complete once the value reaches targetValue. recordCompletion flips completed only once,
 * so callers can tell a fresh completion from a repeat.
 */
using System;
using UnityEngine;
[Serializable]
public class Missions
{
    public string missionName;
    public string description;
    public string rewardItemId;
    public int rewardAmount;
    public int currentValue;
    public int targetValue = 1;
    public bool completed;

    public Missions(string missionName, string description, string rewardItemId, int rewardAmount, int currentValue, int targetValue, bool completed)
    {
        this.missionName = missionName;
        this.description = description;
        this.rewardItemId = rewardItemId;
        this.rewardAmount = rewardAmount;
        this.currentValue = currentValue;
        this.targetValue = targetValue;
        this.completed = completed;
    }

    public int CurrentValue
    {
        get { return currentValue; }
        set
        {
            currentValue = value;
            // The setter discards recordCompletion's result, so callers that need to know whether
            // completion is new should use updateCurrentValue.
            if (currentValue >= targetValue)
            { recordCompletion(); }
        }
    }

    public bool updateCurrentValue(int value)
    {
        bool changed = false;
        currentValue = value;
        if (currentValue >= targetValue)
        {
            // With targetValue 5, the first update to 5 or more returns true and every later one
            // returns false, because completed is already set.
            changed = recordCompletion();
        }
        return changed;

    }

    public bool isCompleted()
    {
        return completed;
    }

    public bool recordCompletion()
    {
        if (!completed)
        {
            completed = true;
            return true;
        }
        else
            return false;
    }

    public int RewardAmount
    {
        get { return rewardAmount; }
    }

    public override string ToString()
    {
        return string.Format("[Missions: missionName={0}, rewardAmount={1}, currentValue={2}, targetValue={3}, completed={4}]", missionName, rewardAmount, currentValue, targetValue, completed);
    }
}
