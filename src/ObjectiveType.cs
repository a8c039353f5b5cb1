/// <summary>
/// What a level's star objective asks for. FullGameManager.objectiveChecker tests each one and
/// ObjectiveManager turns it into text; the value that goes with it is stored beside it in LevelDef.
/// </summary>
public enum ObjectiveType
{
	RUN_TARGET,
	RUN_RATE_TARGET,
	BOUNDARY_COUNT,
	CONSECUTIVE_BOUNDARY_COUNT,
	SIX_COUNT,
	CONSECUTIVE_SIX_COUNT,
	MAX_DOTS,
	WIN_WITH_WICKETS_LEFT,
	SCORE_WITH_VIRAT,
	SCORE_WITH_OTHERS,
	WIN_ON_LAST_BALL,
	SCORE_AGAINST_SPINNERS,
	SCORE_AGAINST_PACERS,
	SCORE_OVER_X_IN_ANY_OVER,
	SCORE_OVER_X_IN_ANY_OVER_SPINNER,
	SCORE_OVER_X_IN_ANY_OVER_PACER,
	SCORE_WITH_LEFTIES,
	WIN_WITHOUT_BOUNDARY,
	WIN_WITH_BALLS_LEFT,
	NO_LBWS,
	NO_HIT_WICKETS
}
