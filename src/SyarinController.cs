using UnityEngine;

public class SyarinController : MonoBehaviour {

	public float speed = 1000.0f;

	// Use this for initialization
	void Start () {

	}
    
	// Update is called once per frame
	void Update () {
		// Spins at speed degrees per second, independent of frame rate.
		transform.Rotate (new Vector3(0, 0, speed * Time.deltaTime));
	}

}
