using UnityEngine;

public class Rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Turns at 100 degrees per second about the vertical axis, independent of frame rate.
		transform.Rotate(Time.deltaTime * 100*Vector3.up);
	}
}
