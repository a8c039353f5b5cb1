/*
 * Plays the wicket cutscene: it moves the outgoing batsman and the non-striker under a shared
 * parent, positions camera, banners and UI, then returns both to the character parent and resumes
 * the match. endCutscene does its work at most once per cutscene, whether reached by the 4-second
 * timer or by skipCutscene. In two game modes each cutscene also counts toward an interstitial ad.
 * Update restores normal time scale once the isInterstitalClosed flag is raised.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using System;

public class CutsceneManager : MonoBehaviour {

	public static CutsceneManager instance;

	public GameObject batsman;
	public GameObject nonStriker;
	public GameObject outgoingIncomingObject;
	public GameObject characterControllersParent;
	public TextMeshProUGUI batsmanName;
	public TextMeshProUGUI battingStyle;
	/// <summary>
	/// Guards endCutscene; reset to false each time a cutscene starts.
	/// </summary>
	public bool cutsceneEndPlayed = false;


    public bool isInterstitalClosed = false;

    public int cutsceneShownCount = 0;

    [Header("Ad Variables")]
    public int numberOfWicketsBeforeAd = 3;

    void Awake () {
		instance = this;
        cutsceneShownCount = 0;
       
        // Overrides any inspector value with 3. It must stay above zero, because
        // checkAndShowInterstitalAd takes the count modulo it and zero throws
        // DivideByZeroException.
        getWicketIntervalFromGameConfig();

    }

    private void Update()
    {
        // One-shot: the flag is cleared as soon as it is handled, so time scale is reset once per
        // raise.
        if(isInterstitalClosed)
        {
            isInterstitalClosed = false;
            Time.timeScale = 1f;
        }
    }
    public void playBatsmanOutCutscene () {

        if(SuperGameManager.instance.currentGame == SuperGameManager.GameModes.CAREER_MODE || SuperGameManager.instance.currentGame == SuperGameManager.GameModes.BARISAL_RIDERS)
        {
            checkAndShowInterstitalAd();
        }
       

        // Resets the shared parent to the origin before reparenting, so the offsets below apply
        // from a known pose.
        completeResetPosition (outgoingIncomingObject.transform);
		batsman.transform.parent = outgoingIncomingObject.transform;
		nonStriker.transform.parent = outgoingIncomingObject.transform;
		nonStriker.transform.localPosition = new Vector3 (-0.33f, 0, -2.65f);
		nonStriker.transform.localEulerAngles = new Vector3 (0, 180, 0);
		outgoingIncomingObject.transform.position = new Vector3 (0, 0, 4.7f);
		outgoingIncomingObject.transform.localEulerAngles = new Vector3 (0, 180, 0);

		Camera.main.GetComponent<CameraController> ().cameraSnapTo (new Vector3 (-1, 0.3f, 7.4f), new Vector3 (5, 60, 0), 60);
		Camera.main.GetComponent<InvertCamera> ().switchCamera (true);
		Camera.main.GetComponent<CameraController> ().playerOutAnimation ();
		StadiumManager.instance.invertBanners (true);
		FullGameUI.instance.showCutsceneUI (true);
		cutsceneEndPlayed = false;
		batsman.GetComponent<BatsmanController> ().playOutgoingCutscene ();
		nonStriker.GetComponent<NonStrikerController> ().playIncomingCutscene ();
		// Ends the cutscene after 4 seconds; a skip before then runs endCutscene first, which
		// cancels this later call.
		Invoke ("endCutscene", 4);

	}

	public void changeBatsmanAppearance (TeamPlayer player) {
		KitColor.instance.setBatsmanFeatures (player);
	}

	public void changeNonStrikerAppearance (TeamPlayer player) {
		KitColor.instance.setNonStrikerFeatures (player);

		batsmanName.text = player.GetFullName ().ToUpper ();
		battingStyle.text = player.isBattingRightHanded ? "RIGHT HANDED BATSMAN" : "LEFT HANDED BATSMAN";
	}

	public void skipCutscene () {
		endCutscene ();
	}

	public void endCutscene () {
		if (!cutsceneEndPlayed) {
			cutsceneEndPlayed = true;
			CancelInvoke ("endCutscene");
			// Kills the camera tweens with the cutsceneCam id without jumping them to their end
			// values.
			DOTween.Kill ("cutsceneCam", false);
			completeResetPosition (outgoingIncomingObject.transform);
			// Reparents first, then zeroes each batsman's pose under the character parent.
			batsman.transform.parent = characterControllersParent.transform;
			nonStriker.transform.parent = characterControllersParent.transform;
			completeResetPosition (batsman.transform);
			completeResetPosition (nonStriker.transform);
			FullGameUI.instance.showCutsceneUI (false);
			FullGameManager.instance.resumeFromNewBatsmanCutscene ();
		}
	}

	void completeResetPosition (Transform t) {
		t.position = Vector3.zero;
		t.localEulerAngles = Vector3.zero;
	}






    // Ads related

    void getWicketIntervalFromGameConfig()
    {
        numberOfWicketsBeforeAd = 3;
    }

    void checkAndShowInterstitalAd()
    {
        cutsceneShownCount++;
        // With 3, ads come on the 3rd, 6th, 9th cutscene and so on. The count still advances when
        // no ad is loaded, so a missed slot is not retried on the next wicket.
        if ((cutsceneShownCount % numberOfWicketsBeforeAd == 0) && (GenericAdManager.instance != null) && (GenericAdManager.instance.IsInterstitialAdLoaded() == true))
        {
            GenericAdManager.instance.ShowInterstitialAd();
        }
    }
}
