using UnityEngine;

public class _LayOutManager : MonoBehaviour {
	private float width;
	private float height;
	// Use this for initialization
	void Start () {
		width = Screen.width;
		height = Screen.height;
		// Stretches this object's GUITexture over the whole screen.
		transform.guiTexture.pixelInset = new Rect(0,0,width, height);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
