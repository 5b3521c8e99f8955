/*
 * While the ball is inside the flag's trigger, its linear and angular drag are raised to the flag
 * values, and a hit clip plays on source 2. On exit the saved drag values are restored.
 */
using UnityEngine;

public class FlagController : MonoBehaviour
{
	Rigidbody2D rbBall;
	float previous_drag;
	float previous_angulardrag;
	public AudioClip clipHit;

	public float flag_linear_drag = 4;
	public float flag_angular_drag = 10;


	// Use this for initialization
	void Start()
	{
		GameObject goPlayer = GameObject.FindGameObjectWithTag("Player");
		rbBall = goPlayer.GetComponent<Rigidbody2D>();
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.gameObject.tag == "Player")
		{
            AudioController.instance.playClip(clipHit, 2);
            // Enter and exit must pair up: a second enter before an exit would save the flag
            // values as the originals.
            previous_drag = rbBall.drag;
			previous_angulardrag = rbBall.angularDrag;
			rbBall.drag = flag_linear_drag;
			rbBall.angularDrag = flag_angular_drag;
		}
	}

	void OnTriggerExit2D(Collider2D collider)
	{
		if(collider.gameObject.tag == "Player")
		{
			rbBall.drag = previous_drag;
			rbBall.angularDrag = previous_angulardrag;
		}
	}
}
