// Stand-in for the AdMob plugin, not the plugin: it reaches no network and keeps what the scripts
// ask of it, so that the host can show which banner and interstitials a player would see.
using System;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour
{
	public enum AdSize { BANNER, MEDIUM_RECTANGLE, SMART_BANNER }

	public string bannerId, interstitialId;
	public AdSize size;
	public bool top, bannerLoaded, bannerShown, interstitialLoaded;
	public int interstitialsShown;

	public void CreateBanner(string adUnitId, AdSize adSize, bool topPosition, string interstitialUnitId, bool testDevice)
	{
		bannerId = adUnitId;
		size = adSize;
		top = topPosition;
		interstitialId = interstitialUnitId;
	}

	public void RequestAd() { bannerLoaded = true; }

	public void ShowBanner() { bannerShown = true; }

	public void HideBanner() { bannerShown = false; }

	public void RequestInterstitial() { interstitialLoaded = true; }

	public void ShowInterstitial()
	{
		if (!interstitialLoaded) return;
		interstitialsShown++;
		Console.WriteLine("interstitial " + interstitialId + " shown on " + gameObject.name);
	}
}
