using UnityEngine;

/// <summary>
/// The lowest spin cutoff, ±100, so the ball keeps rolling on the green.
/// </summary>
public class GreenController : MonoBehaviour {

	public AudioClip clipHit;
	private const float AngularVelocityLimit = 100;

	private void OnCollisionEnter2D(Collision2D collision){
		// Ballとハードルを補正
		if( collision.gameObject.tag == "Player" ){
			// 音発生
			if ( collision.relativeVelocity.magnitude > 1.5f ) {
				float volume = collision.relativeVelocity.magnitude / 3f;
				if (volume > 1f) {
					volume = 1f;
				}
				AudioController.instance.playGroundHit (clipHit , collision.relativeVelocity.magnitude / 4.5f);
			}

			GameController.instance.Ground_touch = true;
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
