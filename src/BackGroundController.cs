/*
 * Fills the background with clouds: seven copies of the cloud prefab at random positions on start,
 * then one more every five seconds, 12 units to the right of the camera.
 */
using UnityEngine;

public class BackGroundController : MonoBehaviour
{
	public GameObject goCloud;
	float previousTime;
	Transform trnCamera;

	void Awake()
	{
		GameObject goCamera = GameObject.FindGameObjectWithTag("MainCamera");
		// The camera transform is cached so Update can place new clouds relative to the current
		// view.
		trnCamera = goCamera.GetComponent<Transform>();
	}


	void Start()
	{
		for(int i=0; i<7; i++)
		{
			// The integer ranges exclude their maximum: x runs from -10 to 11, y from 0 to 19 and
			// z from 10 to 19.
			Vector3 pos = new Vector3(Random.Range(-10, 12), Random.Range(0, 20), Random.Range(10, 20));
			GameObject go = (GameObject)Instantiate(goCloud, pos, Quaternion.identity);
			go.layer = LayerMask.NameToLayer("bg");
		}
		previousTime = Time.time;
	}

	// Update is called once per frame
	void Update()
	{
		// Time is measured from the last spawn, so clouds appear at intervals of just over five
		// seconds.
		if(Time.time-previousTime > 5.0f)
		{
			Vector3 pos = new Vector3(trnCamera.position.x + 12.0f, Random.Range(0, 20), Random.Range(10, 20));
			GameObject go = (GameObject)Instantiate(goCloud, pos, Quaternion.identity);

			previousTime = Time.time;
		}
	}
}
