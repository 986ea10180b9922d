/*
 * Hides any banner, prepares an AdMob interstitial when the scene starts, and shows that
 * interstitial through a coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CustomInterstitial : MonoBehaviour {

	// Adresse pour Interstitiel plein ecran
	public const string AD_UNIT_ID = "ca-app-pub-0000000000000000/0000000002";
	private AdMobPlugin admob;

	void Start () {
		admob = GetComponent<AdMobPlugin>();
		admob.HideBanner();
		admob.CreateBanner(AD_UNIT_ID, AdMobPlugin.AdSize.SMART_BANNER, true, AD_UNIT_ID, false);
		admob.RequestInterstitial();

		StartCoroutine(AfficherPub());
	}
	
	private IEnumerator AfficherPub(){
		// ShowInterstitial runs two seconds after RequestInterstitial, not in the same frame.
		yield return new WaitForSeconds(2);
		
		admob.ShowInterstitial();

	}

}
