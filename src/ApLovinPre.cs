/*
 * Initializes the ad SDK in Awake, before Start shows an interstitial; ShowInt shows another when
 * messaged.
 */
using UnityEngine;

public class ApLovinPre : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");		
		AppLovin.InitializeSdk();
	}
	
	void Start () {
		AppLovin.ShowInterstitial();
	}

	void ShowInt()
	{
		AppLovin.ShowInterstitial();
	}

	void Update () {
	
	}
}
