using UnityEngine;

/// <summary>
/// The ball after it leaves the bat: plays the flight of the shot played, which the camera
/// follows, and moves the match on to the next ball when the flight ends.
/// </summary>
public class Ball3 : MonoBehaviour
{
	public Animator anim;
	public BatsmanController batsman1;
	public MeshRenderer ball3Mesh;
	public GameObject ball3Shadow;

	private bool flightPlaying;
	private int hashIdle = Animator.StringToHash("idle");

	public void startIdle(int deliveryNumber)
	{
		flightPlaying = false;
		ball3Mesh.enabled = false;
		ball3Shadow.SetActive(false);
		anim.speed = 1;
		anim.SetTrigger(hashIdle);
	}

	public void triggerBall3()
	{
		// A hit-wicket is reported as stumps, and that path moves on to the next ball by itself.
		flightPlaying = !batsman1.handleHitWicketException;
		ball3Mesh.enabled = true;
		ball3Shadow.SetActive(true);
		anim.SetTrigger(getShotTrigger(batsman1.myShotTime));
	}

	//called by animation event at the end of every flight
	public void clipEnded()
	{
		if (flightPlaying)
		{
			flightPlaying = false;
			SuperGameManager.instance.instanceEnd();
		}
	}

	/// <summary>
	/// The trigger the hit ball and the fielders play for a shot. Shots that go out are caught.
	/// </summary>
	public static string getShotTrigger(ShotTime shotTime)
	{
		switch (shotTime)
		{
			case ShotTime.SIX:
			case ShotTime.SUPER_SHOT:
				return "six";
			case ShotTime.FOUR:
				return "four";
			case ShotTime.THREE:
				return "three";
			case ShotTime.TWO:
				return "two";
			case ShotTime.ONE:
				return "one";
			default:
				return "catch";
		}
	}
}
