/*
 * Drives the career level map screen. When the map is enabled it hides the player icon and the
 * page arrows, then waits for the menu fade to finish. It then scrolls the snap view to the page
 * that holds the current unlocked level and places the icon there, sliding it from the previous
 * level when that level is newly reached. Last, it attaches a ripple behind the current level's
 * icon. Init must run first: it supplies the model, level and page that the display coroutine
 * reads, and it builds the reusable "locked" message sequence. Button interactivity is turned off
 * while match details are shown, and leaving the map hands the screen swap back to LevelManager_M.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI.Extensions;
using System.Collections.Generic;

public class LevelManager_C : MonoBehaviour
{
	public RectTransform viratIcon;
	public RectTransform[] levelMapPages;
	public HorizontalScrollSnap horzScrollSnap;
	public RectTransform rippleParent;
	public Image rippleChild1;
	public Image rippleChild2;

	[Header ("Disabled Buttons")]
	public Button nextButton;
	[Header ("Disabled Buttons")]
	public Button previousButton;
	[Header ("Disabled Buttons")]
	public Button backButton;
	public GameObject prevArrow;
	public GameObject nextArrow;

	/// <summary>
	/// Set in Init, and every model call in this class depends on it.
	/// </summary>
	LevelManager_M levelManager_M;

	public RectTransform lockedMsg;
	public CanvasGroup lockedMsgRt;
	Sequence lockedMsgSequence;
	Tweener lockedMsgRiseTween;

	/// <summary>
	/// One-based level number, so it is used as currentUnlockedLevel - 1 to index both the icons
	/// and the saved levels.
	/// </summary>
	int currentUnlockedLevel;
	/// <summary>
	/// Zero-based index into levelMapPages and the scroll snap pages.
	/// </summary>
	int currentLevelMapPage;

	#region PUBLIC FUNCTIONS
	/// <summary>
	/// LevelManager_M.ShowCareerModeMap calls this before it requests the screen swap, so these
	/// fields are already set when OnEnable starts the display coroutine.
	/// </summary>
	public void Init (LevelManager_M levelManager_M, int currentUnlockedLevel, int currentLevelMapPage)
	{
		this.levelManager_M = levelManager_M;
		this.currentUnlockedLevel = currentUnlockedLevel;
		this.currentLevelMapPage = currentLevelMapPage;

		SetupTween ();
	}

	public void CloseCareerModeMap ()
	{
		rippleParent.gameObject.SetActive (false);
		levelManager_M.CloseCareerModeMap (true);
		event_ObjectivesScreenOpened("BackToHomeScreen");
	}

	public void CheatUnlockAllLevels ()
	{
		levelManager_M.CheatUnlockAllLevels ();
	}
	#endregion

	#region PRIVATE FUNCTIONS

	/// <summary>
	/// LevelManager_M passes this to ScreenTransition.SwapScreens as the map's show or hide
	/// callback. Activating the object runs OnEnable.
	/// </summary>
	public void LevelManagerDisplayStatus (bool activate)
	{
		gameObject.SetActive (activate);
	}

	void Start ()
	{

	}

	/// <summary>
	/// Runs on every activation, so the icon, arrows and ripple are laid out again each time the
	/// map opens. Buttons start enabled because the match details panel is closed at that point.
	/// </summary>
	void OnEnable ()
	{
		rippleParent.gameObject.SetActive (false);
		StartCoroutine (PrepareScreenForDisplay ());

		UpdateButtonStatus (true);
		ScreenManager.instance.ChangeScene1Screen (ScreenManager.Scene1Screens.LEVEL_MAP);
	}

	/// <summary>
	/// Timeline: hide the icon and arrows, wait for the menu fade, scroll and reparent the icon,
	/// wait 0.2 s, place and show the icon, wait 0.5 s, then show the ripple.
	/// </summary>
	IEnumerator PrepareScreenForDisplay ()
	{
		HideViratIcon ();
		HidePrevNextArrows ();
		yield return new WaitForSeconds (ObtariaConfig.MENU_SCREEN_FADE_OUT_DURATION);

		ScrollToCurrentPage ();
		RepositionViratIcon ();
		yield return new WaitForSeconds (0.2f);

		PrepareViratIconAnimation ();
		yield return new WaitForSeconds (0.5f);

		RepositionAndStartRipple ();
	}

	/// <summary>
	/// The previous sequence is killed so a repeated Init leaves only one sequence. The new
	/// sequence is paused and not auto-killed, so Restart can replay it for each tap. Timeline:
	/// from 0 to 0.2 s it fades in and grows to full size, it holds until 1.1 s, it shrinks to 0.6
	/// and fades out by 1.4 s, and then it is hidden.
	/// </summary>
	void SetupTween ()
	{
		lockedMsgSequence.Kill ();
		lockedMsgSequence = DOTween.Sequence ().Pause ().SetAutoKill (false).OnComplete (() => {
			lockedMsg.gameObject.SetActive (false);
		});

		lockedMsgSequence
			.Append (lockedMsgRt.DOFade (1.0f, 0.2f)).Join (lockedMsg.DOScale (1.0f, 0.2f))
			.Insert (1.1f, lockedMsg.DOScale (0.6f, 0.3f))
			.Insert (1.1f, lockedMsgRt.DOFade (0f, 0.3f));

		lockedMsg.gameObject.SetActive (false);
	}

	public void PlayLockedAnimation (Vector2 startPos)
	{
		// Position is the tapped icon's position plus this panel's own offset plus a configured
		// adjustment.
		lockedMsg.anchoredPosition = startPos + GetComponent<RectTransform> ().anchoredPosition + ObtariaConfig.MAP_UNLOCKED_TEXT_POS_ADJUSTMENT;
		lockedMsgRt.alpha = 0f;
		lockedMsg.gameObject.SetActive (true);

		// A rise that is still playing is killed, so a quick second tap restarts the rise from the
		// new spot instead of stacking tweens.
		if (lockedMsgRiseTween != null && lockedMsgRiseTween.IsPlaying ()) {
			lockedMsgRiseTween.Kill ();
		}
		// Rises 70 units above the start over 1.5 s with pixel snapping, while the sequence
		// handles fade and scale.
		lockedMsgRiseTween = lockedMsg.DOAnchorPosY (startPos.y + GetComponent<RectTransform> ().anchoredPosition.y + 70f + ObtariaConfig.MAP_UNLOCKED_TEXT_POS_ADJUSTMENT.y, 1.5f, true).SetEase (Ease.OutExpo);
		lockedMsgSequence.Restart (true);
	}

	void HideViratIcon ()
	{
		viratIcon.gameObject.SetActive (false);
	}

	void RepositionViratIcon ()
	{
		// Passing false keeps the icon's anchored values, so its later anchoredPosition writes are
		// relative to the page.
		viratIcon.transform.SetParent (levelMapPages [currentLevelMapPage].transform, false);
	}

	void RepositionAndStartRipple ()
	{
		// Attached to the current level's icon with local values kept, then moved to a fixed
		// offset below its centre.
		rippleParent.transform.SetParent (levelManager_M.levelIcon_M [currentUnlockedLevel - 1].transform, false);
		rippleParent.anchoredPosition = new Vector2 (0, -19.5f);
		// Sibling index 0 draws the ripple first, which places it behind the icon's other
		// children.
		rippleParent.transform.SetSiblingIndex (0);
		rippleChild1.color = ObtariaUtils.ColorRGB (130f, 255f, 250f);
		rippleChild2.color = ObtariaUtils.ColorRGB (130f, 255f, 250f);
		rippleParent.gameObject.SetActive (true);
	}

	/// <summary>
	/// Calls PreviousScreen or NextScreen once for each page of distance. For example, going from
	/// page 3 to page 1 gives a difference of 2, so PreviousScreen runs twice.
	/// </summary>
	void ScrollToCurrentPage ()
	{
		Debug.Log ("Current Page - " + horzScrollSnap.CurrentPage + " Destination Page - " + currentLevelMapPage);

		int pageDifference;
		pageDifference = horzScrollSnap.CurrentPage - currentLevelMapPage;

		if (pageDifference > 0) {
			for (int i = 0; i < pageDifference; i++) {
				Debug.Log ("Scroll Prev - " + i);
				horzScrollSnap.PreviousScreen ();
			}
		} else if (pageDifference < 0) {
			for (int i = 0; i < (-1 * pageDifference); i++) {
				Debug.Log ("Scroll Next - " + i);
				horzScrollSnap.NextScreen ();
			}
		} else {
			Debug.Log ("Already on the correct page");
			// No scroll happens in this case, so OnPageChange is called directly to bring back the
			// arrows that PrepareScreenForDisplay hid.
			OnPageChange (horzScrollSnap._currentPage);
		}
	}

	void PrepareViratIconAnimation ()
	{
		// The icon is placed directly when the level was played before or starts a page. Otherwise
		// it slides from the previous level's icon (index currentUnlockedLevel - 2), which sits on
		// the same page.
		if (PlayerDataManager.instance.playerData.gameLevels [currentUnlockedLevel - 1].hasPlayedLevelBefore || IsLevelFirstOnPage ()) {
			ShowViratIconWithNoAnimation (levelManager_M.levelIcon_M [currentUnlockedLevel - 1].GetComponent<RectTransform> ().anchoredPosition);
		} else {
			ShowViratIconWithAnimation (levelManager_M.levelIcon_M [currentUnlockedLevel - 2].GetComponent<RectTransform> ().anchoredPosition, levelManager_M.levelIcon_M [currentUnlockedLevel - 1].GetComponent<RectTransform> ().anchoredPosition);
		}

		viratIcon.gameObject.SetActive (true);
	}

	bool IsLevelFirstOnPage ()
	{
		// Linear match of the level number against the configured page start levels.
		foreach (int pageStartLevel in ObtariaConfig.PAGE_START_LEVELS) {
			if (pageStartLevel == currentUnlockedLevel) {
				ObtariaUtils.Log ("Level is first on Page");
				return true;
			}
		}

		ObtariaUtils.Log ("Level is NOT first on Page");
		return false;
	}

	public void ShowViratIconWithNoAnimation (Vector2 pos)
	{
		// Fixed offset from the level icon: an icon at (200, 300) puts the player icon at (130,
		// 210).
		viratIcon.anchoredPosition = new Vector2 (pos.x - 70f, pos.y - 90f);
	}

	/// <summary>
	/// Both endpoints get the same (-70, -90) offset as the static placement. The icon jumps to the
	/// first point and tweens to the second over 1 s without snapping. The log loop only records
	/// the points.
	/// </summary>
	public void ShowViratIconWithAnimation (Vector2 startPos, Vector2 endPos)
	{
		ObtariaUtils.Log (string.Format ("Start Pos - {0}, End Pos - {1}", startPos.ToString (), endPos.ToString ()));

		Vector3[] virat_Pos = {
			new Vector3 (startPos.x - 70f, startPos.y - 90f, 0),
			new Vector3 (endPos.x - 70f, endPos.y - 90f, 0)
		};

		foreach (Vector3 calculatedPos in virat_Pos) {
			ObtariaUtils.Log (string.Format ("Calculated Pos - {0}", calculatedPos.ToString ()));
		}

		viratIcon.anchoredPosition = virat_Pos [0];
		viratIcon.DOAnchorPos (virat_Pos [1], 1f, false);
	}

	/// <summary>
	/// Page 0 shows only the next arrow and the last page (from the snap's child count) shows only
	/// the previous arrow. Any page in between shows both.
	/// </summary>
	public void OnPageChange (int currentPage)
	{
		if (currentPage <= 0) {
			prevArrow.SetActive (false);
			nextArrow.SetActive (true);
		} else if (currentPage >= horzScrollSnap.ChildObjects.Length - 1) {
			prevArrow.SetActive (true);
			nextArrow.SetActive (false);
		} else {
			prevArrow.SetActive (true);
			nextArrow.SetActive (true);
		}
	}

	void HidePrevNextArrows ()
	{
		prevArrow.SetActive (false);
		nextArrow.SetActive (false);
	}

	/// <summary>
	/// Buttons are disabled while match details are displayed. MatchDetails_M.CloseMatchDetails
	/// sends false through LevelManager_M, which re-enables them.
	/// </summary>
	public void UpdateMatchDetailsStatus (bool isDisplayed)
	{
		UpdateButtonStatus (!isDisplayed);
	}

	void UpdateButtonStatus (bool isEnabled)
	{
		nextButton.interactable = isEnabled;
		previousButton.interactable = isEnabled;
		backButton.interactable = isEnabled;
	}
	#endregion
	#region ANALYTICS

	public void event_ObjectivesScreenOpened (string action)
	{
		// Logged with a single "Action" attribute, for example "BackToHomeScreen" from
		// CloseCareerModeMap.
		Dictionary<string, string> attributeList = new Dictionary<string, string> ();
		attributeList.Add ("Action", action);
		AnalyticsManager.RecordEvent ("ObjectivesScreenOpened", attributeList, true);
	}

	#endregion
}
