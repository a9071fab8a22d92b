using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        StartApp.StartAppWrapper.loadAd();
    }
	
	// Update is called once per frame
	void Update ()
    {
	    if (Input.GetKeyUp(KeyCode.Escape))
        {
            // The app quits only when onBackPressed returns false; a true result keeps it running.
            if (!StartApp.StartAppWrapper.onBackPressed(gameObject.name))
            {
                exit();
            }
        }
    }

    private void exit()
    {
        Application.Quit();
    }
}
