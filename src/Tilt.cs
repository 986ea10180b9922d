using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Tilt : MonoBehaviour {

	// AdMob
	public const string AD_UNIT_ID = "ca-app-pub-0000000000000000/0000000003";
	private AdMobPlugin admob;
	public int pourcentage = 60;



	public float speed = 10f;   // déclare speed pour modifier la vitesse
	public static Vector3 dir;

	public static bool isjumping;

	public bool isJump;

	public TextMesh score;

	/// <summary>
	/// Static so Translantiate segments share one ground speed; Start sets it back for each run.
	/// </summary>
	public static int vitesseSol = 13;

	public GameObject restart;

	public static int points;

	public GameObject cry;

	void Start () {	

		// Stronger than default gravity so the 700 jump force gives a short, snappy jump.
		Physics.gravity = new Vector3(0,-50,0);  // gravite for jump 
		RenderSettings.fog = true;
		// Enables ground scrolling; a collision with an obstacle clears it to freeze the run.
		Translantiate.canMove = true;
		vitesseSol = 13;
		isjumping = false;
		points= PlayerPrefs.GetInt("points"); 
		admob = GetComponent<AdMobPlugin>();
		admob.HideBanner();
		admob.CreateBanner(AD_UNIT_ID, AdMobPlugin.AdSize.SMART_BANNER, true, AD_UNIT_ID, false);
		admob.RequestInterstitial();
	}



	void Update()
	{
		if (Translantiate.canMove && !isJump) {


						// Score is whole seconds survived since the scene loaded.
						score.text = "Score : " + (int)Time.timeSinceLevelLoad;  // trans float to int 
						dir = Vector3.zero;
						

						dir.x = Input.acceleration.x;

						// Normalizes only above length 1, so weak tilts keep proportional speed.
						if (dir.sqrMagnitude > 1) {
								dir.Normalize ();
						}
						// Scaling by deltaTime then speed gives speed units per second at full
						// tilt.
						dir *= Time.deltaTime;
						transform.Translate (dir * speed);

						if (Input.GetKeyDown (KeyCode.Space)) {
		
						if (canjump) {
								canjump = false;
				
								StartCoroutine ("jump");
				
								}
						}

						Vector3 temp = transform.eulerAngles;
						// Keeps the forward tilt between -5 and 35 degrees so the player cannot
						// tip over.
						// eulerAngles reads 0 to 360, so a backward tilt is brought to a negative angle first.
						temp.x = Mathf.Clamp (temp.x > 180 ? temp.x - 360 : temp.x, -5, 35);
						transform.rotation = Quaternion.Euler (temp);
		

				}
		
		}

		void OnMouseDown ()
		{    // clique funt for jump sur android sans touche

						// Tap jump applies only on objects with isJump set, while Update handles
						// steering on the others.
						if (isJump && canjump) {
								canjump = false;
				
								StartCoroutine ("jump");
				
					}
				
			}
	
	/// <summary>
	/// Cleared when a jump starts and restored by the coroutine, giving one jump at a time.
	/// </summary>
	private bool canjump = true; // for jump once
	IEnumerator jump()
	{

		isjumping = true;
		GameObject.Find ("Perso2").rigidbody.AddForce (Vector3.up * 700);

		// After 0.7 seconds a new jump is allowed, whether or not the player has landed.
		yield return new WaitForSeconds (0.7f);
		canjump = true;
		isjumping = false;
	}

	void OnCollisionEnter(Collision col) {


		if(!isJump){// la ou on collisionner on on saute pas
						if (col.gameObject.name == "Obstacle"  ) {
								Translantiate.canMove = false;    //stop mouvement for stun

								//  animation stun  

								GameObject.Find ("boy1").animation.CrossFade ("stun");
								restart.SetActive (true);

								// + dernier score

								PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") + (int)Time.timeSinceLevelLoad);	
					// With 1 to 99 drawn, pourcentage 60 shows the ad 60 times in 99 crashes.
					int rand = Random.Range(1,100);
										if(rand <= pourcentage){

												admob.ShowInterstitial();
										}
						} 

						// si on collisionne le bonus 

						if (col.gameObject.name == "bonus" ) {		// on collisionne pour ajouter des points
								points = points + 1;

								PlayerPrefs.SetInt ("points", points);	
								print (points);
						}		
				}
		}

	void OnTriggerEnter(Collider col){
		
		if (col.gameObject.tag == "crystal"){
			Destroy (col.gameObject);
			// Spawns the cry effect where the crystal was picked up.
			Instantiate(cry,transform.position, transform.rotation);
			PlayerPrefs.SetInt("crystal",PlayerPrefs.GetInt("crystal") + 1);
			

		}

	}

}
