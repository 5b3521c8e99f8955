/*
 * Acts as ground for the ball. An impact faster than 1.5 plays the hit clip at a level taken from
 * the impact speed and marks that the ball has touched ground. While the ball rests here, slow
 * spins are cancelled.
 */
using UnityEngine;

public class BrickController : MonoBehaviour {

	public AudioClip clipHit;

	public const float AngularVelocityLimit = 200;

	// Use this for initialization
	void Start () {
	
	}

	/*
	 * ガイドにぶつかった
	 */
	private void OnCollisionEnter2D(Collision2D collision){
		// Ballとハードルを補正
		if( collision.gameObject.tag == "Player" ){

			// 音発生
			if ( Mathf.Abs (collision.relativeVelocity.magnitude) > 1.5f ) {
				float volume = collision.relativeVelocity.magnitude / 3f;
				if (volume > 1f) {
					volume = 1f;
				}
				// The level passed is relative speed / 4.5, so a 3.0 impact gives about 0.67, and
				// an impact above 4.5 gives a value above 1.
				AudioController.instance.playGroundHit (clipHit , collision.relativeVelocity.magnitude / 4.5f);
			}

			GameController.instance.Ground_touch = true;
		}
	}

	private void OnCollisionStay2D(Collision2D collision){
		// Ballとハードルを補正
		if( collision.gameObject.tag == "Player" ){
			Rigidbody2D rb = collision.rigidbody;
			// Spin strictly between -200 and 200 is zeroed, so 150 becomes 0 while 250 keeps
			// rolling; exactly 0 or ±200 is left alone.
			if( rb.angularVelocity > 0f && rb.angularVelocity < AngularVelocityLimit ||
				rb.angularVelocity < 0 && rb.angularVelocity > -AngularVelocityLimit){
				rb.angularVelocity = 0f;
			}
		}
	}
}
