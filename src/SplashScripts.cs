/*
 * Waits 2.5 seconds after the scene starts, then loads the GirlSelect scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SplashScripts : MonoBehaviour {

	void Start () {
		StartCoroutine (LoadLevel ());
	}
	
	IEnumerator LoadLevel() {
		yield return new WaitForSeconds(2.5f);
		Application.LoadLevel ("GirlSelect");
	}
}
