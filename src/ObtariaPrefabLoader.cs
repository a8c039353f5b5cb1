/*
 * On Start, instantiates each listed manager prefab unless an active object with its name, or its
 * name plus "(Clone)", already exists. It then raises a static flag that other code can poll.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

public class ObtariaPrefabLoader : MonoBehaviour {

	private static ObtariaPrefabLoader instance;

	public List<GameObject> managerPrefabs;
	
	public List<GameObject> scene0Objects;
	public List<GameObject> scene1Objects;
	public List<GameObject> scene2Objects;
	
	public static bool finishedLoadingPrefabs = false;
	// Use this for initialization
	void Awake () {
		Debug.LogWarning(this.GetType().Name + "  " + MethodInfo.GetCurrentMethod().Name);

	}
	
	void Start () {


		Debug.LogWarning(this.GetType().Name + "  " + MethodInfo.GetCurrentMethod().Name);

		// Cleared first, so the flag reads true only after this loop has finished.
		finishedLoadingPrefabs = false;
		foreach(GameObject managerPrefab in managerPrefabs) {
			if((GameObject.Find(managerPrefab.name) == null) && (GameObject.Find(managerPrefab.name + "(Clone)") == null)) {
				Instantiate(managerPrefab);
			}
			else {
				Debug.Log(managerPrefab.name + " already exists");
			}
		}
		finishedLoadingPrefabs = true;

		
	}
}
