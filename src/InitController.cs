using UnityEngine;

/// <summary>
/// Put in the first scene so that a new run starts with fresh static state.
/// </summary>
public class InitController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameController.init ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
