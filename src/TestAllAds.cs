/*
 * A Unity test screen that keeps the display awake and caches a Chartboost interstitial at start,
 * then on each GUI pass draws five buttons that each call one ad network, while Escape quits the
 * app.
 */
using UnityEngine;
using ChartboostSDK;

public class TestAllAds : MonoBehaviour
{
	void Start ()
	{
		// The display stays on while ads are tested.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Caching here, before any click, gives the Chartboost button an interstitial that is
		// already loading or loaded when it is shown.
		Chartboost.cacheInterstitial (CBLocation.Default);
	}

	void Update ()
	{
		if (Input.GetKey (KeyCode.Escape)) {
			Application.Quit ();
		}	
	}

	private void OnGUI ()
	{
		//AdmobAd
		if (GUI.Button (new Rect (150, 100, 200, 100), "AdmobBanner")) {
			AdmobAd.Instance ().LoadBannerAd (AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.Bottom);
			AdmobAd.Instance ().ShowBannerAd ();
		}
		if (GUI.Button (new Rect (150, 300, 200, 100), "AdmobInit")) {
			AdmobAd.Instance ().LoadInterstitialAd (false);
		}
		//ADCAd
		if (GUI.Button (new Rect (150, 500, 200, 100), "AdColony")) {
			AdColony.ShowVideoAd (ADCAdManager.zoneID);
		}
		//Chartboost
		if (GUI.Button (new Rect (150, 700, 200, 100), "Chartboost")) {
			Chartboost.showInterstitial (CBLocation.Default);
		}
		//UnityAds

		if (GUI.Button (new Rect (150, 900, 200, 100), "Unityadd")) {
			UnityAdsHelper.ShowAd ();
		}

	}
}
