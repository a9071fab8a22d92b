/*
 * Draws a Select button when showGui is set and loads the CharacterSelect scene on click;
 * PlayAnimation plays one animation by name on the objects girl1 and girl2.
 */
using UnityEngine;

public class GuiScript : MonoBehaviour {
	
	public bool showGui;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnGUI () {
		
		int sizeX = 80;
		int sizeY = 50;

		if (showGui) {
			if (GUI.Button (new Rect(10, 10, sizeX, sizeY), "Select")) {
				Application.LoadLevel( "CharacterSelect" );
			}
		}
	}

	void PlayAnimation(string animationName) {
		GameObject girl;
		girl = GameObject.Find("girl1");
		girl.animation.Play(animationName);
		
		girl = GameObject.Find("girl2");
		girl.animation.Play(animationName);
	}
}
