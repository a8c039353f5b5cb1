using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the chosen delivery on the bowled ball and keeps its animator state, from which the
/// batsman's tap is timed.
/// </summary>
public class DeliveryController : MonoBehaviour
{
	public Animator anim;
	public AnimatorStateInfo stateDelivery;

	public MeshRenderer ballMesh;
	public GameObject ballShadow;
	public SphereCollider ballCollider;

	public int deliveryNumber;
	public float deliverySpeed;

	private int hashIdle = Animator.StringToHash("idle");

	/// <summary>
	/// Read after the animator has moved this frame, so a tap between frames is timed from where
	/// the ball is.
	/// </summary>
	void LateUpdate()
	{
		stateDelivery = anim.GetCurrentAnimatorStateInfo(0);
	}

	/// <summary>
	/// Called before the run-up: the ball waits hidden in its idle state until the release.
	/// </summary>
	public void setDelivery(int deliveryNumber, float deliverySpeed)
	{
		this.deliveryNumber = deliveryNumber;
		this.deliverySpeed = deliverySpeed;
		showBallAndComponentStatus(false);
		anim.speed = 1;
		anim.SetTrigger(hashIdle);
	}

	//started by the bowler's release event
	public IEnumerator startDelivery()
	{
		anim.speed = deliverySpeed;
		anim.SetTrigger("delivery" + deliveryNumber);
		// The ball is shown a frame later, once the animator has taken it out of the idle state.
		yield return null;
		showBallAndComponentStatus(true);
	}

	/// <summary>
	/// The hit ball (Ball3) takes over on the screen; the collider stays, the gate in
	/// BallColliderDetect being already closed.
	/// </summary>
	public void hideThisBallForBall3()
	{
		ballMesh.enabled = false;
		ballShadow.SetActive(false);
	}

	public void showBallAndComponentStatus(bool status)
	{
		ballMesh.enabled = status;
		ballShadow.SetActive(status);
		ballCollider.enabled = status;
	}
}
