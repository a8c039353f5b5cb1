/// <summary>
/// Turns a level's objective and its value into the sentence shown on the match details, match
/// start, pause and game over screens.
/// </summary>
public class ObjectiveManager
{
	/// <summary>
	/// Builds the text by joining the number straight into a fixed sentence, so RUN_TARGET with 150
	/// reads "Chase down 150 runs"; the same objective and value always give the same text,
	/// whichever screen asks.
	/// </summary>
	public static string GetObjectivesInStatement (ObjectiveType objective, int value)
	{
		switch (objective) {
		case ObjectiveType.RUN_TARGET:
			return "Chase down " + value + " runs";
		case ObjectiveType.RUN_RATE_TARGET:
			return "Win at a run rate of " + value + " or more";
		case ObjectiveType.BOUNDARY_COUNT:
			return "Hit " + value + " boundaries";
		case ObjectiveType.CONSECUTIVE_BOUNDARY_COUNT:
			return "Hit " + value + " boundaries in a row";
		case ObjectiveType.SIX_COUNT:
			return "Hit " + value + " sixes";
		case ObjectiveType.CONSECUTIVE_SIX_COUNT:
			return "Hit " + value + " sixes in a row";
		case ObjectiveType.MAX_DOTS:
			return "Win with no more than " + value + " dot balls";
		case ObjectiveType.WIN_WITH_WICKETS_LEFT:
			return "Win with " + value + " wickets in hand";
		case ObjectiveType.SCORE_WITH_VIRAT:
			return "Score " + value + " runs with Mashrafe";
		case ObjectiveType.SCORE_WITH_OTHERS:
			return "Score " + value + " runs with the other batsmen";
		// The only case here that ignores value; the level can store any number for it.
		case ObjectiveType.WIN_ON_LAST_BALL:
			return "Win on the last ball";
		case ObjectiveType.SCORE_AGAINST_SPINNERS:
			return "Score " + value + " runs against spinners";
		case ObjectiveType.SCORE_AGAINST_PACERS:
			return "Score " + value + " runs against pacers";
		case ObjectiveType.SCORE_OVER_X_IN_ANY_OVER:
			return "Score " + value + " runs in an over";
		case ObjectiveType.SCORE_OVER_X_IN_ANY_OVER_SPINNER:
			return "Score " + value + " runs in a spinner's over";
		case ObjectiveType.SCORE_OVER_X_IN_ANY_OVER_PACER:
			return "Score " + value + " runs in a pacer's over";
		case ObjectiveType.SCORE_WITH_LEFTIES:
			return "Score " + value + " runs with left-handers";
		case ObjectiveType.WIN_WITHOUT_BOUNDARY:
			// A value of zero turns the limit into a "without" sentence, while 2 reads "Win with
			// no more than 2 boundaries"; the LBW and hit-wicket cases below follow the same rule.
			return (value == 0) ? "Win without hitting a boundary" : "Win with no more than " + value + " boundaries";
		case ObjectiveType.WIN_WITH_BALLS_LEFT:
			return "Win with " + value + " balls to spare";
		case ObjectiveType.NO_LBWS:
			return (value == 0) ? "Win without losing a wicket LBW" : "Win with no more than " + value + " LBWs";
		case ObjectiveType.NO_HIT_WICKETS:
			return (value == 0) ? "Win without a hit wicket" : "Win with no more than " + value + " hit wickets";
		}

		// An objective with no case here, including any value added to ObjectiveType later, gets
		// an empty string, so its line shows blank rather than failing.
		return string.Empty;
	}
}
