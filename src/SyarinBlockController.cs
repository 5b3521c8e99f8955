/*
 * Pushes the ball along while it touches this block. First contact plays a hit clip and adds a -10
 * torque, then a rightward force of 10 is added on each physics step of contact.
 */
using UnityEngine;

public class SyarinBlockController : MonoBehaviour {
	private Rigidbody2D rbBall;
	public AudioClip clipHit;

	// Use this for initialization
	void Awake () {
		GameObject goBall = GameObject.FindGameObjectWithTag ("Player");
		rbBall = goBall.GetComponent<Rigidbody2D> ();
	}
	
	/*
		 * 衝突時
		 */
	private void OnCollisionEnter2D(Collision2D collision){
		// Ballとハザードを補正
		if( collision.gameObject.tag == "Player" ){
			// 跳ね返り
			AudioController.instance.playClip(clipHit, 0,1.0f);
			rbBall.AddTorque(-10.0f);
		}
	}

	/*
					 * 衝突中
					 */
	private void OnCollisionStay2D(Collision2D collision){
		// Ballとハザードを補正
		if( collision.gameObject.tag == "Player" ){
			// 跳ね返り
			rbBall.AddTorque(0.0f);
			// The force is added on every stay step, so longer contact keeps speeding the ball to
			// the right.
			rbBall.AddForce(new Vector2(10.0f ,0.0f));
		}
	}
}
