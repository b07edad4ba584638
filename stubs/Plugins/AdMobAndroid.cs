// Stand-in for the AdMob plugin (an ad service, not rebuilt): it prints what it is given and fetches no ad.
using UnityEngine;

public enum AdMobAndroidAd { BANNER }

public enum AdMobAdPlacement { TopCenter }

public static class AdMobAndroid {

	public static void init (string publisherId) {
		Debug.Log("AdMobAndroid.init " + publisherId);
	}

	public static void createBanner (AdMobAndroidAd type, AdMobAdPlacement placement) {
		Debug.Log("AdMobAndroid.createBanner " + type + " " + placement);
	}
}
