using UnityEngine;

public class CharacterSelectScript : MonoBehaviour
{

	// These variables are for the "Start game" button
	public GUITexture GoButton;
	public GUITexture CharLeft,CharRight;
	public GUITexture[] CharButtons;
	public Texture2D[] GoButtonTextures;
	public AudioSource BackgroundMusic;
	int selectedChar;
	
	int selectedLoc;

	private 
	void Awake()
	{
		InitButtons();
	}


	// Use this for initialization
	void Start ()
	{
		if(GlobalData.MusicOn)
		{
			BackgroundMusic.volume = 0.2f;
			BackgroundMusic.Play();
		}


		// Pick a random background image to show
		GlobalData.SelectedBackground = Random.Range(0,4);
	}




	void InitButtons()
	{
		// Move all the character buttons except the first off the game: offsetZ = -200
		for(int i =1;i<CharButtons.Length;i++)
		{
			// Parking a GUITexture at z = -200 keeps it out of view; only index 0 stays where the
			// scene placed it, matching selectedChar = 0.
			CharButtons[i].transform.position = new Vector3(0f,0f,-200f);
		}
		selectedChar = 0;
		GoButton.texture = GoButtonTextures[0];
	}

	// Update is called once per frame
	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{

			Vector3 v = Input.mousePosition;
			if(GoButton.HitTest(v)){
				OnGoClick();	
			}
			
			else if(CharLeft.HitTest(v)){
				ChangeChar(false);
				
			}
			
			else if(CharRight.HitTest(v)){
				ChangeChar(true);
				
			}	
		}
	}
	
	
	// Change the selected character: MoveNext - true = move forward, false = move backward
	void ChangeChar(bool moveNext)
	{
		// Move the current button off of the screen
		CharButtons[selectedChar].transform.position = new Vector3(0.37f,0.4f,-200);
		
		// Figure out which button moves on
		if(moveNext)	// Forward
		{
			selectedChar++;
			// Wraps forward: with 3 buttons, index 2 advances to 3 and resets to 0, so the
			// selection cycles endlessly.
			if(selectedChar >= CharButtons.Length)
			{
				selectedChar = 0;
			}
		}
		else		// Backward
		{
			selectedChar--;
			if(selectedChar < 0)
			{
				// Wraps backward: stepping left from index 0 lands on the last button.
				selectedChar = (CharButtons.Length-1);
			}
		}
		
		// Set the new character to display on the screen
		CharButtons[selectedChar].transform.position = new Vector3(0.37f,0.4f,0);
	}
	
	
	// Bring in the new scene, and load the character that was selected
	void OnGoClick()
	{
		// Index 1 is the pressed look; the scene is loaded right after, so it is never reset here.
		GoButton.texture = GoButtonTextures[1];
		
		// This is a new game
		GlobalData.IsPaused = false;
		GlobalData.ShowGameEnd = false;
		// Stored in GlobalData so the value survives the scene load below.
		GlobalData.SelectedCharacter = selectedChar;
		
		// Start the game
		Application.LoadLevel("GamePlay");
	}
}
