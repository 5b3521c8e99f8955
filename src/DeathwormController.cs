/*
 * Damages the ball by 4 health on contact, at most once per 1.5 seconds of game time and only
 * while its health is above zero. While the ball rests on this hazard, any spin under 500 either
 * way is stopped.
 */
using UnityEngine;

public class DeathwormController : MonoBehaviour {

	private const float AngularVelocityLimit = 500;

	private BallController scBall;

	public AudioClip clipHit;
	private bool isTouch;

	private float previousTouch = 0;

	// Use this for initialization
	void Awake () {
		GameObject goBall = GameObject.FindGameObjectWithTag ("Player");
		scBall = goBall.GetComponent<BallController> ();
	}

	/*
	 * ダメージ
	 */
	private void OnCollisionEnter2D(Collision2D collision){
		// Ballとハザードを補正
		if( collision.gameObject.tag == "Player" && BallController.Health > 0 ){
			
			float time = Time.time;
			// previousTouch starts at 0, so no damage is dealt while Time.time is 1.5 or less;
			// after a hit at 10.0, further hits do nothing until after 11.5.
			if (time - previousTouch > 1.5f) {
				AudioController.instance.playGroundHit (clipHit, 1.0f); 
				scBall.damegeHealth (4);
				previousTouch = time;
			} 
		}
	}

	private void OnCollisionStay2D(Collision2D collision){
		// Ballとハードルを補正
		if( collision.gameObject.tag == "Player" ){
			Rigidbody2D rb = collision.rigidbody;
			if( rb.angularVelocity > 0f && rb.angularVelocity < AngularVelocityLimit ||
				rb.angularVelocity < 0 && rb.angularVelocity > -AngularVelocityLimit){
				rb.angularVelocity = 0f;
			}
		}

	}


}
