/*
 * Plays a hit clip when the ball strikes the pole. On any collision it sets GameController's
 * Ground_touch flag.
 */
using UnityEngine;

public class FlagPoleController : MonoBehaviour {
    public AudioClip clipHit;

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            AudioController.instance.playClip(clipHit);
        }
        // 旗棒や地面に当たったので、ゴールインさせないようにする。
        GameController.instance.Ground_touch = true;
    }
}
