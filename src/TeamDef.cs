using System.Collections.Generic;

/// <summary>
/// A team and its squad. CricketSimStarter builds these for every match; the player's team bats
/// from position 0 and the opponents' bowlers are picked from their squad by bowling style.
/// </summary>
[System.Serializable]
public class TeamDef
{
	public string fullName;
	public string shortName;
	public List<TeamPlayer> teamPlayers;

	public TeamDef (string fullName, string shortName)
	{
		this.fullName = fullName;
		this.shortName = shortName;
		teamPlayers = new List<TeamPlayer> ();
	}
}
