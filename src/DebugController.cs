/*
 * Rewrites the attached Text every frame with debug values: the start position, hit count, ball
 * velocity and angular velocity, and the z angle of the first Bar-tagged object. The references
 * are looked up once in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugController : MonoBehaviour
{
	GameController scGame;
	Rigidbody2D rbBall;
	Collider2D cdBar;

	// Use this for initialization
	void Start()
	{
		GameObject goGameController = GameObject.FindGameObjectWithTag("GameController");
		scGame = goGameController.GetComponent<GameController>();

		GameObject goBall = GameObject.FindGameObjectWithTag("Player");
		rbBall = goBall.GetComponent<Rigidbody2D>();

		// With no Bar-tagged object the array is empty, and indexing [0] throws.
		GameObject goBar = GameObject.FindGameObjectsWithTag("Bar")[0];
		cdBar = goBar.GetComponent<Collider2D>();
	}

	// Update is called once per frame
	void Update()
	{
		Text t = GetComponent<Text>();

		// Plain assignment clears the previous frame's text before the other lines are appended.
		t.text = "startpos: " + scGame.getStartPos();
		t.text += " x " + scGame.getStartPosY();
		t.text += "\r\n";
		t.text += "hit: " + scGame.getHit();
		t.text += "\r\n";
		t.text += "velocity " + rbBall.velocity;
		t.text += " : " + rbBall.angularVelocity;
		t.text += "\r\n";
		t.text += "angle " + cdBar.transform.eulerAngles.z;

	}
}
