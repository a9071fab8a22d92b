/*
 * Runs the end-of-game screen. On start it messages the object tagged ADC to show an interstitial,
 * sizes the GUI textures to fractions of the screen, shows the formatted game time and picks star
 * and award images from Girl1Scripts.wonAward. Update hit-tests clicks against the play-again and
 * exit textures.
 */
using UnityEngine;

public class _Acheivement : MonoBehaviour {
	private float width;
	private float height;

	public GUITexture PlayAgain;
	public GUITexture star;
	public GUITexture exit;
	public GUITexture Award;

	public GUIText TimeDisplay;
	public Texture2D[] starImg;
	public Texture2D[] awImg;
	public GameObject ADM;
	public GameObject APFLD;
	// Use this for initialization
	void Start () {
		ADM = GameObject.FindGameObjectWithTag("ADC");
		APFLD = GameObject.FindGameObjectWithTag("ADC");
		APFLD.SendMessage("ShowInt");

		width = Screen.width;
		height = Screen.height;
		PlayAgain.pixelInset = new Rect(0,0,width/6, height/10);
		exit.pixelInset = new Rect(0,0,width/6, height/10);
		star.pixelInset = new Rect(0,0,width/2.5f, height/10);
		Award.pixelInset = new Rect(0,0,width/4, height/4);
		TimeDisplay.text = Girl1Scripts.gameTimeFormatted;
		
		// Award levels 1 to 3 map to star images 1 to 3 and award images 0 to 2. Zero or any other
		// value leaves the textures as they are set in the scene.
		if(Girl1Scripts.wonAward>0)
		{
			if(Girl1Scripts.wonAward==3)
			{
				star.texture=starImg[3];
				Award.texture = awImg[2];
			}
			else if(Girl1Scripts.wonAward==2)
			{
				star.texture=starImg[2];
				Award.texture = awImg[1];
			}
			else if(Girl1Scripts.wonAward==1)
			{
				star.texture=starImg[1];
				Award.texture = awImg[0];
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			var guiPos = Input.mousePosition;
			
			if(PlayAgain.HitTest(guiPos))
			{
				Time.timeScale=1;
				GlobalData.ShowGameEnd = false;
				PlayerPrefs.SetInt("BACK", 1);
				Application.LoadLevel( "GamePlay" );
			}
			if(exit.HitTest(guiPos))
			{
				Time.timeScale=1;
				PlayerPrefs.SetInt("BACK", 1);
				Application.LoadLevel( "MainMenu" );
			}
		}
	}
}
