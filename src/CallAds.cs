/*
 * Starts the ad plugin with an ad unit ID and shows a banner centered at the top.
 */
using UnityEngine;

public class CallAds : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        AdMobAndroid.init("ca-app-pub-0000000000000000/0000000000"); 
        AdMobAndroid.createBanner(AdMobAndroidAd.BANNER, AdMobAdPlacement.TopCenter);
    }
}
