using UnityEngine;
using System.Collections;

using System.Collections.Generic;

// Logo Screen shows the logo then goes to the splash screen
public class LogoScripts : MonoBehaviour {

	void Start () {
		StartCoroutine (LoadLevel ());
	}

	/// <summary>
	/// Shows the logo for 2.5 seconds, then loads the splash scene.
	/// </summary>
	IEnumerator LoadLevel() {
		yield return new WaitForSeconds(2.5f);
		Application.LoadLevel ("TickleSplash");
	}
}
