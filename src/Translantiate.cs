/*
 * Moves each ground segment toward the player while canMove is set. Once a segment passes z -445,
 * it spawns a random replacement at z 445, raises the shared ground speed by 2, and destroys
 * itself.
 */
using UnityEngine;

public class Translantiate : MonoBehaviour {


	public GameObject[] sol;

	public static  bool canMove = false;

	void Update () {

		if(transform.position.z <= -445){
						// Starting from 13, the speed becomes 15 after the first recycled segment
						// and 17 after the second.
						Tilt.vitesseSol+= 2;
						int rand = Random.Range(0,sol.Length);
						Instantiate(sol[rand],new Vector3(0,-160,445),sol[rand].transform.rotation);
			Destroy(gameObject);
		}

		if(canMove)
		{
				transform.Translate( new Vector3(0,0,-1) * Time.deltaTime* Tilt.vitesseSol);			
		}
	}
}
