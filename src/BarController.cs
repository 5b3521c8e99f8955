/*
 * Drives the golf club. While the main camera is in fixed mode, horizontal touch drags rotate the
 * club within angle limits, and a gauge image mirrors the club angle at double scale. When the
 * ball hits the club, it is pushed along the club's up direction and GameController records a hit
 * and updates the score. A nonzero angle field sets a fixed starting rotation and turns off manual
 * rotation.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarController : MonoBehaviour {
    public float power_v;
    public float power_h;
    public AudioClip clipShoot;

    //ゴルフ棒の移動
    float prev_mouse_x;
    CameraController scCamera;
    Text textDegree;
    Slider sliderDegree;
    GameObject goAngleInst;
    public float angle;

    bool touched;
    float sensitivity;

    void Awake()
    {
        // Drag sensitivity divides the touch movement, so a larger value turns the club more
        // slowly.
        sensitivity = UserData.Instance.Drag_Sense;
    }

    // Use this for initialization
    void Start () {
        prev_mouse_x = Input.mousePosition.x;

        //カメラ
        GameObject goCameraMain = GameObject.FindGameObjectWithTag("MainCamera");
        scCamera = goCameraMain.GetComponent<CameraController>();

        // The gauge image is found by its hierarchy path.
        goAngleInst=GameObject.Find("/Canvas/AngleInstrument/Image_Gauge");

        if(angle!=0.0f)
        {
            //角度指定があったら、初期角度を回転させる
            transform.Rotate(new Vector3(0, 0, angle));
        }
    }
	
	// Update is called once per frame
	void Update () {
        // カメラが固定カメラだったら、
        if (scCamera.isFixedCamera())
        {
            // 予め初期角度が指定してある場合は、手動回転しない
            if (angle != 0.0f)
                return;

            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    // For example, a 20-pixel drag with sensitivity 2 gives 10 degrees.
                    Vector2 v = Input.GetTouch(0).deltaPosition / sensitivity;
                    float d = v.x;

                    // マイナス方向
                    if (d < 0)
                    {
                        // A negative d raises z. Near the upper limit, d is reduced so the
                        // rotation lands z exactly on MAX_BAR_ANGLES: the club turns by -d = MAX -
                        // z.
                        if ((transform.eulerAngles.z - d) > 360.0f - 290.0f)
                        {
                            if (transform.eulerAngles.z < 180)
                            {
                                d = -(Config.Parameter.MAX_BAR_ANGLES - transform.eulerAngles.z);
                            }
                        }
                    }

                    // プラス方向
                    if (d > 0)
                    {
                        // A positive d lowers z and wraps below 0 into values above 180.
                        if ((transform.eulerAngles.z - d) < 360.0f - Config.Parameter.MAX_BAR_ANGLES)
                        {
                            if (transform.eulerAngles.z > 180)
                            {
                                // Clamps the club at 290 degrees. For example, at z = 300 this
                                // sets d to 10, and the club stops at 290.
                                d = transform.eulerAngles.z - 290.0f;
                            }
                        }
                    }

                    // ゴルフ棒を回転
                    transform.Rotate(new Vector3(0.0f, 0, -d));


                }
            }

            {
                // ゴルフ棒の角度を-180度から180度の範囲に直して2倍にする
                int degree = (int)transform.eulerAngles.z;
                // Maps angles above 180 into the negative range. For example, 290 becomes -70, and
                // the gauge is turned to -140.
                if (degree > 180)
                {
                    degree -= 360;
                }

                //ここでかける
                goAngleInst.transform.eulerAngles = new Vector3(0.0f, 0.0f, degree * 2);
            }
        }

        
	}

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            AudioController.instance.playShoot(clipShoot);

            GameObject goPlayer = GameObject.FindGameObjectWithTag("Player");
            Rigidbody2D rigidbody = goPlayer.GetComponent<Rigidbody2D>();
            // The horizontal and vertical components of the club's up vector are scaled separately
            // by power_h and power_v.
            rigidbody.AddForce(new Vector2(transform.up.x * power_h, transform.up.y * power_v));

            GameObject goGameController = GameObject.FindGameObjectWithTag("GameController");
            GameController scGame = goGameController.GetComponent<GameController>();
            scGame.addHit();							//API: 打数
            scGame.setScore();

			// The flag is set on the first contact with the ball, so isTouched reports whether the
			// club has struck the ball at least once.
			touched = true;
        }
    }

	public bool isTouched()
	{
		return touched;
	}

}
