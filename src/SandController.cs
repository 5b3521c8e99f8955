/*
 * Acts as a bunker. Each contact with the ball zeroes its velocity and halves its spin, both on
 * entry and on every step while touching, and entry counts as ground touch. Impacts faster than 5
 * also spray sand at the ball and play the clip.
 */
using UnityEngine;

public class SandController : MonoBehaviour {

	public AudioClip clipHit;

	private Rigidbody2D rbBall;

	private ParticleSystem psSand;

	private float resist = 0.5f;

	// Use this for initialization
	void Start () {
		GameObject goBall = GameObject.FindGameObjectWithTag ("Player");
		rbBall = goBall.GetComponent<Rigidbody2D> ();
		psSand = GetComponentInChildren<ParticleSystem> ();
	}
	
	/*
	 * 衝突時（ボール減速）
	 */
	private void OnCollisionEnter2D(Collision2D collision){
		// Ballにだけ補正
		if( collision.gameObject.tag == "Player" ){
			// 跳ね返り
			if( collision.relativeVelocity.magnitude > 5f ){
				// The particle system is moved to the ball so the spray appears where it landed.
				psSand.transform.position = collision.transform.position;
				psSand.Play ();
				AudioController.instance.playGroundHit(clipHit, 1.0f);
			}

			//速度0
			rbBall.velocity = Vector3.zero;
			// Halving compounds, so a spin of 200 becomes 100 on entry, then 50 and 25 over the
			// next two steps of contact.
			rbBall.angularVelocity *= resist;
			GameController.instance.Ground_touch = true;
		}
	}

	/*
	 * 衝突中（ボール減速）
	 */
	private void OnCollisionStay2D(Collision2D collision){
		// Ballにだけ補正
		if( collision.gameObject.tag == "Player" ){
			rbBall.velocity = Vector3.zero;
			rbBall.angularVelocity *= resist;
		}
	}


}
