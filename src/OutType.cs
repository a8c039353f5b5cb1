/// <summary>
/// How a batsman got out. FullGameManager counts LBW and HITWICKET dismissals for the NO_LBWS and
/// NO_HIT_WICKETS objectives.
/// </summary>
public enum OutType
{
	CATCH, LBW, HITWICKET, BOWLED
}
