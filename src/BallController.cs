/*
 * Controls the player ball. On load it takes its start position from GameController and turns on
 * eye children according to the user's eye level. It reports to GameController when the ball comes
 * to rest on ground, falls below the abyss line, or runs out of health. Health is static, so it
 * persists across ball instances until resetHealth is called. Health also sets the sprite's green
 * channel.
 */
using UnityEngine;

public class BallController : MonoBehaviour
{
	Rigidbody2D rbBall;

    bool isStuck;
	/// <summary>
	/// Static, so every ball shares one health value.
	/// </summary>
	static int health = Config.Parameter.MAX_HEALTH;

	public static int Health
	{
		get { return health; }
	}

	void Awake()
	{
		isStuck = false;
		rbBall = GetComponent<Rigidbody2D>();

		GameObject goGameController = GameObject.FindGameObjectWithTag("GameController");
		GameController scGameController = goGameController.GetComponent<GameController>();
		Vector3 pos = this.transform.position;
		pos.x = scGameController.getStartPos();
		pos.y = scGameController.getStartPosY();
        transform.position = pos;

        // Eye level 1 shows the left eye, and level 2 or higher shows both eyes.
        if (UserData.Instance.Eye_level > 0)
        {
            transform.FindChild("trail/eyeL").gameObject.SetActive(true);

            if (UserData.Instance.Eye_level > 1)
            {
                transform.FindChild("trail/eyeR").gameObject.SetActive(true);
            }
        }
    }


	// Use this for initialization
	void Start()
	{
		setHealthColor();

	}

	void FixedUpdate()
	{
		if(health > 0)
		{
			if(isStuck == false)
			{
				// Only an exact zero speed counts, so a ball that is still creeping is not treated
				// as stuck.
				if(rbBall.velocity.magnitude == 0)
				{
					// 球を詰めた状態を判定(球の下に地面のレイが刺さっていたらはどうにも無いと考える)
					Vector3 d = new Vector3(0.0f, 0.52f, 0.0f);
					// Casts 0.52 units straight down from the ball's center and counts only
					// colliders on the Ground layer.
					if(Physics2D.Linecast(transform.position, transform.position - d, LayerMask.GetMask("Ground")))
					{
						GameController.instance.stuckBall();
						// Latches the flag so stuckBall is reported once for each ball instance.
						isStuck = true;
					}
				}
			}
		}
	}

    void Update()
    {
        // 画面外に飛んでいったら、コールをもらう
        if (transform.position.y < Config.Parameter.ABYSS_LINE)
        {
            // While the ball stays below the line with health left, outofBall is called again
            // every frame.
            if (health > 0)
            {
                GameController.instance.outofBall();
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }
    }

	public void damegeHealth(int damage)
	{
		// Health can go below zero, and any value of zero or less counts as death.
		health -= damage;

		setHealthColor();

		if(health <= 0)
		{
			death();
		}
	}

	void death()
	{
		rbBall.velocity = Vector3.zero;
		GameController.instance.deadBall();
	}

	public static void resetHealth()
	{
		health = Config.Parameter.MAX_HEALTH;
	}

	void setHealthColor()
	{
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		Color color = sprite.color;
		// Green follows health: at health 5 green is halved.
		color.g = (health / (float) Config.Parameter.MAX_HEALTH);
		sprite.color = color;
	}
}
