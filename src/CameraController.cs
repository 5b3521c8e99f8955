/*
 * Positions the main camera relative to the player ball. Start snaps it into place once. After
 * updateOffset switches on fixed mode, LateUpdate eases it toward the target each frame unless a
 * shake is running. It stops following once GameController reports a hole-in. moveCamera provides
 * clamped manual panning, and StartTrembleCamera runs a short shake.
 */
using UnityEngine;
using System.Collections;

public class CameraController : MonoBehaviour
{
	GameObject player;
	/// <summary>
	/// The configured vertical offset is stored negated.
	/// </summary>
	const float yoffset = -Config.Parameter.CAMERA_OFFSET_Y;
    Vector3 posHole;
    Vector3 offset;
	bool fixedcamera;
    bool isTremble;

    void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Use this for initialization
    void Start()
	{
		GameObject goHole = GameObject.Find("ground_hole/hole_point");
		posHole = goHole.transform.position;

		offset.x = -Config.Parameter.INIT_BALL_POSITION;
		offset.y = 0.0f;
        offset.z = Config.Parameter.CAMERA_OFFSET_Z;

        updateFixedCamera(false);
    }

    void LateUpdate()
	{
		if(fixedcamera && !isTremble)
		{
			updateFixedCamera(true);
		}
	}

	void updateFixedCamera(bool lerp_flag)
	{
		//ボールがゴールに入ったーーーっ
		if(GameController.instance.IsHoleIn)
		{
			return;
		}

		Vector3 v = player.transform.position;

		// While the ball is below y 3.5, the camera height stays at the offset's 0.
		if(player.transform.position.y < 3.5f)
		{
			//ボールがY3.5以下にいる間は、カメラY位置は固定
			v.y = 0;
		}
		else
		{
			// Above the starting height, the camera rises by up to 3.5 more. For example, with the
			// ball at y 6 and a start height of 1, the raise is 5, capped to 3.5.
			if(player.transform.position.y > GameController.instance.init_pos_y)
			{
				float a = player.transform.position.y - GameController.instance.init_pos_y;
				if(a > 3.5f)
				{
					a = 3.5f;
				}
				v.y += yoffset + a;
			}
			else
			{
				v.y += yoffset;
			}
		}

		v += offset;

		//カメラ側の移動オフセット位置をゴルフ棒に近づける
		float a_x = player.transform.position.x - Config.Parameter.INIT_BALL_POSITION + 3;
		if(a_x > 0)
		{
			v.x += (3 - a_x);
		}
		else
		{
			v.x += 3;
		}

		if(lerp_flag)
		{
			// At 60 fps this moves about 8 percent of the remaining distance each frame.
			transform.position = Vector3.Lerp(transform.position, v, 5.0f * Time.deltaTime);
		}
		else
		{
			transform.position = v;
		}
	}

	public void updateOffset()
	{
		fixedcamera = true;
		updateFixedCamera(true);
	}

	public void moveCamera(Vector3 val, Vector2 min, Vector2 max)
	{
		Vector3 v = transform.position + val;

		// Each axis is clamped after the move, so panning never leaves the min/max box.
		v.x = Mathf.Clamp(v.x, min.x, max.x);
		v.y = Mathf.Clamp(v.y, min.y, max.y);

		transform.position = v;
	}

	public Vector3 getPosition()
	{
		return transform.position;
	}

	public bool isFixedCamera()
	{
		return fixedcamera;
	}

    public void StartTrembleCamera()
    {
        StartCoroutine(TrembleCamera());
    }

    System.Collections.IEnumerator TrembleCamera()
    {
        // While set, LateUpdate skips following so the shake offsets are not overwritten.
        isTremble = true;

        for (int i = 0; i < 8; i++)
        {
            Vector3 v = transform.position;
            // Alternates -0.05 and +0.05 on both axes. Eight steps cancel out, so the camera
            // returns to its start after about 0.24 seconds.
            v.x += i % 2 > 0 ? 0.05f : -0.05f;
            v.y += i % 2 > 0 ? 0.05f : -0.05f;

            transform.position = v;

            yield return new WaitForSeconds(0.03f);
        }

        isTremble = false;
    }
}
