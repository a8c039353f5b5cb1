using UnityEngine;
using TMPro;

/// <summary>
/// One level on the career map: shows its number, lock and stars; a tap opens the match details,
/// or the locked popup while the level is locked.
/// </summary>
public class LevelIcon_M : MonoBehaviour
{
	MainMenu_M mainMenu_M;
	LevelManager_M levelManager_M;
	MatchDetails_M matchDetails_M;
	LevelDef level;

	public TextMeshProUGUI levelNumberText;
	public GameObject lockIcon;
	[Tooltip ("Star 1 to 3, each shown once achieved")]
	public GameObject[] stars;

	public void Init (MainMenu_M mainMenu_M, LevelManager_M levelManager_M, MatchDetails_M matchDetails_M, LevelDef level)
	{
		this.mainMenu_M = mainMenu_M;
		this.levelManager_M = levelManager_M;
		this.matchDetails_M = matchDetails_M;
		this.level = level;
		UpdateIcon ();
	}

	void UpdateIcon ()
	{
		levelNumberText.text = level.levelNumber.ToString ();
		lockIcon.SetActive (!level.isUnlocked);
		int starsAchieved = level.GetStarsAchievedInLevel ();
		for (int i = 0; i < stars.Length; i++) {
			stars [i].SetActive (i < starsAchieved);
		}
	}

	public void OnClickLevelIcon ()
	{
		if (level.isUnlocked) {
			// The map's paging and back buttons stay off until the details close.
			levelManager_M.UpdateMatchDetailsStatus (true);
			matchDetails_M.ShowMatchDetails (level);
		} else {
			levelManager_M.PlayLockedAnimation (GetComponent<RectTransform> ().anchoredPosition);
		}
	}

	public void CheatUnlockThisLevel ()
	{
		level.UnlockLevel ();
		UpdateIcon ();
	}
}
