/*
 * Acts as fairway ground for the ball. An impact above 1.5 plays the hit clip at a level scaled
 * from the impact speed, and any contact flags ground touch. Resting spins below 250 are stopped.
 */
using UnityEngine;

public class FairwayController : MonoBehaviour {

	public AudioClip clipHit;
	private const float AngularVelocityLimit = 250;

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
			if ( collision.relativeVelocity.magnitude > 1.5f ) {
				float volume = collision.relativeVelocity.magnitude / 3f;
				if (volume > 1f) {
					volume = 1f;
				}
				// The level is impact speed / 4.5, so a 2.25 impact plays at 0.5.
				AudioController.instance.playGroundHit (clipHit , collision.relativeVelocity.magnitude / 4.5f);
			}


			GameController.instance.Ground_touch = true;
		}
	}
		
	private void OnCollisionStay2D(Collision2D collision){

		// Ballとハードルを補正
		if( collision.gameObject.tag == "Player" ){
			Rigidbody2D rb = collision.rigidbody;
			// Only spins strictly inside -250 to 250 are zeroed; a faster roll, such as 300,
			// carries on across the fairway.
			if( rb.angularVelocity > 0f && rb.angularVelocity < AngularVelocityLimit ||
				rb.angularVelocity < 0 && rb.angularVelocity > -AngularVelocityLimit){
				rb.angularVelocity = 0f;
			}
		}
	}
}
