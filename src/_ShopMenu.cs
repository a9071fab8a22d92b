/*
 * Runs the shop scene: shows the coin count and plays or stops its audio according to the FX
 * setting. selectDone charges 10 coins to start a game with the MYGF girl, or shows the
 * NoEnoughCoins popup when it can't.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class _ShopMenu : MonoBehaviour {
	public GameObject NoEnoughCoins;
	public AudioClip coinsSpend;
	public AudioClip NoCoinsSound;
	public Text coinsText;
	private bool isLoading;
	// Use this for initialization
	void Start () {
	
	}


	public void CallAudio()
	{
		if(PlayerPrefs.GetInt("FX")<1)
		{
			audio.Play();
		}
		else
		{
			audio.Stop();
		}
	}

	public void coinsSound()
	{
		if(PlayerPrefs.GetInt("FX")<1)
		{
			audio.PlayOneShot(coinsSpend);
		}
	}
	


	void Update () {
		coinsText.text =""+PlayerPrefs.GetInt("COINS");
	}

	public void backToMainMenu()
	{
		Application.LoadLevel("MainMenu");      
	}

	public void selectDone()
	{
		int myCoins =  PlayerPrefs.GetInt("COINS");
		// isLoading stops repeated taps from charging again during the half-second wait before the
		// scene loads.
		if(myCoins>=10 && !isLoading)
		{
			isLoading=true;
			coinsSound();
			myCoins=myCoins-10;
			PlayerPrefs.SetInt("COINS", myCoins);
			NoEnoughCoins.SetActive(false);

			GlobalData.IsPaused = false;
			GlobalData.ShowGameEnd = false;
			GlobalData.SelectedCharacter = PlayerPrefs.GetInt("MYGF");
			StartCoroutine (WaitForOver ());
		}
		else
		{
			print ("Calling...");
			// A coin shortfall, or a tap while already loading, lands here. The popup shows, and
			// the sound plays only when FX is below 1.
			if(PlayerPrefs.GetInt("FX")<1)
			{
				audio.PlayOneShot(NoCoinsSound);
			}
			NoEnoughCoins.SetActive(true);
		}
	}

	public void SpinMenu()
	{
		NoEnoughCoins.SetActive(false);
		Application.LoadLevel("SpinMenu");
	}

	public void backToNormal()
	{
		NoEnoughCoins.SetActive(false);
	}

	IEnumerator WaitForOver() {
		yield return new WaitForSeconds(.5f);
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
