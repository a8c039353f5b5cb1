/*
 * Handles the ball's first trigger contact in each delivery and sorts it by the other collider's
 * tag. Bat, stumps, shot-miss and body contacts each drive their own controllers and report the
 * tag string to SuperGameManager. The firstCollision flag means only one of these outcomes is
 * handled; Pitch, WKTrigger and Untagged contacts set it back, and startIdle re-arms it for the
 * next ball. Bat hits also raise the static BallHitBatCallback event.
 */
using UnityEngine;
using DG.Tweening;

public class BallColliderDetect : MonoBehaviour
{
    /// <summary>
    /// While true, the next trigger contact is handled; it is set back only for pass-through tags
    /// or by startIdle.
    /// </summary>
    public bool firstCollision;
    public BatsmanController batsman1;
    public Stump1 stump1;
    public GameObject ball2;

    public Fielders3Controller fielders3Controller;
    public CameraController cameraScript2;
    public Ball3 ball3;
    public DeliveryController deliveries1;
    public BodyHit1 bodyHit1;
    public WicketkeeperController wicketkeeper1;

    private void OnTriggerEnter(Collider other)
    {
        if (firstCollision)
        {
            // Cleared before branching so later contacts in the same delivery are ignored unless a
            // tag below restores the flag.
            firstCollision = false;
            string ballCollision = string.Empty;
            if (other.tag == "Bat")
            {

                deliveries1.hideThisBallForBall3();
                ball3.triggerBall3();
                fielders3Controller.shotConnected();
                cameraScript2.camera3();
                ballCollision = "Bat";

                // With any of these three shot timings the wicketkeeper appeals even though the
                // ball met the bat.
                if (batsman1.myShotTime == ShotTime.LATE_OUT_RIGHT_SIDE || batsman1.myShotTime == ShotTime.DEFENSIVE_WRONG_SIDE || batsman1.myShotTime == ShotTime.OFFENSIVE_WRONG_SIDE)
                {
                    wicketkeeper1.triggerWicketkeeperAppealAnimation();
                }

                SuperGameManager.instance.ballConnected(ballCollision);
                OnBallHitBat();
            }
            else if (other.tag == "Stumps")
            {

                stump1.ballCollided(other.name);
                wicketkeeper1.triggerWicketkeeperAppealAnimation();

                ballCollision = "Stumps";
                SuperGameManager.instance.ballConnected(ballCollision);

            }
            else if (other.tag == "ShotMiss")
            {
                wicketkeeper1.showGloveBall();
                deliveries1.showBallAndComponentStatus(false);

                ballCollision = "ShotMiss";
                SuperGameManager.instance.ballConnected(ballCollision);
            }
            else if (other.tag == "Body")
            {
                bodyHit1.bodyHit(ball2.transform.position);
                deliveries1.showBallAndComponentStatus(false);
                wicketkeeper1.triggerWicketkeeperAppealAnimation();

                ballCollision = "Body";
                SuperGameManager.instance.ballConnected(ballCollision);
            }

            // Pitch, WKTrigger and Untagged are not outcomes, so the flag is restored and a later
            // bat, stumps, miss or body trigger still counts.
            if (other.tag == "Pitch")
            {
                firstCollision = true;
            }

            if (other.tag == "WKTrigger")
            {
                firstCollision = true;
                wicketkeeper1.triggerWicketkeeperCatchAnimation();
            }
            if (other.tag == "Untagged")
            {

                firstCollision = true;

            }
        }
    }

    public void startIdle()
    {
        firstCollision = true;
    }


    public delegate void BallHitBat();

    /// <summary>
    /// Static, so subscribers hear bat hits from every instance of this component.
    /// </summary>
    public static event BallHitBat BallHitBatCallback;
    public void OnBallHitBat()
    {
        // Skips raising when no handler is subscribed.
        if (BallHitBatCallback != null)
            BallHitBatCallback();

    }

}
