using UnityEngine;

public class StartApp_Post : MonoBehaviour {
	// Use this for initialization
	void Start () {
		StartApp.StartAppWrapper.loadAd();
	}
	
	void ShowInt()
	{
		// Loads the next ad straight after showing one, so the next call has one ready.
		StartApp.StartAppWrapper.showAd();
		StartApp.StartAppWrapper.loadAd();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
