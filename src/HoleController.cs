using UnityEngine;

public class HoleController : MonoBehaviour {

	public AudioClip clipInNormal;
	public AudioClip clipInDirect;

	private ParticleSystem psFireFlower;
	private ParticleSystem psSmallFlower;

	private bool holeined = false;

	// Use this for initialization
	void Start () {
		psFireFlower = transform.FindChild ("FireFlower").gameObject.GetComponent<ParticleSystem> ();
		psSmallFlower = transform.FindChild ("SmallFlower").gameObject.GetComponent<ParticleSystem> ();
	}


	/*
	 * ホール判定
	 */
	void OnTriggerEnter2D(Collider2D collider) {
		// Only the first trigger counts, so a ball that bounces in the cup does not clear the hole
		// twice.
		if (holeined) {
			return;
		}

		// No ground touch since the drop means an aerial finish: camera shake, the big effect and
		// type 1.
		if (GameController.instance.Ground_touch ) {
			psSmallFlower.Play ();
			AudioController.instance.playCupIn (clipInNormal, 1.0f);
			GameController.instance.cupinBall (0);

		} else {
			GameObject goCamera = GameObject.FindGameObjectWithTag ("MainCamera");
			CameraController scCamera = goCamera.GetComponent<CameraController> ();
			scCamera.StartTrembleCamera ();

			psFireFlower.Play ();
			AudioController.instance.playCupIn (clipInDirect, 1.0f);
			GameController.instance.cupinBall (1);
		}

		holeined = true;
	}
}
