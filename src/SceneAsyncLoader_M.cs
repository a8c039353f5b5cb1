/*
 * Starts an async load of the next scene, picked by build index or by name according to
 * useSceneNumber. When waitForButtonPress is set, activation is held until FinishAsyncActivation
 * is called, as SceneAsyncLoader_C does after its fade.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.SceneManagement;

public class SceneAsyncLoader_M: MonoBehaviour {
	
	public static SceneAsyncLoader_M instance = null;


	[Tooltip("Not a necessary field. Use only if showing a loading bar and play button")]
	public SceneAsyncLoader_C sceneAsyncLoader_C;
	
	[Tooltip("Scene Number and Scene Name is either or. Depends on the checkbox status")]
	public bool useSceneNumber;
	public int nextSceneNumber;
	public string nextSceneName;

	public bool waitForButtonPress;

	public AsyncOperation async;
	public float loadPercentage;

	void Awake () {
		instance = this;
	}

	IEnumerator Start () {

		CheckForController ();

		if(sceneAsyncLoader_C != null) {
			sceneAsyncLoader_C.InitializeScript(this);
		}

		if(useSceneNumber) {
			async = SceneManager.LoadSceneAsync(nextSceneNumber);
		}
		else {
			async = SceneManager.LoadSceneAsync(nextSceneName);
		}
		
		if(waitForButtonPress) {
			async.allowSceneActivation = false;
		}
		

		yield return async;
	}

	void Update () {
		// A held load stops at progress 0.9, so 0.1 is added before scaling; for example, progress
		// 0.45 gives 55 before RoundToNearestTen.
		loadPercentage = ObtariaUtils.RoundToNearestTen((int)((async.progress+0.1f)*100));
	}

	public void FinishAsyncActivation () {
	
		async.allowSceneActivation = true;
	}

	//Some checks whether we are setting up this script optimally
	private void CheckForController ()
	{
		// A held load with no controller has no button to release it, so this logs an error and
		// pauses the editor.
		if(waitForButtonPress && sceneAsyncLoader_C==null) {
			Debug.LogError("SceneAsyncLoader_C is needed as we need a button to Play");
			Debug.Break();
		}
	}
}
