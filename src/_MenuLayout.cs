/*
 * Sizes four GUI textures to fractions of the screen at start. For example, on 1080 by 1920, Left
 * and Right become 360 by 192 and Play becomes 432 by 240.
 */
using UnityEngine;

public class _MenuLayout : MonoBehaviour {
	private float width;
	private float height;
	public GUITexture Left;
	public GUITexture Right;
	public GUITexture Play;
	public GUITexture SelectText;
	// Use this for initialization
	void Start () {
		width = Screen.width;
		height = Screen.height;
		Left.pixelInset = new Rect(0,0,width/3, height/10);
		Right.pixelInset = new Rect(0,0,width/3, height/10);
		Play.pixelInset = new Rect(0,0,width/2.5f, height/8);
		SelectText.pixelInset = new Rect(0,0,width/2, height/14);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
