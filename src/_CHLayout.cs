using UnityEngine;

public class _CHLayout : MonoBehaviour {
	private float width;
	private float height;
	// Use this for initialization
	void Start () {
		width = Screen.width;
		height = Screen.height;
		// Sizes the texture to the screen width / 1.8 and height / 1.6, for example 711x450 on a
		// 1280x720 screen.
		transform.guiTexture.pixelInset = new Rect(0,0,width/1.8f, height/1.6f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
