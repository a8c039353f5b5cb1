/*
 * Loads the scene at nextSceneNumber asynchronously with activation held. If auto activation was
 * requested, it activates the scene two seconds after progress reaches 0.9; otherwise it waits for
 * an outside call to FinishAsyncActivation.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.SceneManagement;

public class SceneLoader: MonoBehaviour {
	
	public static SceneLoader instance = null;

	public int nextSceneNumber;

	public float loadPercentage;
	private bool allowAutoActivation;
	private AsyncOperation async;
	bool oneTimeFlag;

	void Awake () {
		instance = this;
	}

	public void LoadNextScene (bool activationStatus) {

		ObtariaUtils.Log("STARTING LOAD OF NEXT SCENE");

		allowAutoActivation = activationStatus;
		StartCoroutine(LoadAsync());
	}

	IEnumerator LoadAsync () {

		// Set for each load, so Update schedules the delayed activation only once.
		oneTimeFlag = true;

		async = SceneManager.LoadSceneAsync(nextSceneNumber);

		async.allowSceneActivation = false;
		
		yield return async;
	}

	void Update () {

		if(async!=null && async.progress>=0.9f && allowAutoActivation && oneTimeFlag) {
			oneTimeFlag = false;
			Invoke("FinishAsyncActivation", 2);
		}
	}

	public void FinishAsyncActivation () {
		async.allowSceneActivation = true;
	}
}
