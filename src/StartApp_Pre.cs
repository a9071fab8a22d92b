using UnityEngine;
using System.Collections;

public class StartApp_Pre : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
		StartApp.StartAppWrapper.loadAd();
		
		StartCoroutine (WaitForLoading ());
	}
	
	/// <summary>
	/// Gives the ad one second to load, shows it, then preloads another.
	/// </summary>
	IEnumerator WaitForLoading() {
		yield return new WaitForSeconds(1);
		StartApp.StartAppWrapper.showAd();
		StartApp.StartAppWrapper.loadAd();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
