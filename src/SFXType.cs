/// <summary>
/// Sound effect names; the name itself is the SoundManager clip name.
/// </summary>
public enum SFXType
{
	BowlerFast, BowlerSpin
}
