/// <summary>
/// What winning a career level pays: coins by the stars of the match, and energy.
/// </summary>
public struct LevelCompletionResouceStruct
{
	public int levelNumber;
	public int tokens_1_Star;
	public int tokens_2_Star;
	public int tokens_3_Star;
	public int energy;

	public LevelCompletionResouceStruct (int levelNumber, int tokens_1_Star, int tokens_2_Star, int tokens_3_Star, int energy)
	{
		this.levelNumber = levelNumber;
		this.tokens_1_Star = tokens_1_Star;
		this.tokens_2_Star = tokens_2_Star;
		this.tokens_3_Star = tokens_3_Star;
		this.energy = energy;
	}
}
