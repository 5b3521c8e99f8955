/*
 * Spins the Player-tagged ball clockwise while it touches this block: a hit clip and a -10 torque
 * kick on first contact, then a -3 torque nudge on each physics step that contact lasts.
 */
using UnityEngine;

public class BlockCurseController : MonoBehaviour {

	private Rigidbody2D rbBall;

	public AudioClip clipHit;

	// Use this for initialization
	void Awake () {
		GameObject goBall = GameObject.FindGameObjectWithTag ("Player");
		// The ball is looked up once in Awake, so a Player-tagged object with a Rigidbody2D must
		// already be in the scene.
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
			rbBall.AddTorque(-3.0f);
		}
	}
}
