/*
 * Prepares an AdMob interstitial on start. When this object is clicked, it shows the interstitial
 * with a chance set by pourcentage.
 */
using UnityEngine;

public class Interstitiel : MonoBehaviour {

	// test Interstitiel plein ecran
	public const string AD_UNIT_ID = "ca-app-pub-0000000000000000/0000000003";
	private AdMobPlugin admob;
	public int pourcentage = 50;

	void Start () {
		admob = GetComponent<AdMobPlugin>();
		admob.HideBanner();
		admob.CreateBanner(AD_UNIT_ID, AdMobPlugin.AdSize.SMART_BANNER, true, AD_UNIT_ID, false);
		admob.RequestInterstitial();

	}

	void OnMouseUp(){

		// The int overload excludes its upper bound, so rand is 1 to 99; with 50, values 1 to 50
		// show the ad.
		int rand = Random.Range(1,100);
		
		if(rand <= pourcentage){

			admob.ShowInterstitial();
		}

	}

}
