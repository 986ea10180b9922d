/*
 * On click, shows a loading message and loads the Game scene.
 */
using UnityEngine;

public class Tap : MonoBehaviour {

	public TextMesh loading;

	void OnMouseUp(){

		loading.text = "Loading...";
		Application.LoadLevel("Game");
	}
}
