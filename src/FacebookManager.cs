using UnityEngine;

public class FacebookManager : MonoBehaviour {

	private static FacebookManager instance;
	// Use this for initialization
	void Start () {
	
	}
	
	public static FacebookManager GetInstance(){
		if (instance == null){
			instance = new GameObject("FacebookManager").AddComponent<FacebookManager>();
		}
		return instance;
	}

  
	/// <summary>
	/// Sharing starts only if the login succeeded; a cancelled login does nothing further.
	/// </summary>
	void LoginCallback(FBResult result)
	{
		Debug.Log("LoginCallback");
		
		if (FB.IsLoggedIn)
		{
			onShareClick();	
		}
	}

   void OnLoggedIn()
    {
		
        Debug.Log("Logged in. ID: " + FB.UserId);

    }



	void APICallback(FBResult result)
	{
		
		Debug.Log("APICallback");
		
	}

	public GameObject getCoins;
	void onShareClick(){
		Debug.Log("onShareClicked");
		FB.Feed(
			string.Empty,
			"https://play.google.com/store/apps/details?id=com.sampledev.impressyourvirtualgf",
			"Impress Your Virtual GF",
			"Check this Awesome Virtual Girlfriend Game",
			string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,
			null,
		coinsCallback);
	}

	/// <summary>
	/// Adds 200 to the stored "COINS" total whenever the feed result has no error, e.g. 350 becomes
	/// 550.
	/// </summary>
	void coinsCallback(FBResult result)
	{
		// if no error - add the coins
		if(result.Error==null){
			int updatedCoins=PlayerPrefs.GetInt("COINS")+200;
			PlayerPrefs.SetInt("COINS",updatedCoins);
		}
		Debug.Log("APICallback");
	}
	void MyPictureCallback(Texture texture)
	{
		Debug.Log("MyPictureCallback");
	}
	/// <summary>
	/// Stays disabled until the SDK reports init through SetInit.
	/// </summary>
	void Awake()
    {
		
			enabled = false;
        	FB.Init(SetInit, OnHideUnity);


    }

	public void SetLogin(){
		FB.Login("",LoginCallback);
	}
	// Update is called once per frame
	void Update () {
	
	}

    private void SetInit()
    {
		Debug.Log("SetInit");
        enabled = true; // "enabled" is a property inherited from MonoBehaviour

        if (FB.IsLoggedIn)
        {
            Debug.Log("Already logged in");
            OnLoggedIn();
        }
    }
	

    /// <summary>
    /// Freezes game time while the SDK covers the game and restores normal speed (1) when it
    /// returns.
    /// </summary>
    private void OnHideUnity(bool isGameShown)
    {
       Debug.Log("OnHideUnity");
        if (!isGameShown)
        {
            // pause the game - we will need to hide
            Time.timeScale = 0;
        }
        else
        {
            // start the game back up - we're getting focus again
            Time.timeScale = 1;
        }
    }
}
