/*
 * Checks that a level keeps its best star count across plays, while the temporary count follows
 * the latest play, and that a reset clears the stars and locks the level again.
 */
using UnityEngine;
using Xunit;

// The rules a level's stars carry.
public class RulesTests
{
	static LevelDef Level ()
	{
		// A level 2 T20 chase of 185, with RR batting from 159/3 after 10 overs against DD.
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

		// The second play met one objective, so the temporary count is 1, but the stored count
		// stays at the earlier 2.
		Assert.Equal (1, level.starsAchieved_Temp);
		Assert.Equal (2, level.GetStarsAchievedInLevel ());

		level.ResetLevelProgress ();
		Assert.Equal (0, level.GetStarsAchievedInLevel ());
		Assert.False (level.isUnlocked);
	}
}
