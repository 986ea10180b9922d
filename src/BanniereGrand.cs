/*
 * Creates one medium-rectangle AdMob banner at startup and keeps this object across scene loads.
 * Each frame, the banner is shown only while the scene named nomScene is loaded.
 */
using UnityEngine;

public class BanniereGrand : MonoBehaviour {

	// Moyenne Bannière pour tablette
	public const string AD_UNIT_ID = "ca-app-pub-0000000000000000/0000000001";
	private AdMobPlugin admob;
	public bool position = true;
	public string nomScene = string.Empty;

	void Start () {
		DontDestroyOnLoad (this);
		admob = GetComponent<AdMobPlugin>();
	
		admob.CreateBanner(AD_UNIT_ID, AdMobPlugin.AdSize.MEDIUM_RECTANGLE, position, string.Empty, false);
		admob.RequestAd();
	}
	
	// Update is called once per frame
	void Update () {
		// The check runs every frame, so the banner comes back whenever that scene is loaded
		// again.
		if(Application.loadedLevelName == nomScene){
			admob.ShowBanner();
		}
		else{ admob.HideBanner();
		}
	}
}
