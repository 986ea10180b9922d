using UnityEngine;

public class Restart : MonoBehaviour {



	void OnMouseUp()  // fait un clique souris
	{
		// Reloading the current scene resets the level and Time.timeSinceLevelLoad, which the
		// score uses.
		Application.LoadLevel(	Application.loadedLevelName);   // reload la current level
	}
	
}
