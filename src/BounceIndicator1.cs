using UnityEngine;

/// <summary>
/// The bounce assist power-up: shows where the delivery will pitch.
/// </summary>
public class BounceIndicator1 : MonoBehaviour
{
	public PowerupManager_UI powerupManager_UI;
	public GameObject bounceIndicatorGO;
	public bool isBounceIndicatorActive;

	public void activateBounceIndicator()
	{
		// Extra taps during one delivery use the assist only once.
		if (!isBounceIndicatorActive)
		{
			isBounceIndicatorActive = true;
			FullGameUI.instance.showPowerupActivatedNotification(1);
			bounceIndicatorGO.SetActive(true);
			powerupManager_UI.event_Powerup("Bounce_assist");
		}
	}

	//ready for the next delivery
	public void resetBounceIndicator()
	{
		isBounceIndicatorActive = false;
		bounceIndicatorGO.SetActive(false);
		powerupManager_UI.bounceAssistButton.interactable = true;
	}
}
