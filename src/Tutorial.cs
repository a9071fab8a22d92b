/*
 * LoadGame is public and only loads the GamePlay scene.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}

	public void LoadGame() {
		Application.LoadLevel ("GamePlay");
	}
}
