/*
 * Forwards animation-event calls for the bowler's sound and ball release to the assigned
 * BowlerController, which must be set first.
 */
using UnityEngine;

public class BowlerAnimEvent : MonoBehaviour
{
	public BowlerController bowlerController;

    public void playBowlerSound()
    {
        bowlerController.playBowlerSound();
    }

    public void ballReleaseMthd()
	{
		bowlerController.ballReleaseMthd();
	}
}
