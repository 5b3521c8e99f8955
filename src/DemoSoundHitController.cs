/*
 * Checks whether a colliding object is tagged Player; the branch has no body.
 */
using UnityEngine;

public class DemoSoundHitController : MonoBehaviour
{
    public AudioClip clipHit;

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
        }
    }
}
