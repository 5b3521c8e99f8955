/*
 * Places the safety bar at the ball's start position. When releaseSafty is called at launch, it
 * removes the bar's three pieces one at a time.
 */
using UnityEngine;
using System.Collections;

public class SaftyBarController : MonoBehaviour {

	public AudioClip clipLaunch;

	private GameObject[] goBar = new GameObject[3];

		//bar apearance time
		private float bar_wait = 0.75f;

	// Use this for initialization
	void Awake () {

	}

	void Start(){
		// Pieces are stored in removal order, so safty_3 opens first and safty_1 last.
		goBar[0] = GameObject.Find ("SaftyBar/safty_3");
		goBar[1] = GameObject.Find ("SaftyBar/safty_2");
		goBar[2] = GameObject.Find ("SaftyBar/safty_1");

		//位置設定
		GameObject go = GameObject.FindWithTag ("GameController");
		GameController gc = go.GetComponent<GameController> ();
		Vector3 pos = transform.position;
		pos.x = gc.getStartPos ();
		// The bar sits SAFTYBAR_OFFSET_Y below the ball's start height.
		pos.y = gc.getStartPosY () - Config.Parameter.SAFTYBAR_OFFSET_Y;
		transform.position = pos;
	}

	//Safty bar door open
	public void releaseSafty(){
		// The coroutine is started by its name, so renaming Launch breaks the release.
		StartCoroutine ("Launch");
	}

	/// <summary>
	/// Each step waits 0.75 s, so the last piece opens 2.25 s after release, with the launch clip
	/// played just before it.
	/// </summary>
	IEnumerator Launch(){
		yield return new WaitForSeconds (bar_wait);
		goBar [0].SetActive (false);
		yield return new WaitForSeconds (bar_wait);
		goBar [1].SetActive (false);
		yield return new WaitForSeconds (bar_wait);
		AudioController.instance.playClip(clipLaunch,0,1.0f);
		goBar [2].SetActive (false);
	}


}
