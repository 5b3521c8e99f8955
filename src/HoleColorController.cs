using UnityEngine;

/// <summary>
/// No behaviour; sr is never assigned.
/// </summary>
public class HoleColorController : MonoBehaviour {

	private SpriteRenderer sr;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
}
