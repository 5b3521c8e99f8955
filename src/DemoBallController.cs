/*
 * Runs the demo ball loop. When the ball comes to rest on ground, it blinks out and respawns at
 * its starting offset shifted by the Title object's x. It also respawns at once if it falls below
 * the abyss line.
 */
using UnityEngine;
using System.Collections;

public class DemoBallController : MonoBehaviour
{
    Rigidbody2D rbBall;
    Vector3 offset;
    SpriteRenderer srBall;
    bool isStop;


    // Use this for initialization
    void Start()
    {
        rbBall = GetComponent<Rigidbody2D>();
        srBall = GetComponent<SpriteRenderer>();
        // The starting position is kept as the respawn offset.
        offset = rbBall.transform.position;
        isStop = false;
    }

    void FixedUpdate()
    {
        if(isStop == false)
        {
            if(rbBall.velocity.magnitude == 0)
            {
                // 球を詰めた状態を判定
                Vector3 d = new Vector3(0.0f, 1.0f, 0.0f);
                // Casts 1.2 units down from the center against the Ground layer.
                if (Physics2D.Linecast(transform.position, transform.position - d*1.2f, LayerMask.GetMask("Ground")))
                {
                    // Set before the blink so later physics steps do not start a second fade.
                    isStop = true;
                    banish();
                }
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
        //画面外ならリセット
        if (transform.position.y < Config.Parameter.ABYSS_LINE)
            reset();

    }

    void reset()
    {
        GameObject goTitle = GameObject.FindGameObjectWithTag("Title");

        // Clears both velocities so the ball reappears at rest.
        rbBall.velocity = Vector3.zero;
        rbBall.angularVelocity = 0;
        Vector3 v = offset;
        // Only x follows the Title object; y and z come straight from the stored offset.
        v.x += goTitle.transform.position.x;
        transform.position = v;

        isStop = false;
    }

    void banish()
    {
        StartCoroutine(Fade());
    }


    IEnumerator Fade()
    {
        for (int i = 0; i < 10; i++)
        {
            // Even steps are invisible, and odd steps show alpha 0.9, 0.7, 0.5, 0.3 and 0.1,
            // giving a fading blink of about 0.5 seconds.
            srBall.color = new Color(1, 1, 1, i % 2 * (1.0f - i * 0.1f));


            yield return new WaitForSeconds(0.05f);
        }

        srBall.color = new Color(1, 1, 1, 1);
        // Full opacity is restored before the respawn.
        reset();
    }

}
