using UnityEngine;

public class ButtonEffect : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// While paused the scale is left as it was, so hover changes stop until time runs again.
		if(Time.timeScale > 0)
		{
			// Hidden by default and shown at 0.01 only while the pointer is over this GUITexture.
			transform.localScale = new Vector3(0, 0, 0);
			if (guiTexture.HitTest (Input.mousePosition))
			{
				transform.localScale = new Vector3(0.01f, 0.01f, 0);
				
			}
		}
	}
}
