/*
 * On impacts with a relative speed above 1.5, scales the speed by a third into a volume capped at
 * 1.
 */
using UnityEngine;

public class DemoHoleController : MonoBehaviour {
    public AudioClip clipHit;

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.relativeVelocity.magnitude > 1.5f)
        {
            float volume = collision.relativeVelocity.magnitude / 3.0f;
            if (volume > 1.0f)
                volume = 1.0f;
        }
    }
}
