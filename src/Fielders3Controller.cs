using UnityEngine;

/// <summary>
/// The fielders: back in their places before each ball, then each plays its part of the fielding
/// for the shot the batsman chose.
/// </summary>
public class Fielders3Controller : MonoBehaviour
{
	public BatsmanController batsman1;
	public Animator[] fielders;

	private string shotTrigger;
	private int hashIdle = Animator.StringToHash("idle");

	public void startIdle(int deliveryNumber, int ballNumber, bool lowForm)
	{
		shotTrigger = null;
		foreach (Animator fielder in fielders)
		{
			fielder.SetTrigger(hashIdle);
		}
	}

	/// <summary>
	/// Called on the tap, after the shot's timing is resolved.
	/// </summary>
	public void setFielders()
	{
		shotTrigger = Ball3.getShotTrigger(batsman1.myShotTime);
	}

	public void shotConnected()
	{
		foreach (Animator fielder in fielders)
		{
			fielder.SetTrigger(shotTrigger);
		}
	}

	public void deactivateAllFielders()
	{
		foreach (Animator fielder in fielders)
		{
			fielder.gameObject.SetActive(false);
		}
	}
}
