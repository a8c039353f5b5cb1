/*
 * Controls the three power-up buttons during batting: super shot, swing assist and bounce assist.
 * Start caches their rect transforms and builds one reusable slide-down tween per button.
 * startIdle snaps the buttons back and resets the assists before each delivery, and
 * bowlerBallReleased disables and slides away every button whose power-up was not activated. In
 * career mode the whole panel stays hidden until level 5.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using DG.Tweening;

public class PowerupManager_UI : MonoBehaviour {
    public BatsmanController batsmanController;
    public SwingIndicator swingAssist;
    public BounceIndicator1 bounceAssist;

    public Button superShotButton;
    public Button swingAssistButton;
    public Button bounceAssistButton;

    public RectTransform superShotRT, swingAssistRT, bounceAssistRT;

    private Tweener hideTween_SuperShot, hideTween_SwingAssist, hideTween_BounceAssist;

    void Start () {
        // These lookups overwrite any rect transforms assigned in the inspector with the buttons'
        // own.
        superShotRT = superShotButton.GetComponent<RectTransform>();
        swingAssistRT = swingAssistButton.GetComponent<RectTransform>();
        bounceAssistRT = bounceAssistButton.GetComponent<RectTransform>();

        // Each tween moves its button down to an anchored y of -130 over 0.2 seconds. It is
        // created paused and kept alive after finishing, so it can be restarted on every delivery.
        hideTween_SuperShot = superShotRT.DOAnchorPosY(-130, 0.2f).Pause().SetAutoKill(false);
        hideTween_SwingAssist = swingAssistRT.DOAnchorPosY(-130, 0.2f).Pause().SetAutoKill(false);
        hideTween_BounceAssist = bounceAssistRT.DOAnchorPosY(-130, 0.2f).Pause().SetAutoKill(false);

        if ((SuperGameManager.instance != null) && (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.CAREER_MODE)) {
            // For example, at level 3 the panel is deactivated, and from level 5 on it is active.
            doNotShowBeforeLevel(5);	
        }

	}

    /// <summary>
    /// Buttons snap back to their anchored origin; the assists are made ready for the new delivery
    /// and the swing hint follows the striker's hand.
    /// </summary>
    public void startIdle() {
        superShotRT.anchoredPosition = Vector2.zero;
        swingAssistRT.anchoredPosition = Vector2.zero;
        bounceAssistRT.anchoredPosition = Vector2.zero;
        swingAssist.resetSwingAssist();
        swingAssist.setBatsmanSide(batsmanController.isBatsmanRightHanded);
        bounceAssist.resetBounceIndicator();
    }

    public void bowlerBallReleased() {
        // An activated power-up keeps its button in place; only unused ones are disabled, so they
        // cannot be tapped mid-delivery.
        if (batsmanController.isSuperShotActivated == false) {
            superShotButton.interactable = false;
            hideTween_SuperShot.Restart(true);
        }
        if (swingAssist.isSwingAssistActive == false) {
            swingAssistButton.interactable = false;
            hideTween_SwingAssist.Restart(true);            
        }
        if (bounceAssist.isBounceIndicatorActive == false) {
            bounceAssistButton.interactable = false;
            hideTween_BounceAssist.Restart(true);
        }
    }

    private void doNotShowBeforeLevel (int levelNumber) {
		if (FullGameManager.instance.gameLevel.levelNumber < levelNumber) {
			this.gameObject.SetActive (false);
		} else {
			this.gameObject.SetActive (true);
		}
	}

    // The kept tweens go with the scene, so leaving or reloading it does not leave them behind.
    void OnDestroy () {
        hideTween_SuperShot.Kill();
        hideTween_SwingAssist.Kill();
        hideTween_BounceAssist.Kill();
    }


    #region analytics event

    //  ***************** Power Up Settings *******************

    public void event_Powerup(string action)
    {
        Dictionary<string, string> eventDataSource = new Dictionary<string, string>();
        eventDataSource.Add("Action", action);
        eventDataSource.Add("Level", FullGameManager.instance.gameLevel.levelNumber.ToString());
        eventDataSource.Add("Mode", FullGameManager.instance.gameLevel.matchCategory.ToString());
        AnalyticsManager.RecordEvent("Powerup", eventDataSource, false);
    }
    #endregion



}
