using UnityEngine;

public class StartApp_Banner : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    // Adds an automatic-type banner at the top of the screen when the scene starts.
	    StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.TOP);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
