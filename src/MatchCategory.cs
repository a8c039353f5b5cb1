/// <summary>
/// The kind of match a level is played as. Objectives_C shows objective text only for these.
/// </summary>
public enum MatchCategory
{
	CAREER, T20, TEST
}
