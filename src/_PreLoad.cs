using UnityEngine;
using System.Collections;

public class _PreLoad : MonoBehaviour {
	// Use this for initialization
	void Start () {

		PlayerPrefs.SetInt("FirstBoot",0);

		// Grants 100 starting coins once. FirstTime then stays 1, so later boots keep the existing
		// balance.
		if(PlayerPrefs.GetInt("FirstTime")<1)
		{
			PlayerPrefs.SetInt("COINS",100);
			PlayerPrefs.SetInt("FirstTime",1);
		}
	
		StartCoroutine (WaitForLoading ());
		
	}
	
	IEnumerator WaitForLoading() {
		yield return new WaitForSeconds(1);
		Application.LoadLevel("MainMenu");
	}

	// Update is called once per frame
	void Update () {
	
	}
}
