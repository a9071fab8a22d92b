/*
 * Draws an immediate-mode options screen of three stacked buttons. The music and sound toggles
 * take their label and style from the stored GlobalData setting, and the third button loads the
 * Achievements scene.
 */
using UnityEngine;

public class OptionsScript : MonoBehaviour {

	public GUIStyle ButtonOnStyle;
	public GUIStyle ButtonOffStyle;

	private GUIStyle achievementsStyle;

	private float buttonW = 170;
	private float buttonH = 60;
	private float buttonX = 70;

	private float buttonY = 110;
	/// <summary>
	/// Sets the spacing between rows, so the buttons sit at y 110, 190 and 270.
	/// </summary>
	private float buttonDeltaY = 80;

	void Start () {
		achievementsStyle = ButtonOnStyle;
	}
	
	void Update () {
	
	}
	
	void OnGUI () {
		GUIStyle currentStyle = null;
		string val = string.Empty;
		
		if (GlobalData.MusicOn) {
			currentStyle = ButtonOnStyle;
			val = "Turn Music Off";
		} else {
			currentStyle = ButtonOffStyle;
			val = "Turn Music On";
		}
		
		// A click flips the stored setting, and the next OnGUI pass reads it back and swaps the
		// label and style.
		if (GUI.Button (new Rect (buttonX, buttonY, buttonW, buttonH), val, currentStyle)) {
			GlobalData.MusicOn = !GlobalData.MusicOn;
		}

		if (GlobalData.SoundsOn) {
			currentStyle = ButtonOnStyle;
			val = "Turn Sounds Off";
		} else {
			currentStyle = ButtonOffStyle;
			val = "Turn Sounds On";
		}
		
		if (GUI.Button (new Rect (buttonX, buttonY + buttonDeltaY, buttonW, buttonH), val, currentStyle)) {
			GlobalData.SoundsOn = !GlobalData.SoundsOn;
		}

		// Achievements Button //

		if (GUI.Button (new Rect (buttonX, buttonY + buttonDeltaY + buttonDeltaY, buttonW, buttonH), "View Achievements", achievementsStyle)) {
			// Switches the achievements button to the off style just before the scene changes.
			achievementsStyle = ButtonOffStyle;
			Application.LoadLevel("Achievements");
		}
	}
}
