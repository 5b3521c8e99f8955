/*
 * Demo ground. While the ball touches it, any spin slower than AngularVelocityLimit in either
 * direction is set to zero, so the resting ball settles instead of rolling on.
 */
using UnityEngine;

public class DemoGroundController : MonoBehaviour
{
    public AudioClip clipHit;
    public float AngularVelocityLimit = 100;

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.relativeVelocity.magnitude > 1.5f) 
        {
            float volume = collision.relativeVelocity.magnitude / 3.0f;
            if (volume > 1.0f)
                volume = 1.0f;
        }
    }

    void OnCollisionStay2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            Rigidbody2D rb = collision.rigidbody;
            // With the default limit of 100, a spin of 50 or -50 is zeroed. Spins of 150, exactly
            // 100, or 0 are left unchanged.
            if((rb.angularVelocity > 0.0f && rb.angularVelocity < AngularVelocityLimit) ||
                (rb.angularVelocity < 0.0f && rb.angularVelocity > -AngularVelocityLimit))
            {
                rb.angularVelocity = 0;
            }
        }
    }
}
