/*
 * A spinning saw that turns by speed degrees per second each frame. On hitting the ball it plays a
 * clip, spins the ball clockwise and pushes it up and to the left, and the hit counts as ground
 * touch.
 */
using UnityEngine;

public class SawBlockController : MonoBehaviour {

	public AudioClip clipHit;

	private Rigidbody2D rbBall;

	public float speed = 1000.0f;

	// Use this for initialization
	void Awake () {
		// プレイヤー
		GameObject goBall = GameObject.FindGameObjectWithTag ("Player");
		rbBall = goBall.GetComponent<Rigidbody2D> ();
	}
	// Update is called once per frame
	void Update () {
		transform.Rotate (new Vector3(0, 0, speed * Time.deltaTime));
	}

	/*
	 * 衝突時
	 */
	private void OnCollisionEnter2D(Collision2D collision){
		// Ballとハザードを補正
		if( collision.gameObject.tag == "Player" ){
			// 跳ね返り
			AudioController.instance.playClip(clipHit,0,1.0f);
			rbBall.AddTorque(-250.0f);
			// After scaling, the push is (-100, 100).
			rbBall.AddForce (new Vector3 (-0.1f, +0.1f, 0) * 1000.0f);
			GameController.instance.Ground_touch = true;
		}
	}

}
