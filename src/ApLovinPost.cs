using UnityEngine;

public class ApLovinPost : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
		AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
		AppLovin.InitializeSdk();
	}
	
	/// <summary>
	/// Private, so it is reached only by name, as SendMessage("ShowInt") does.
	/// </summary>
	void ShowInt()
	{
		AppLovin.ShowInterstitial();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
