/*
 * Renders one numbered level objective as a sentence, styled by the active scene and the inspector
 * flags. Init stores the level and the 1-based objective number, and UpdateDisplay then picks a
 * layout. In the main menu only the plain sentence is shown. In the arcade scene a gutter tick or
 * cross, an optional progress suffix and a black or red colour reflect whether the game manager
 * reports the objective as met. Text is written only for career, T20 and test matches, and any
 * other scene leaves the display untouched.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Objectives_C : MonoBehaviour {

	[Tooltip("FALSE in Main Menu scene, TRUE in others. Hence can be hard coded")]
	public bool showGutter;
	[Tooltip("TRUE in mid game screens to show current status of achievement, FALSE in MatchStart_UI")]
	public bool showCompletionStatus;
	[Tooltip("TRUE only in GameOver_UI. This means current status will be shown")]
	public bool showOnlyTicks;
	[Tooltip("Completed is Black, Incomplete is red")]
	public bool showCompletionStatusInColor;

	public TextMeshProUGUI objectiveText;

	private LevelDef level;
	private int objectiveNumber;

	[Header("Arcade-V1 elements")]
	public GameObject gutter;
	public Image tickCrossHolder;
	public Sprite tick;
	public Sprite cross;

	public void Init(LevelDef level, int objectiveNumber) {
		this.level = level;
		this.objectiveNumber = objectiveNumber;
		// Init must run before any display work, because every lookup below reads level and
		// objectiveNumber.
		UpdateDisplay();
	}

	private void UpdateDisplay() {

		Scene currentScene = SceneManager.GetActiveScene ();

		if (currentScene.name == "MainMenu") {
			gutter.SetActive (false);
			if (level.matchCategory == MatchCategory.CAREER || level.matchCategory == MatchCategory.T20 || level.matchCategory == MatchCategory.TEST) {
				objectiveText.text = ObjectiveManager.GetObjectivesInStatement (level.GetMatchObjective (objectiveNumber), level.GetMatchObjectiveValue (objectiveNumber));
				objectiveText.alignment = TextAlignmentOptions.Center;
			}
		}
			
		else if (SceneManager.GetActiveScene().name == "Arcade-V1") {
			ResolveTicksCrosses();
			if (level.matchCategory == MatchCategory.CAREER || level.matchCategory == MatchCategory.T20 || level.matchCategory == MatchCategory.TEST) {

				if (WasObjectiveAchieved ()) {
					objectiveText.text = ObjectiveManager.GetObjectivesInStatement (level.GetMatchObjective (objectiveNumber), level.GetMatchObjectiveValue (objectiveNumber));
					if (showCompletionStatusInColor) {
						objectiveText.color = Color.black;
					}
				} else {
					if (showCompletionStatus) {
						// Only unmet objectives get the progress suffix, which is a space followed
						// by the manager's current update for this objective and its target value.
						objectiveText.text = ObjectiveManager.GetObjectivesInStatement (level.GetMatchObjective (objectiveNumber), level.GetMatchObjectiveValue (objectiveNumber))
						+ " " + FullGameManager.instance.getCurrentUpdateOnObjective (level.GetMatchObjective (objectiveNumber), level.GetMatchObjectiveValue (objectiveNumber));
					} else {
						objectiveText.text = ObjectiveManager.GetObjectivesInStatement (level.GetMatchObjective (objectiveNumber), level.GetMatchObjectiveValue (objectiveNumber));
					}
					if (showCompletionStatusInColor) {
						objectiveText.color = Color.red;
					}
				}
			}
		}
	}

	private void ResolveTicksCrosses() {
		if (showGutter) {
			gutter.SetActive (true);
			objectiveText.alignment = TextAlignmentOptions.Left;
		} else {
			gutter.SetActive (false);
			objectiveText.alignment = TextAlignmentOptions.Center;
		}
		// activeSelf reflects the SetActive call just above, so ticks and crosses are resolved
		// only when showGutter is true.
		if (gutter.activeSelf) {
			if (WasObjectiveAchieved ()) {
				tickCrossHolder.gameObject.SetActive (true);
				tickCrossHolder.sprite = tick;
			} else {
				// With showOnlyTicks, an unmet objective shows nothing instead of a cross.
				if (showOnlyTicks) {
					tickCrossHolder.gameObject.SetActive (false);
				} else {
					tickCrossHolder.gameObject.SetActive (true);
					tickCrossHolder.sprite = cross;
				}
					
			}
		}
	}

	private bool WasObjectiveAchieved() {
		return FullGameManager.instance.objectiveChecker(level.GetMatchObjective(objectiveNumber), level.GetMatchObjectiveValue(objectiveNumber));
	}
}
