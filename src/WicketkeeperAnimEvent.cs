/*
 * Relays an animation event on this object to the linked wicketkeeper controller's
 * showThrowBallMethod.
 */
using UnityEngine;

public class WicketkeeperAnimEvent : MonoBehaviour {

	public WicketkeeperController wkController;

	public WicketkeeperAnimEvent () {
	}

	public void showThrowBallMethod() {
		wkController.showThrowBallMethod();
	}
}
