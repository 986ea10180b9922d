/*
 * Prepares an AdMob interstitial on start. It shows the interstitial on the first frame after
 * other code sets the static showAdd flag.
 */
using UnityEngine;

public class InterstitielBool : MonoBehaviour {
	
	// Adresse pour Interstitiel plein ecran
	public const string AD_UNIT_ID = "ca-app-pub-0000000000000000/0000000002";
	private AdMobPlugin admob;
	public int pourcentage = 50;
	public static bool showAdd = false;

	void Start () {
		admob = GetComponent<AdMobPlugin>();
		admob.HideBanner();
		admob.CreateBanner(AD_UNIT_ID, AdMobPlugin.AdSize.SMART_BANNER, true, AD_UNIT_ID, false);
		admob.RequestInterstitial();
		
	}

	void Update () {

		if(showAdd == true){
			
			// The flag is cleared before showing, so one set of showAdd shows the ad once, not on
			// every frame.
			showAdd=false;
			admob.ShowInterstitial();

		}  

		
	}
}
