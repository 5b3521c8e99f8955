/*
 * Exposes deactivate, which turns off the GameObject this component is attached to.
 */
using UnityEngine;

public class YubiEvent : MonoBehaviour {

	public YubiEvent() {
	}

	public void deactivate() {
		gameObject.SetActive(false);
	}
}
