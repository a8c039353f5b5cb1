/*
 * Shows a ball at a given point when bodyHit is called and starts its "bodyHit" animation. When
 * the ball touches a collider tagged "Pitch" while the animator is in the "Drop" state, the ball
 * is pinned to the ground and a bounce plays with its shadow shown. hideBall hides everything at
 * start and on startIdle, and pause/resume freeze the animator by saving its speed.
 */
using UnityEngine;

public class BodyHit1 : MonoBehaviour
{
    public Animator anim;
    AnimatorStateInfo stateball5;
    public MeshRenderer ball5Mesh;
    public GameObject ball5Vignette, ball5Shadow;
    public SphereCollider ballCollider;
    public float animPauseSpeed;

    void Start()
    {
        hideBall();
    }

    public void startIdle()
    {
        hideBall();
    }

    public void bodyHit(Vector3 position)
    {
        transform.position = position;
        anim.SetTrigger("bodyHit");
        ball5Mesh.enabled = true;
        ballCollider.enabled = true;
        ball5Vignette.SetActive(true);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Pitch")
        {
            // Only layer 0 of the animator is checked, so a "Drop" state on any other layer never
            // counts as a landing.
            stateball5 = anim.GetCurrentAnimatorStateInfo(0);
            if (stateball5.IsName("Drop"))
            {
                Debug.Log("Hit the Ground");
                if (other.tag == "Pitch")
                {
                    // The collider is turned off before the bounce, so the pitch cannot trigger a
                    // second landing during the same delivery.
                    ballCollider.enabled = false;
                    // Keeps the mesh's x and z but fixes y at 0.015, so the bounce starts just
                    // above the pitch surface.
                    transform.position = new Vector3(ball5Mesh.gameObject.transform.position.x, 0.015f, ball5Mesh.gameObject.transform.position.z);
                    anim.SetTrigger("bounce");
                    ball5Shadow.SetActive(true);
                }
            }
        }
    }

    void hideBall()
    {
        ball5Mesh.enabled = false;
        ballCollider.enabled = false;
        ball5Shadow.SetActive(false);
        ball5Vignette.SetActive(false);
    }

    public void pause()
    {
        // The speed is saved before it is zeroed, so resume restores whatever the most recent
        // pause saved.
        animPauseSpeed = anim.speed;
        anim.speed = 0;
    }

    public void resume()
    {
        anim.speed = animPauseSpeed;
    }
}
