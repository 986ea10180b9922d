/*
 * Creates one standard-size AdMob banner at startup and keeps this object across scene loads. Each
 * frame, the banner is shown only while the scene named nomScene is loaded.
 */
using UnityEngine;

public class BannierePetit : MonoBehaviour {



	// Simple Bannière
	public const string AD_UNIT_ID = "ca-app-pub-0000000000000000/0000000002";
	private AdMobPlugin admob;
	public bool position = true;
	public string nomScene = string.Empty;

	void Start () {
		DontDestroyOnLoad (this);
		admob = GetComponent<AdMobPlugin>();

		// The true argument is the inspector-set position flag.
		admob.CreateBanner(AD_UNIT_ID, AdMobPlugin.AdSize.BANNER, position, string.Empty, false);
		admob.RequestAd();
	}

	// Update is called once per frame
	void Update () {
		if(Application.loadedLevelName == nomScene){
			admob.ShowBanner();
		}
		else{ admob.HideBanner();
		}
	}
}
