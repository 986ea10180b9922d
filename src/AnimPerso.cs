using UnityEngine;

public class AnimPerso : MonoBehaviour {

	// Update is called once per frame
	void Update () {

		// Once a crash froze the run, the stun that Tilt started stays until the restart.
		if(!Translantiate.canMove) return;

		// Small dead zone of 0.004 per frame keeps the idle animation when the tilt barely moves
		// the player.
		if(Tilt.dir.x < -0.004){
			
			GetComponent<Animation>().CrossFade("left");

		}else if(Tilt.dir.x > 0.004){

			GetComponent<Animation>().CrossFade("right");
		}else{

			GetComponent<Animation>().CrossFade("idle");
		}

		// Checked after the steering branch so a jump overrides left, right or idle in the same
		// frame.
		if(Tilt.isjumping == true){

			GetComponent<Animation>().CrossFade("jump");
		}

		// Tilting forward overrides every earlier choice, since the last CrossFade of the frame
		// wins.
		if(Input.acceleration.y > 0.05f){

			GetComponent<Animation>().CrossFade("acc");

		}

	}
}
