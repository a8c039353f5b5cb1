/// <summary>
/// The result of a tap. The run results carry their run count, 7 is the super shot and 8 to 10
/// are the out results that pair with the shot table's case8_Out, case9_Out and case10_Out.
/// </summary>
public enum ShotTime
{
	NONE = 0,
	ONE = 1,
	TWO = 2,
	THREE = 3,
	FOUR = 4,
	SIX = 6,
	SUPER_SHOT = 7,
	DEFENSIVE_WRONG_SIDE = 8,
	OFFENSIVE_WRONG_SIDE = 9,
	LATE_OUT_RIGHT_SIDE = 10,
	VERY_EARLY_MISS = 11,
	VERY_LATE = 12,
	// Set at the start of each delivery and replaced by the tap, so no shot clip is chosen for it.
	NOT_ATTEMPTED = 13,
	LATE_OUT = 14
}
