/*
 * Runs the main menu. Buttons route to the tutorial, play or the shop unless a popup has set
 * isBusyAction. Sound is toggled through the FX preference, and the FBshare popup opens when coins
 * are between 11 and 29. The coins manager gets CallAudio after each FX change so its audio
 * follows the setting.
 */
using UnityEngine;
using UnityEngine.UI;

public class _MainMenu : MonoBehaviour {
	public GameObject FBshare;
	public GameObject FBM;
	private bool isBusyAction=false;
	public GameObject GCenter;

	private float width;
	private float height;
	public Sprite[] MusicImg;
	public Image fxButton;
	private bool isMusicOn;
	public GameObject coinsManager;
	// Use this for initialization
	void Start () {
		width = Screen.width;
		height = Screen.height;
		isBusyAction = false;
		// Resets the chosen girl to the first model each time the menu opens.
		PlayerPrefs.SetInt("MYGF",0);
		if(PlayerPrefs.GetInt("COINS")<30 && PlayerPrefs.GetInt("COINS")>10)
		{
			showFBPopup();
		}

		// An FX value below 1, including an unset one, means sound on, and 1 means off;
		// toggleMusic flips it between 0 and 1.
		if(PlayerPrefs.GetInt("FX")<1)
		{
			isMusicOn=true;
		}
		else
		{
			isMusicOn=false;
		}

		coinsManager.SendMessage("CallAudio");
		
	}

	public void toggleMusic()
	{
		
		if(PlayerPrefs.GetInt("FX")<1)
		{
			isMusicOn=false;
			PlayerPrefs.SetInt("FX",1);
		}
		else
		{
			isMusicOn=true;
			PlayerPrefs.SetInt("FX", 0);
		}
		coinsManager.SendMessage("CallAudio");
	}
	
	public void selectGirl()
	{
		if(!isBusyAction)
		{
			// A Tutorial value below 1, including an unset one, sends the player to the tutorial
			// first.
			if(PlayerPrefs.GetInt("Tutorial")<1)
			{
				Application.LoadLevel("Tutorial");
			}
			else
			{
				Application.LoadLevel("GamePlay");
			}
		}
	}
	
	public void shopMenu()
	{
		if(!isBusyAction)
		{
			Application.LoadLevel("ShopMenu");
		}
	}

	public void backToNormal()
	{
		isBusyAction=false;
		FBshare.SetActive(false);
	}
	public void callFaceBook()
	{
		FBshare.SetActive(false);
		FBM.SendMessage("onShareClick");
		isBusyAction=false;
	}

	public void showFBPopup()
	{
		if(!isBusyAction)
		{
			FBshare.SetActive(true);
			isBusyAction=true;
		}
	}

	void Update () {
		if(isMusicOn)
		{
			fxButton.sprite=MusicImg[0];
		}
		else
		{
			fxButton.sprite=MusicImg[1];
		}
	}

	public void callGameCenter()
	{
		GCenter.SendMessage("ShowLB");
	}
	public void callInAppRestore()
	{
	}
}
