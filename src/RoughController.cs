/*
 * Slows the ball's spin inside this trigger: 10% off on entering, along with the hit clip, and 10%
 * more on each physics step it stays inside.
 */
using UnityEngine;

public class RoughController : MonoBehaviour {

	public AudioClip clipHit;

	private Rigidbody2D rbBall;

	// Use this for initialization
	void Start () {
		GameObject goBall = GameObject.FindGameObjectWithTag ("Player");
		rbBall = goBall.GetComponent<Rigidbody2D> ();
	}

	/*
	 * 衝突時（ボール減速）
	 */
	private void OnTriggerEnter2D( Collider2D collider){
		// Ballにだけ補正
		if( collider.gameObject.tag == "Player" ){
			// 跳ね返り
			AudioController.instance.playClip(clipHit,0,1.0f);
			rbBall.angularVelocity = rbBall.angularVelocity * 0.9f;
		}
	}

	/*
	 * 衝突中
	 */
	private void OnTriggerStay2D(Collider2D collider){
		// Ballにだけ補正
		if( collider.gameObject.tag == "Player" ){
			// The slowdown compounds, so a spin of 100 falls to about 35 after ten steps inside.
			rbBall.angularVelocity = rbBall.angularVelocity * 0.9f;
		}
	}
}
