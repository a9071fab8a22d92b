/*
 * Handles the in-game pause, girl-select and options buttons on each left click. The buttons are
 * tested in the order pause, select, options, so only the first one hit acts. Pause flips the
 * shared GlobalData.IsPaused flag, tells the girl1 object's Girl1Scripts to pause or resume, swaps
 * the button texture and fades the paused text in or out.
 */
using UnityEngine;
using System.Collections;

public class GamePlayButtons : MonoBehaviour {
	
	public GUITexture SelectButton;
	public GUITexture PauseButton;
	public GUITexture OptionsButton;
	
	public Texture SelectTexture;
	public Texture SelectPressedTexture;
	
	public Texture OptionsTexture;
	public Texture OptionsPressedTexture;
	
	public Texture PauseTexture;
	public Texture PausePressedTexture;
	
	public GUITexture PauseBackgroundObject;
	public GUITexture PausedTextObject;

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			Vector3 v = Input.mousePosition;
			if(PauseButton.HitTest(v))
			{
				GlobalData.IsPaused = !GlobalData.IsPaused;
				if(GlobalData.IsPaused)
				{
					CharacterScripts().DoPause();
					PauseButton.texture = PausePressedTexture;
					StartCoroutine(FadePausedText(0f, 1f, 0.5f));
				}
				else
				{
					CharacterScripts().DoUnPause();
					PauseButton.texture = PauseTexture;
					StartCoroutine(FadePausedText(1f, 0f, 0.5f));
				}
			}
			else if(SelectButton.HitTest(v))
			{
				SelectButton.texture = SelectPressedTexture;
				Application.LoadLevel("GirlSelect");
			}
			else if(OptionsButton.HitTest(v))
			{
				OptionsButton.texture = OptionsPressedTexture;
				Application.LoadLevel("Options");
			}
		}
	}
	
	
	Girl1Scripts CharacterScripts()
	{
		GameObject character = GameObject.Find ("girl1");
		return (Girl1Scripts)character.transform.GetComponent(typeof(Girl1Scripts));
	}
	IEnumerator FadePausedText(float  from,float to, float duration)
	{
		
		
		// Alpha goes from one value to the other over duration seconds. For example, fading from 0
		// to 1 over 0.5 seconds gives alpha 0.5 at 0.25 seconds. After the loop, alpha is set
		// exactly to the target, because the last frame usually stops short of it.
		float startTime = Time.time;
		
		while((Time.time - startTime) < duration)
		{
			Color color = PausedTextObject.color;
			color.a = Mathf.Lerp(from, to, (Time.time - startTime) / duration);
			PausedTextObject.color=color;
			
			yield return 0;
		}
		
		Color c = PausedTextObject.color;
		c.a = to;
		PausedTextObject.color=c;
	}
}
