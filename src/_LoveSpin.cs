/*
 * Pays PlayerPrefs coins for each slot machine spin and counts spins so that every third one shows
 * an interstitial.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class _LoveSpin : MonoBehaviour {
	public Text coinsText;
	public ArrayList[] EndReelValues;
	public SWP_SlotMachine sm;
	private int Coins;
	public GameObject SpinParticles;
	public GameObject [] Ads;
	public AudioClip spin_Audio;
	// Use this for initialization
	void Start () {
	
	}

	void Update () {
		coinsText.text = "" + PlayerPrefs.GetInt("COINS");
	}

	public void RollDone(int match)
	{
		SpinParticles.SetActive(true);
		StartCoroutine (WaitForSpinHide ());

		// A match count above 1 pays 100 coins, and anything else still pays 5.
		if (match > 1) 
		{
			Coins = PlayerPrefs.GetInt("COINS");
			Coins+=100;
			PlayerPrefs.SetInt("COINS", Coins);
		}
		else
		{
			Coins = PlayerPrefs.GetInt("COINS");
			Coins+=5;
			PlayerPrefs.SetInt("COINS", Coins);
		}

		int spinTimes = PlayerPrefs.GetInt("SPINTIMES");
		
		// The counter runs 0, 1, 2. The spin that finds 2 resets it to 0 and messages Ads[0] to
		// show an ad.
		if(spinTimes>1)
		{
			spinTimes=0;
			Ads[0].SendMessage("ShowInt");
		}
		else
		{
			spinTimes=spinTimes+1;
		}
		
		PlayerPrefs.SetInt("SPINTIMES",spinTimes); 

		audio.PlayOneShot(spin_Audio);
	}

	IEnumerator WaitForSpinHide() {
		yield return new WaitForSeconds(1);
		SpinParticles.SetActive(false);
	}

	public void LoadMainMenu()
	{
		Application.LoadLevel("MainMenu");
	}
}
