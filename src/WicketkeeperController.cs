using UnityEngine;

/// <summary>
/// The wicketkeeper: stands back for pace and up for spin, collects a ball that passes the bat,
/// appeals, and throws the ball back.
/// </summary>
public class WicketkeeperController : MonoBehaviour
{
	public Animator anim;
	public GameObject gloveBall;
	public GameObject throwBall;

	private string swingDirection;

	private int hashIdlePace = Animator.StringToHash("idlePace");
	private int hashIdleSpin = Animator.StringToHash("idleSpin");
	private int hashWatchShot = Animator.StringToHash("watchShot");
	private int hashAppeal = Animator.StringToHash("appeal");
	private int hashCatchLeft = Animator.StringToHash("catchLeft");
	private int hashCatchStraight = Animator.StringToHash("catchStraight");
	private int hashCatchRight = Animator.StringToHash("catchRight");

	public void startIdle(int deliveryNumber, bool spinBowler)
	{
		swingDirection = FullGameManager.instance.deliveryStruct[deliveryNumber].swingDirection;
		gloveBall.SetActive(false);
		throwBall.SetActive(false);
		if (spinBowler)
		{
			anim.SetTrigger(hashIdleSpin);
		}
		else
		{
			anim.SetTrigger(hashIdlePace);
		}
	}

	public void buttonPressSide(bool correctSidePressed)
	{
		// A correct-side tap meets the ball with the bat, so the keeper rises to watch the shot.
		if (correctSidePressed)
		{
			anim.SetTrigger(hashWatchShot);
		}
	}

	public void showGloveBall()
	{
		gloveBall.SetActive(true);
	}

	public void triggerWicketkeeperAppealAnimation()
	{
		anim.SetTrigger(hashAppeal);
	}

	/// <summary>
	/// The keeper dives the way the delivery swings.
	/// </summary>
	public void triggerWicketkeeperCatchAnimation()
	{
		if (swingDirection == "left")
		{
			anim.SetTrigger(hashCatchLeft);
		}
		else if (swingDirection == "right")
		{
			anim.SetTrigger(hashCatchRight);
		}
		else
		{
			anim.SetTrigger(hashCatchStraight);
		}
	}

	//called by animation event through WicketkeeperAnimEvent
	public void showThrowBallMethod()
	{
		gloveBall.SetActive(false);
		throwBall.SetActive(true);
	}
}
