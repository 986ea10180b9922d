/*
 * Prepares an AdMob interstitial on start. When a collider whose object is named perdu enters this
 * trigger, it shows the interstitial with a chance set by pourcentage.
 */
using UnityEngine;

public class InterstitielTrigger : MonoBehaviour {

	// Adresse test pour Interstitiel plein ecran
	public const string AD_UNIT_ID = "ca-app-pub-0000000000000000/0000000002";
	private AdMobPlugin admob;
	public int pourcentage = 50;

	
	void Start () {
		admob = GetComponent<AdMobPlugin>();
		admob.HideBanner();
		admob.CreateBanner(AD_UNIT_ID, AdMobPlugin.AdSize.SMART_BANNER, true, AD_UNIT_ID, false);
		admob.RequestInterstitial();

	}


	
	void OnTriggerEnter(Collider other){

		if(other.gameObject.name == "perdu" ){

			// rand runs from 1 to 99 because the upper bound is excluded; with pourcentage 50,
			// values 1 through 50 show the ad.
			int rand = Random.Range(1,100);

			if(rand <= pourcentage){

				admob.ShowInterstitial();
			}
		}
	}

}
