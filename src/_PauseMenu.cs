/*
 * Pause overlay that sizes Exit and Resume to an eighth of the screen width and a tenth of its
 * height. A click on either restores Time.timeScale to 1 and destroys the overlay, and Exit also
 * loads MainMenu.
 */
using UnityEngine;

public class _PauseMenu : MonoBehaviour {
	private float width;
	private float height;

	public GUITexture Exit;
	public GUITexture Resume;
	// Use this for initialization
	void Start () {
		width = Screen.width;
		height = Screen.height;
		Exit.pixelInset = new Rect(0,0,width/8, height/10);
		Resume.pixelInset = new Rect(0,0,width/8, height/10);
				
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			var guiPos = Input.mousePosition;

			if(Exit.HitTest(guiPos))
			{
				Time.timeScale=1;

				Application.LoadLevel( "MainMenu" );
				Destroy(gameObject);
			}
			if(Resume.HitTest(guiPos))
			{
				Time.timeScale=1;
				Destroy(gameObject);
			}
		}
	}
}
