/*
 * A component whose Start and Update callbacks have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class SocialFeatures_M : MonoBehaviour {
	void Start () {
	}

	void Update () {
	}
}
