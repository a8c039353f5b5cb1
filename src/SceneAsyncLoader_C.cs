using UnityEngine;
using System.Collections;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class SceneAsyncLoader_C: MonoBehaviour {

	[Header("Optional UI Elements")]
	public Text percentageText;
	public Image loadingBar;
	public Button playButton;
	public bool hidePlayButtonOnStart;

	public Canvas screenFadeCanvas;
	public Image screenFadeMask;
	
	private SceneAsyncLoader_M sceneAsyncLoader_M;

	//initialize the required vars so that we disable it in the inspector
	public void InitializeScript (SceneAsyncLoader_M sceneAsyncLoader_M) {
		// The component stays disabled until it gets the loader reference. Enabling it here keeps
		// Update from running without one.
		this.sceneAsyncLoader_M = sceneAsyncLoader_M;
		enabled = true;

		DisableScreenFadeMask();
	}

	void OnEnable () {
		if(playButton != null) {
			playButton.interactable = false;

			if(hidePlayButtonOnStart) {
				playButton.gameObject.SetActive(false);
			}
		}
	}
	
	void Update () {

		if(percentageText != null) {
			percentageText.text = sceneAsyncLoader_M.loadPercentage.ToString() + "%";
		}

		if(loadingBar != null) { 
			// Divides by 100 in float to map the percentage onto fillAmount. For example, 60 gives
			// 0.6.
			loadingBar.fillAmount = sceneAsyncLoader_M.loadPercentage/100;
		}

		if(playButton != null) {
			// A held load stops at progress 0.9, so that counts as loaded.
			if(sceneAsyncLoader_M.async.progress >= 0.9f && !playButton.IsInteractable()) {
				ShowPlayButton();

			}
		}
	}

	public void ShowPlayButton () {

		if(playButton != null) {
			playButton.gameObject.SetActive(true);
			playButton.interactable = true;

			if(playButton != null) {
				playButton.onClick.AddListener(ActivateScene);
			}
		}
		
	}


	//called from the button click event or whenever the scene wants to load the next loaded scene
	public void ActivateScene () {

		if(sceneAsyncLoader_M != null) {

			PlayScreenFade();

			if(playButton != null) {
				//remove listener for this method just in case
				playButton.onClick.RemoveListener(ActivateScene);
			}

			StartCoroutine(ActivateSceneDelay());


		}

	}

	private IEnumerator ActivateSceneDelay ()
	{

		// Waits the fade-in duration of 0.3 s, so the mask is up before the scene switches.
		yield return new WaitForSeconds(ObtariaConfig.MENU_SCREEN_FADE_IN_DURATION);
		sceneAsyncLoader_M.FinishAsyncActivation();

	}

	private void DisableScreenFadeMask () {
		// Only the mask is checked, so screenFadeCanvas must be set whenever screenFadeMask is.
		if(screenFadeMask!=null) {
			screenFadeCanvas.gameObject.SetActive(false);
			screenFadeMask.gameObject.SetActive(false);
			screenFadeMask.GetComponent<CanvasGroup>().alpha = 0;
		}

	}

	private void PlayScreenFade () {
		if(screenFadeMask!=null) {
			screenFadeCanvas.gameObject.SetActive(true);
			screenFadeMask.gameObject.SetActive(true);
			screenFadeMask.GetComponent<CanvasGroup>().alpha = 1;
		}

	}
}
