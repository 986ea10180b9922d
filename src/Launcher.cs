/*
 * Waits three seconds after its scene starts, using a coroutine, then loads the scene named Home.
 */
using UnityEngine;
using System.Collections;

public class Launcher : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		StartCoroutine(launch());
	}
	
	private IEnumerator launch(){

		yield return new WaitForSeconds(3);
		Application.LoadLevel("Home");

	}
}
