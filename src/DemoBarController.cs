/*
 * Demo golf club. It rotates with horizontal touch drags using the same angle limits as the game
 * club, and it reads drag sensitivity from user data every frame. When the ball collides with it,
 * the ball is pushed along the club's tilt.
 */
using UnityEngine;

public class DemoBarController : MonoBehaviour
{


    float prev_mouse_x;

    public AudioClip clipShoot;
    public float power_v = 160;
    public float power_h = 160;

    float sensitivity=1.0f;

    void Awake()
    {
        sensitivity = UserData.Instance.Drag_Sense;
    }

    // Update is called once per frame
    void Update()
    {
        // Reread every frame, so a changed sensitivity takes effect immediately.
        sensitivity = UserData.Instance.Drag_Sense;

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Vector2 v = Input.GetTouch(0).deltaPosition / sensitivity;

                float d = v.x;

                // マイナス方向
                if (d < 0)
                {
                    if ((transform.eulerAngles.z - d) > 360.0f - 290.0f)
                    {
                        if (transform.eulerAngles.z < 180)
                        {
                            // Lands z exactly on MAX_BAR_ANGLES when a negative drag would pass
                            // the upper limit.
                            d = -(Config.Parameter.MAX_BAR_ANGLES - transform.eulerAngles.z);
                        }
                    }
                }

                // プラス方向
                if (d > 0)
                {
                    if ((transform.eulerAngles.z - d) < 360.0f - Config.Parameter.MAX_BAR_ANGLES)
                    {
                        if (transform.eulerAngles.z > 180)
                        {
                            // Stops the club at 290 degrees when a positive drag would wrap past
                            // the lower limit.
                            d = transform.eulerAngles.z - 290.0f;
                        }
                    }
                }

                transform.Rotate(new Vector3(0.0f, 0, -d));
            }
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            GameObject goPlayer = GameObject.FindGameObjectWithTag("Player");
            Rigidbody2D rigidbody = goPlayer.GetComponent<Rigidbody2D>();
            float deg = Mathf.Deg2Rad * transform.eulerAngles.z;
            // z = 0 pushes straight up with power_v. At z = 30 with the defaults, the force is
            // (-80, about 138.6).
            rigidbody.AddForce(new Vector2(Mathf.Sin(deg) * -power_h, Mathf.Cos(deg) * power_v));
        }
    }
}
