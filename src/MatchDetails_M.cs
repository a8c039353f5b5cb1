/*
 * Thin model between the level map and the match details panel. ShowMatchDetails passes the level
 * and the stored helpers to MatchDetails_C.Init, and CloseMatchDetails tells LevelManager_M the
 * panel is gone so the map buttons are re-enabled. Init must run first.
 */
using UnityEngine;

[RequireComponent (typeof(MatchDetails_C))]
public class MatchDetails_M : MonoBehaviour
{
	MainMenu_M mainMenu_M;
	MatchDetails_C matchDetails_C;
	LivesManager livesManager;
	OutOfResource_C outOfResource_C;
	LevelManager_M levelManager_M;

	#region PUBLIC FUNCTIONS
	public void Init (MainMenu_M mainMenu_M, MatchDetails_C matchDetails_C, LivesManager livesManager, OutOfResource_C outOfResource_C, LevelManager_M levelManager_M)
	{
		this.mainMenu_M = mainMenu_M;
		this.matchDetails_C = matchDetails_C;
		this.livesManager = livesManager;
		this.outOfResource_C = outOfResource_C;
		this.levelManager_M = levelManager_M;
	}

	public void ShowMatchDetails (LevelDef level)
	{
		matchDetails_C.Init (this,level, livesManager, outOfResource_C);
	}

	public void CloseMatchDetails ()
	{
		levelManager_M.UpdateMatchDetailsStatus (false);
	}
	#endregion
}
