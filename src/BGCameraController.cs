using UnityEngine;

public class BGCameraController : MonoBehaviour
{
	GameObject goSource;

	Vector3 offset;

	// Use this for initialization
	void Start()
	{
		goSource = GameObject.FindGameObjectWithTag("MainCamera");
		offset = this.transform.position;
	}

	// Update is called once per frame
	void LateUpdate()
	{

		Vector3 v = goSource.transform.position;
		// Parallax: the background moves 0.2 of the camera's x travel and 0.4 of its y travel,
		// keeping its own z.
		v.x = offset.x + v.x * 0.2f;
		v.y = offset.y + v.y * 0.4f;
		v.z = offset.z;

		transform.position = v;
	}
}
