/*
 * Animates the stumps when the ball, an inside edge or a hit wicket breaks them, picking the
 * dislodge animation and sound from the collider name and the bowler type. pause and resume freeze
 * the Animator, and Update pins the object's position every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Stump1 : MonoBehaviour {
	public Animator anim;

	private int hashIdle = Animator.StringToHash("idle");
	private int hashDislodgeOff = Animator.StringToHash("dislodgeOff");
    private int hashCartwheelOff = Animator.StringToHash("cartwheelOff");
    private int hashDislodgeMiddle = Animator.StringToHash("dislodgeMiddle");

	private bool spinBowler;
	public float animPauseSpeed;

	public float insideEdgeTime;

    public void pause() {
        if (anim.speed != 0) {
            animPauseSpeed = anim.speed;
        }
        anim.speed = 0f;
    }

    public void resume() {
        anim.speed = animPauseSpeed;
    }

	public void ballCollided(string part) {
        Debug.Log("Stump Script = "+part);
		// A hit on the middle or leg collider always plays the middle animation; for any other
		// part, the result depends on the flag that startIdle stored.
		if (part == "middlestumpCollider" || part == "legstumpCollider") {
			anim.SetTrigger(hashDislodgeMiddle);
            SoundManager.PlaySFX("Stump3");
        }else if (this.spinBowler) {
			anim.SetTrigger(hashDislodgeOff);
            SoundManager.PlaySFX("Stump2");
        } else {
            anim.SetTrigger(hashCartwheelOff);
            SoundManager.PlaySFX("Stump1");
        }
	}

	/// <summary>
	/// Must run before ballCollided, because it sets the spinBowler flag that ballCollided reads.
	/// </summary>
	public void startIdle(bool spinBowler) {
		this.spinBowler = spinBowler;
		anim.SetTrigger(hashIdle);
	}

	/// <summary>
	/// Must be started through StartCoroutine. The dislodge fires insideEdgeTime seconds later, in
	/// scaled time.
	/// </summary>
	public IEnumerator insideEdgeStump() {
		yield return new WaitForSeconds(this.insideEdgeTime);
		anim.SetTrigger(hashDislodgeMiddle);
        SoundManager.PlaySFX("Stump3");
	}

	public void triggerHitWicket() {
        anim.SetTrigger (hashDislodgeMiddle);
		SoundManager.PlaySFX ("Stump3");
	}

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Resets the position every frame and overrides any other movement of this transform.
        this.transform.position = new Vector3(0f, 0f, 0.1598518f);
    }
}
