/*
 * Drives the interactive tickle scene: Awake dresses the character, floor, background and lights
 * from the GlobalData selections, Start resets the meter, builds the face frames and starts music.
 * Each unpaused frame, Update first checks device tilt for bracing; otherwise a tap raycast picks
 * a body region that triggers a body animation, face frames and sound, and may grow the tickle
 * meter. Face expressions are texture offsets swapped by chains of coroutines, and laugh mouths
 * keep cycling while the clip tracked in currentClip plays. A full meter ends the game, grades the
 * elapsed time into an award and later shows the replay button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Girl1Scripts : MonoBehaviour {

	// the angle the mobile device must be held for bracing mode
	private const float BRACE_ROTATION = 0.3f; 

	// touch regions
	private const string REGION_UPPER_RIGHT = "UpperRight";
	private const string REGION_MIDDLE_RIGHT = "MiddleRight";
	private const string REGION_LOWER_RIGHT = "LowerRight";
	private const string REGION_UPPER_LEFT = "UpperLeft";
	private const string REGION_MIDDLE_LEFT = "MiddleLeft";
	private const string REGION_LOWER_LEFT = "LowerLeft";
	private const string REGION_LOWER_HEAD = "Head";

	// acheivements
	private const float LEVEL_1 = 60f; // seconds
	/// <summary>
	/// Checked fastest first in AwardAchievement: under 20 s gives level 3, under 40 s level 2,
	/// under 60 s level 1, and 60 s or more gives 0.
	/// </summary>
	private const float LEVEL_2 = 40f;
	private const float LEVEL_3 = 20f;

	// number of awards earned before game ends
	private const int MAX_AWARDS = 3; 

	// animation speeds, depending on what they are doing
	private const float ANIMATE_SPEED_NORMAL = 1f;
	private const float ANIMATE_SPEED_FAST = 2f;

	//please hook up in editor
	public GameObject BackgroundObject;
	public GameObject FloorObject;
	public GameObject BeachLight;
	public GameObject DiscoLight;
	public GameObject DiscoBlueLight;
	public GameObject DiscoPurpleLight;
	public GameObject CityLight;
	public GameObject CarLight;
	public GameObject ShortHair;
	public GameObject LongHair;
	public TimerScripts Timer;
	public Texture[] skins;
	public Texture[] backgrounds;
	public Texture[] floors;
	public Texture Girl1FaceTexture;
	public Texture Girl2FaceTexture;
	
	public GUITexture MeterFill;

	// audioclips
	public AudioSource[] backgroundLoops;
	public AudioSource[] Giggles;
	public AudioSource[] Laughs;
	public AudioSource[] BigLaughs;
	public AudioSource AwardClip;

	// award star
	public GameObject StarPopup;

	// tilt play pause background
	public GUITexture PauseBackground;

	// buttons
	public GUIStyle ButtonStyle; // default for all buttons

	// labels
	public GUIStyle GameEndLabelStyle;
	public GUIStyle GameEndTimeStyle;


	// Achievement Image
	public GUITexture AwardObject;



	//	internal members
	private GameObject _eyes;
	private GameObject _mouth;
	private GameObject _girlRoot;
	private GameObject _background;

	// list of eye and mouth frame vectors
	Vector2 eyesOpen;
	/// <summary>
	/// Each frame is a mainTextureOffset into the face texture, stepping 0.25 across and 0.125
	/// down; all stay zero until InitExpressions assigns them.
	/// </summary>
	Vector2 eyesUp;
	Vector2 eyesDown;
	Vector2 eyesShut;
	Vector2 eyesWink1;
	Vector2 eyesWink2;
	Vector2 eyesLeft;
	Vector2 eyesLeftUp;
	Vector2 eyesLeftUpMore;
	Vector2 eyesLeftDown;
	Vector2 eyesRight;
	Vector2 eyesRightUp;
	Vector2 eyesRightUpMore;
	Vector2 eyesRightDown;

	Vector2 mouthLips;
	Vector2 mouthSmile1;
	Vector2 mouthSmileTeeth;
	Vector2 mouthSmileTeethOpen;
	Vector2 mouthOh;
	Vector2 mouthOpen;
	Vector2 mouthMad;
	Vector2 mouthSmileAngle;
	Vector2 mouthFrown1;
	Vector2 mouthFrown2;
	Vector2 mouthLaughOpenMore;
	Vector2 mouthLaughOpen;
	Vector2 mouthSmileSmallTeeth;
	Vector2 mouthSmileTeethOpen2;



	/// <summary>
	/// Pools from which the array overloads of SetEyes and SetMouth pick one frame at random.
	/// </summary>
	private Vector2 [] idleEyes;
	private Vector2 [] idleMouths;
	private Vector2 [] smileMouths;
	private Vector2 [] touchMouths;
	
	
	/// <summary>
	/// Null means no tracked body animation, which makes Update hand control to DoIdle on the next
	/// frame.
	/// </summary>
	private string currentAnimationName;
	
	/// <summary>
	/// Set on every tap and by each DoIdle pass, so idle variations start at most once per 5
	/// seconds.
	/// </summary>
	private float lastTouchTime; // for tracking idle time

	private int meterLevel; // for tickle meter

	/// <summary>
	/// Set by Brace and BraceAction, cleared by UnBrace; HandleBracing uses it to detect the change
	/// between tilted and not tilted.
	/// </summary>
	private bool braced;  // true when in "bracing" motion

	private RaycastHit hit; // for taps (mouse clicks)

	/// <summary>
	/// Award level of the last finished game, 0 for none; being static it keeps its value when this
	/// component is created again, which StartNewGame relies on.
	/// </summary>
	public static int wonAward;
	private bool showReplayButton;
	public static string gameTimeFormatted = "00:00";
	
	/// <summary>
	/// Set by PlayClip while a clip plays and cleared 0.2 s before it ends; the laugh coroutines
	/// keep animating only while it is non-null and playing.
	/// </summary>
	AudioSource currentClip; // track audioclip currently being played

	/// <summary>
	/// Layers the tap raycast may hit; the hit object's name is used as the touch region.
	/// </summary>
	public LayerMask lm;
	
	/// <summary>
	/// The selected character indexes skins and the selected background indexes backgrounds, floors
	/// and, later, backgroundLoops, so those arrays must be at least that long.
	/// </summary>
	void Awake () {
		int selected = GlobalData.SelectedCharacter;
		GirlRoot.transform.renderer.material.mainTexture = skins[selected];
		BackgroundObject.transform.renderer.material.mainTexture = backgrounds[GlobalData.SelectedBackground];
		FloorObject.transform.renderer.material.mainTexture = floors[GlobalData.SelectedBackground];

		// reset lights
		DiscoPurpleLight.light.enabled = false;
		DiscoBlueLight.light.enabled = false;
		DiscoLight.light.enabled = false;
		BeachLight.light.enabled = false;
		CityLight.light.enabled = false;
		CarLight.light.enabled = false;

		// Indices 0 to 3 enable exactly one scene light; index 3 also starts the disco spot cycle,
		// and any other index leaves every light off.
		switch (GlobalData.SelectedBackground){
			case 0:
				BeachLight.light.enabled = true;
				break;
			case 1:
				CarLight.light.enabled = true;
				break;
			case 2:
				CityLight.light.enabled = true;
				break;
			case 3:
				DiscoLight.light.enabled = true;
				StartDiscoSpots();
				break;
		}







		// Character indices below 3 use the first face texture with short hair; all others use the
		// second face with long hair.
		if (GlobalData.SelectedCharacter < 3)
		{
			Eyes.transform.renderer.material.mainTexture = Girl1FaceTexture;
			Mouth.transform.renderer.material.mainTexture = Girl1FaceTexture;
			ShortHair.renderer.enabled = true;
			LongHair.renderer.enabled = false;
		}
		else
		{
			Eyes.transform.renderer.material.mainTexture = Girl2FaceTexture;
			Mouth.transform.renderer.material.mainTexture = Girl2FaceTexture;
			ShortHair.renderer.enabled = false;
			LongHair.renderer.enabled = true;
		}
	}
	
	// Use this for initialization
	void Start () {
		// InitExpressions must run before Smile, since the mouth frames are zero vectors until it
		// assigns them.
		StartNewGame();
		InitExpressions();
		
		// GetInt returns 0 when the key is missing, so with no saved preference music is on.
		if (PlayerPrefs.GetInt("FX") < 1)
		{
			GlobalData.MusicOn = true;
		} else {
			GlobalData.MusicOn = false;
		}
		if (GlobalData.MusicOn)
		{
			// Only the loop matching the selected background plays, at volume 0.2.
			backgroundLoops[GlobalData.SelectedBackground].volume = 0.2f;
			backgroundLoops[GlobalData.SelectedBackground].Play();
		}
		animation.Play("idle");
		Smile();
	}
	
	// Update is called once per frame
	void Update () {
		
		// While paused nothing here runs, so taps, idle motion and bracing all stop.
		if (!GlobalData.IsPaused)
		{
			// did the tilt get handled?
			if (!HandleBracing())
			{
				// nope, so proceed with handling a touch
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				// A tap counts only when the mouse button went down this frame and the ray hits a
				// collider on layer mask lm within 200 units.
				if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 200, lm))
		        {
		            string regionName = hit.transform.name;
					DoAnimation(regionName);
					HandleTickleMeter(regionName);
					lastTouchTime = Time.time;
		        }
				 
				// No tracked animation, so DoIdle may start one once 5 seconds have passed since
				// the last touch or idle change.
				if (currentAnimationName == null)
				{
					DoIdle(true);
				}  
				else if (!animation.IsPlaying(currentAnimationName))
				{
					// animation is done, make sure we also check the clip is done
					if ( currentClip == null || ( (currentClip != null) && (!currentClip.isPlaying) ) )
					{
						// Both the body animation and its sound have finished, so the face returns
						// to open eyes and a random idle mouth and the name is cleared for DoIdle.
						SetEyes(eyesOpen);
						SetMouth(idleMouths);
						currentAnimationName = null;
					}

					
				}
			}
			else
			{
				// tilt handled
				if (braced && !animation.IsPlaying("brace_begin") && !animation.IsPlaying("brace_end") 
				    && !animation.IsPlaying("brace_action") && UnityEngine.Random.Range(0, 100) == 50) 
				{
					// Runs only when braced with no brace animation playing, and then on roughly 1
					// frame in 100 (only a roll of 50 in 0 to 99).
					BraceAction();
				}
			}

		}
	}
	
	// choose an animation based on the region that was touched
	void DoAnimation(string regionName)
	{
		// A roll in 0 to 19: 0 to 15 (80%) plays the region animation, 16 and 17 (10%) a small
		// laugh, 18 and 19 (10%) a big laugh, whatever was touched.
		int i = UnityEngine.Random.Range(0, 20);
		if (i < 16)
		{		
			// Regions are matched by the hit object's name; an unlisted name does nothing in this
			// branch, though HandleTickleMeter still runs for it.
			switch (regionName)
			{
				case REGION_UPPER_RIGHT:
				case "RightArmTouch":
					SetAnimationMouth();
					currentAnimationName = "move_upperright";
					animation.CrossFade(currentAnimationName, 0.1f);				
					SetEyes(new Vector2[] { eyesRightUpMore, eyesRight } );
					break;	
				case REGION_UPPER_LEFT:
				case "LeftArmTouch":
					SetAnimationMouth();
					currentAnimationName = "move_upperleft";
					animation.CrossFade(currentAnimationName, 0.1f);				
					SetEyes(new Vector2[] { eyesLeftUpMore, eyesLeft } );
					break;	
				case "HeadTouch":
					SetAnimationMouth();
					currentAnimationName = "shake_head";
					animation.CrossFade(currentAnimationName, 0.1f);				
					SetEyes(new Vector2[] { eyesUp, eyesRightUpMore, eyesLeftUpMore, eyesRight, eyesLeft } );
					break;
				case REGION_MIDDLE_RIGHT:
					SetAnimationMouth();
					currentAnimationName = "turn_right";
					animation.CrossFade(currentAnimationName, 0.1f);				
					SetEyes(eyesRight);
					break;
				case REGION_MIDDLE_LEFT:
					SetAnimationMouth();
					currentAnimationName = "turn_left";
					animation.CrossFade(currentAnimationName, 0.1f);				
					SetEyes(eyesLeft);
					break;
				case REGION_LOWER_RIGHT:
					SetAnimationMouth();
					currentAnimationName = "move_lowerright";
					animation.CrossFade(currentAnimationName, 0.1f);				
					SetEyes(eyesRightDown);
					break;	
				case REGION_LOWER_LEFT:
					SetAnimationMouth();
					currentAnimationName = "move_lowerleft";
					animation.CrossFade(currentAnimationName, 0.1f);				
					SetEyes(eyesLeftDown);
					break;	
				// PlayClip starts before Laugh so currentClip is already set when the mouth loop
				// first checks it, because StartCoroutine runs a coroutine up to its first yield
				// at once.
				case "Laugh":
					StartCoroutine(PlayClip(Laughs));	
					currentAnimationName = "small_laugh";	
					StartCoroutine(Laugh());
					LaughEyes();
					animation.CrossFade(currentAnimationName, 0.1f);				
					break;	
				case "BigLaugh":
					StartCoroutine(PlayClip(BigLaughs));
					currentAnimationName = "big_laugh";
					StartCoroutine(BigLaugh());
					LaughEyes();	
					animation.CrossFade(currentAnimationName, 0.1f);				
					break;
				default:
					break;	
			}
		} else if (i < 18) {
			// play laugh always - they like the touch to create laughter for some reason
			StartCoroutine(PlayClip(Laughs));	
			// Same small laugh as the "Laugh" region case, chosen here by the random roll.
			currentAnimationName = "small_laugh";	
			StartCoroutine(Laugh());
			LaughEyes();
			animation.CrossFade(currentAnimationName, 0.1f);				
			
		} else {
			StartCoroutine(PlayClip(BigLaughs));
			currentAnimationName = "big_laugh";
			StartCoroutine(BigLaugh());
			LaughEyes();	
			animation.CrossFade(currentAnimationName, 0.1f);				
		}
	}
	
	// add to the tickle meter
	void HandleTickleMeter(string regionName)
	{
		// select a part of the body, only that part will take us to meterLevel full
		string[] ticklers = new string[] { REGION_UPPER_RIGHT, "RightArmTouch", REGION_UPPER_LEFT, 
			"LeftArmTouch", "HeadTouch", REGION_MIDDLE_RIGHT, REGION_MIDDLE_LEFT, 
				REGION_LOWER_RIGHT, REGION_LOWER_LEFT };
				
		// Only one of the nine listed regions, picked fresh on each tap, advances the meter, so a
		// listed touch has a 1 in 9 chance.
		int opt = UnityEngine.Random.Range(0, ticklers.Length);
				
		if (regionName == ticklers[opt])
		{
			// The bar starts 2 pixels wide and grows 15 per match: after 17 matches it is 257, and
			// the 18th gives 272, which is clamped to 260 and ends the game.
			float width = MeterFill.pixelInset.width + 15f;
			if (width > 260)
			{
				width = 260f;
				
				DoGameEnd();
			}
			MeterFill.pixelInset = new Rect(MeterFill.pixelInset.x,
											MeterFill.pixelInset.y,
											width,
											MeterFill.pixelInset.height);	
		}
			
	}
	
	// choose mouth graphics based on kind of touch
	void SetAnimationMouth()
	{
		// A roll in 0 to 4: 0 (20%) gives an idle mouth, 1 or 2 (40%) a smile, 3 or 4 (40%) a
		// giggle with sound on, or else a random touch mouth.
		int i = UnityEngine.Random.Range(0, 5);
		switch( i ) {
			case 0:
				SetMouth(idleMouths);
				break;
			case 1:
			case 2:
				Smile();
				break;
			default:
				if (GlobalData.SoundsOn)
				{
					// The giggle clip starts first so Laugh sees it playing and keeps the mouth
					// moving until the clip ends.
					StartCoroutine(PlayClip(Giggles));	
					StartCoroutine(Laugh());
				} else {
					SetMouth(touchMouths);

				}
				break;
		}
	}
				
	// show alive even when standing
	void DoIdle(bool okToAnimate)
	{
		// Nothing happens until 5 seconds pass since lastTouchTime; then one of ten equally likely
		// variations picks eyes, mouth and possibly a body animation.
		if ((Time.time - lastTouchTime) > 5f)
		{
			int i = UnityEngine.Random.Range(0, 10);
			currentAnimationName = null;
			switch( i ) {
				case 0:
					currentAnimationName = "idle";
					SetEyes(idleEyes);
					SetMouth(idleMouths);
					break;
				case 1:
					Blink();
					break;
				case 2:
					currentAnimationName = "idle2";
					SetEyes(idleEyes);
					SetMouth(idleMouths);
					break;
				case 3:
					SetEyes(idleEyes);
					SetMouth(idleMouths);
					break;
				case 4:
					currentAnimationName = "idle2";	
					SetMouth(smileMouths);
					break;
				case 5:
					Blink();
					SetMouth(idleMouths);
					break;
				case 6:
					currentAnimationName = "idle";
					SetMouth(smileMouths);
					break;
				case 7:
					Wink();
					break;
				case 8:
					currentAnimationName = "idle2";	
					SetMouth(smileMouths);
					break;
				default:
					currentAnimationName = "idle";
					Blink();
					break;
			}
			// When called while braced the body animation is dropped so the brace pose holds and
			// only the face changes.
			if (!okToAnimate)
			{
				currentAnimationName = null;
			}
			if (currentAnimationName != null)
			{
				animation.CrossFade(currentAnimationName, 0.1f);
			}
			// Resetting the timer spaces idle variations at least 5 seconds apart.
			lastTouchTime = Time.time;
		}
	}
	
	void InitExpressions()
	{
		// Each vector is a texture offset: x is 0 or 0.25 and y runs down in steps of 0.125, so
		// each name selects one cell of the face texture.
		eyesOpen = new Vector2(0.25f, -0.75f);
		eyesUp = new Vector2(0.00f, -0.75f);
		eyesDown = new Vector2(0.00f, -0.25f);
		eyesShut = new Vector2(0.25f, -0.25f);
		eyesWink1 = new Vector2(0.25f, -0.375f);
		eyesWink2 = new Vector2(0.25f, -0.5f);
		
		eyesLeft = new Vector2(0.00f, 0.00f);
		eyesLeftUp = new Vector2(0.25f, -0.625f);
		eyesLeftUpMore = new Vector2(0.00f, -0.875f);
		eyesLeftDown = new Vector2(0.00f, -0.125f);
		
		eyesRight = new Vector2(0.00f, -0.5f);
		eyesRightUp = new Vector2(0.00f, -0.625f);
		eyesRightUpMore = new Vector2(0.25f, -0.75f);
		eyesRightDown = new Vector2(0.00f, -0.375f);
		
		mouthLips = new Vector2(0.00f, 0.00f);
		mouthSmile1 = new Vector2(0.00f, -0.125f);
		mouthSmileTeeth = new Vector2(0.00f, -0.25f);
		mouthSmileTeethOpen = new Vector2(0.00f, -0.375f);
		mouthOh = new Vector2(0.00f, -0.5f);
		mouthOpen = new Vector2(0.00f, -0.625f);
		mouthMad = new Vector2(0.00f, -0.75f);
		
		mouthSmileAngle = new Vector2(0.25f, 0.00f);
		mouthFrown1 = new Vector2(0.25f, -0.125f);
		mouthFrown2 = new Vector2(0.25f, -0.25f);
		mouthLaughOpenMore = new Vector2(0.25f, -0.375f);
		mouthLaughOpen = new Vector2(0.25f, -0.5f);
		mouthSmileSmallTeeth = new Vector2(0.25f, -0.625f);
		mouthSmileTeethOpen2 = new Vector2(0.25f, -0.75f);
		
		// The frame fields are copied into these arrays, so they must be assigned first.
		idleMouths = new Vector2[] { mouthLips, mouthSmile1, mouthSmileTeethOpen };
		idleEyes = new Vector2[] { eyesUp, eyesLeft, eyesRight, eyesRightUp, eyesLeftUp };
		smileMouths = new Vector2[] { mouthSmile1, mouthSmileSmallTeeth, mouthSmileTeethOpen };
		touchMouths = new Vector2[] { mouthSmile1, mouthSmileTeeth, mouthSmileTeethOpen, mouthOh, 
										mouthOpen, mouthMad, mouthFrown1, mouthSmileSmallTeeth, 
										mouthSmileTeethOpen2 };

		// Body moves and turns run at double speed, laughs at 1.2 times and brace begin and end at
		// 1.5 times.
		animation["idle"].speed = ANIMATE_SPEED_NORMAL;
		animation["shake_head"].speed = ANIMATE_SPEED_NORMAL;
		animation["move_upperleft"].speed = ANIMATE_SPEED_FAST;
		animation["move_upperright"].speed = ANIMATE_SPEED_FAST;
		animation["move_lowerleft"].speed = ANIMATE_SPEED_FAST;
		animation["move_lowerright"].speed = ANIMATE_SPEED_FAST;
		animation["turn_left"].speed = ANIMATE_SPEED_FAST;
		animation["turn_right"].speed = ANIMATE_SPEED_FAST;
		animation["small_laugh"].speed = ANIMATE_SPEED_NORMAL * 1.2f;
		animation["big_laugh"].speed = ANIMATE_SPEED_NORMAL * 1.2f;
		animation["idle2"].speed = ANIMATE_SPEED_NORMAL;
		animation["brace_begin"].speed = ANIMATE_SPEED_NORMAL * 1.5f;
		animation["brace_action"].speed = ANIMATE_SPEED_NORMAL;
		animation["brace_end"].speed = ANIMATE_SPEED_NORMAL * 1.5f;
	}

	// EYES
	void Blink()
	{
		// Eyes open, then shut for 0.1 s, then open again through the Blink2 and Blink3 chain.
		SetEyes(eyesOpen);
		StartCoroutine(Blink2());
	}

	IEnumerator Blink2()
	{
		SetEyes(eyesShut);
		yield return new WaitForSeconds(0.1f);
		StartCoroutine(Blink3());
	}
	
	IEnumerator Blink3()
	{
		SetEyes(eyesOpen);
		yield return null;
	}
	
	// EYES
	void Wink()
	{
		SetEyes(eyesOpen);
		StartCoroutine(Wink2());
	}

	/// <summary>
	/// Wink sequence: first wink frame 0.1 s, second 0.2 s, first again 0.1 s, then open, about 0.4
	/// s in all.
	/// </summary>
	IEnumerator Wink2()
	{
		SetEyes(eyesWink1);
		yield return new WaitForSeconds(0.1f);
		StartCoroutine(Wink3());
	}

	IEnumerator Wink3()
	{
		SetEyes(eyesWink2);
		yield return new WaitForSeconds(0.2f);
		StartCoroutine(Wink4());
	}	
	
	IEnumerator Wink4()
	{
		SetEyes(eyesWink1);
		yield return new WaitForSeconds(0.1f);
		StartCoroutine(Wink5());
	}	
	
	IEnumerator Wink5()
	{
		SetEyes(eyesOpen);
		yield return null;
	}

	void LaughEyes()
	{
		SetEyes(eyesOpen);
		StartCoroutine(LaughEyes2());
	}
	
	/// <summary>
	/// Eyes stay open 0.15 s, shut 0.15 s, then reopen.
	/// </summary>
	IEnumerator LaughEyes2()
	{
		SetEyes(eyesOpen);
		yield return new WaitForSeconds(0.15f);
		StartCoroutine(LaughEyes3());
	}

	IEnumerator LaughEyes3()
	{
		SetEyes(eyesShut);
		yield return new WaitForSeconds(0.15f);
		StartCoroutine(LaughEyes4());
	}	

	IEnumerator LaughEyes4()
	{
		SetEyes(eyesOpen);
		yield return null;
	}
	
	// MOUTH
	void Smile()
	{
		SetMouth(mouthSmile1);
		StartCoroutine(Smile2());
	}

	IEnumerator Smile2()
	{
		SetMouth(mouthSmileSmallTeeth);
		yield return new WaitForSeconds(0.1f);
		StartCoroutine(Smile3());
	}

	IEnumerator Smile3()
	{
		SetMouth(mouthSmileTeethOpen);
		yield return null;
	}
	
	// MOUTH
	IEnumerator BigLaugh()
	{
		// Each step checks that the tracked clip still plays; once it stops the mouth rests on the
		// open-teeth smile. One loop through BigLaugh6 takes about 0.75 s plus a frame.
		SetMouth(mouthSmile1);
		yield return new WaitForSeconds(0.2f);
		if ((currentClip != null) && (currentClip.isPlaying))
		{
			StartCoroutine(BigLaugh2());
		} else {
			SetMouth(mouthSmileTeethOpen);
		}
	}

	IEnumerator BigLaugh2()
	{
		SetMouth(mouthSmileTeethOpen);
		yield return new WaitForSeconds(0.15f);
		if ((currentClip != null) && (currentClip.isPlaying))
		{
			StartCoroutine(BigLaugh3());
		} else {
			SetMouth(mouthSmileTeethOpen);
		}
	}

	IEnumerator BigLaugh3()
	{
		SetMouth(mouthLaughOpen);
		yield return new WaitForSeconds(0.15f);
		if ((currentClip != null) && (currentClip.isPlaying))
		{
			StartCoroutine(BigLaugh4());
		} else {
			SetMouth(mouthSmileTeethOpen);
		}
	}
	
	IEnumerator BigLaugh4()
	{
		SetMouth(mouthLaughOpenMore);
		yield return new WaitForSeconds(0.1f);
		if ((currentClip != null) && (currentClip.isPlaying))
		{
			StartCoroutine(BigLaugh5());
		} else {
			SetMouth(mouthSmileTeethOpen);
		}
	}	
	
	IEnumerator BigLaugh5()
	{
		SetMouth(mouthLaughOpen);
		yield return new WaitForSeconds(0.15f);
		if ((currentClip != null) && (currentClip.isPlaying))
		{
			StartCoroutine(BigLaugh6());
		} else {
			SetMouth(mouthSmileTeethOpen);
		}
	}
	
	IEnumerator BigLaugh6()
	{
		SetMouth(mouthSmileTeethOpen);
		yield return null;
		// recycle the on if we are still laughing!
		if ((currentClip != null) && (currentClip.isPlaying))
		{
			// Restarts the whole sequence while the clip plays, so the mouth animates for as long
			// as the sound lasts.
			StartCoroutine(BigLaugh());
		} else {
			SetMouth(mouthSmileTeethOpen);
		}
	}

	/// <summary>
	/// Shorter loop than BigLaugh, about 0.5 s plus a frame per cycle; with sounds off currentClip
	/// is normally null, so it stops after the first frame.
	/// </summary>
	IEnumerator Laugh()
	{
		SetMouth(mouthSmile1);
		yield return new WaitForSeconds(0.2f);
		if ((currentClip != null) && (currentClip.isPlaying))
		{
			StartCoroutine(Laugh2());
		} else {
			SetMouth(mouthSmileTeethOpen);
		}
	}

	IEnumerator Laugh2()
	{
		SetMouth(mouthSmileTeethOpen);
		yield return new WaitForSeconds(0.15f);
		if ((currentClip != null) && (currentClip.isPlaying))
		{
			StartCoroutine(Laugh3());
		} else {
			SetMouth(mouthSmileTeethOpen);
		}
	}

	IEnumerator Laugh3()
	{
		SetMouth(mouthLaughOpen);
		yield return new WaitForSeconds(0.15f);
		if ((currentClip != null) && (currentClip.isPlaying))
		{
			StartCoroutine(Laugh4());
		} else {
			SetMouth(mouthSmileTeethOpen);
		}
	}

	IEnumerator Laugh4()
	{
		SetMouth(mouthSmileTeethOpen);
		yield return null;
		// recycle the one if we are still laughing!
		if ((currentClip != null) && (currentClip.isPlaying))
		{
			// When the clip has ended no reset is needed, since the mouth already shows the
			// open-teeth smile.
			StartCoroutine(Laugh());
		}
	}
	
	// HELPERS
	private GameObject Eyes
	{
		get
		{
			// Looked up by scene name on first use and cached; Awake already goes through these
			// properties, so the named objects must exist at that point.
			if (_eyes == null)
			{
				_eyes = GameObject.Find("character-girl1-working:eyes");
			}
			return _eyes;
		}
	}
	
	private GameObject Mouth
	{
		get
		{
			if (_mouth == null)
			{
				_mouth = GameObject.Find("character-girl1-working:mouth");
			}
			return _mouth;
		}
	}
	
	
	private GameObject GirlRoot
	{
		get
		{
			if (_girlRoot == null)
			{
				_girlRoot = GameObject.Find("root");
			}
			return _girlRoot;
		}
	}

	void SetEyes(Vector2 frame)
	{
		Eyes.renderer.material.mainTextureOffset = frame;
	}
	
	void SetEyes(Vector2[] frames)
	{
		// Picks a uniform random element; an empty array would throw.
		Eyes.renderer.material.mainTextureOffset = frames[UnityEngine.Random.Range(0, frames.Length)];
	}
	
	void SetMouth(Vector2 frame)
	{
		Mouth.renderer.material.mainTextureOffset = frame;
	}
	
	void SetMouth(Vector2[] frames)
	{
		Mouth.renderer.material.mainTextureOffset = frames[UnityEngine.Random.Range(0, frames.Length)];
	}
	
	IEnumerator PlayClip(AudioSource[] clips)
	{
		if (GlobalData.SoundsOn)
		{
			// Does nothing when sounds are off, which leaves currentClip unchanged.
			int opt = UnityEngine.Random.Range(0, clips.Length);
			AudioSource clipToPlay = clips[opt];
			clipToPlay.Play();
			currentClip = clipToPlay;
			// Cleared 0.2 s before the clip ends so the laugh loops settle slightly before the
			// sound stops.
			yield return new WaitForSeconds(clipToPlay.clip.length - 0.2f);
			currentClip = null;
		}
	}

	// straightens the chest, (makes the tilt stop working) until brace is released (phone upright)
	bool HandleBracing()
	{
		// Returns true while tilted, or on the frame when bracing is released, and Update then
		// skips tap handling. The first tilted frame starts the brace and later tilted frames only
		// vary the face.
		bool handled = false;
		
		if (Tilted) {
			if (braced) {
				DoIdle(false);
				handled = true;
			} else {
				Brace();
				handled = true;
			}
		} else {

			if (braced)
			{
				UnBrace();
				handled = true;
			}			
		}
		
		return handled;
	}
	
	bool Tilted
	{

	    get
	    {
	    	// Stores the reading for other scripts, then counts as tilted when the accelerometer y
	    	// magnitude is under 0.3, for example 0.1 is tilted and -0.8 is not.
	    	Global.tiltY = Input.acceleration.y;
	        return Mathf.Abs(Global.tiltY) < BRACE_ROTATION;
	    }
	}

	/// <summary>
	/// The flag is set at once, before the crossfade finishes, so HandleBracing does not brace
	/// again on the next frame.
	/// </summary>
	void Brace()
	{
		animation.CrossFade("brace_begin", 0.1f);				
		braced = true;
	}
	
	void BraceAction()
	{
		animation.CrossFade("brace_action", 0.1f);				
		braced = true;
	}
	
	
	void UnBrace()
	{
		animation.CrossFade("brace_end", 0.1f);				
		braced = false;
	}
	
	// choose achievement level, spawn the star, return the level won
	int AwardAchievement(float gameTime)
	{
		int level = 0;
		// Example: a 35 s game fails the 20 s test and passes the 40 s one, giving level 2.
		if (gameTime < Girl1Scripts.LEVEL_3)
		{
			level = 3;
		} else if (gameTime < Girl1Scripts.LEVEL_2) {
			level = 2;
		} else if (gameTime < Girl1Scripts.LEVEL_1) {
			level = 1;
		}	
	
		// The star is spawned whatever level was reached, including 0.
		Instantiate(StarPopup);
		return level;
	}
	
	public void DoPause()
	{
		// Reuses the brace pose and the same dimmed background as the game-end screen.
		Brace();
		ShowPauseBackground();
	}
	
	public void DoUnPause()
	{
		UnBrace();
		RemovePauseBackground();
	}
	
	public void DoGameEnd()
	{
		// Setting IsPaused first stops Update from taking more taps.
		GlobalData.IsPaused = true;
		ShowPauseBackground();
		
		GlobalData.ShowGameEnd = true;
		gameTimeFormatted = Timer.TimerValueFormatted;
		wonAward = AwardAchievement(Timer.TimerValue);
		// Or-assignment keeps medals from earlier games and adds the one just won.
		GlobalData.HasBronze |= wonAward == 1;
		GlobalData.HasSilver |= wonAward == 2;
		GlobalData.HasGold |= wonAward == 3;
		StartCoroutine(ShowReplayButton());
	}
		
	IEnumerator ShowReplayButton()
	{
		// The replay button flag turns on 2 seconds after the game ends.
		yield return new WaitForSeconds(2f);
		showReplayButton = true;
	}

	private void StartNewGame()
	{	

		// A previous game's award is faded out over 0.1 s.
		if (wonAward > 0)
		{
			StartCoroutine(FadeAward(0.99f, 0f, 0.1f));
		}
		// Resets the tickle meter bar to its starting width of 2 pixels.
		float width = 2;	
		MeterFill.pixelInset = new Rect(MeterFill.pixelInset.x,
										MeterFill.pixelInset.y,
										width,
										MeterFill.pixelInset.height);	
		GlobalData.IsPaused = false;
	}

	public void ShowPauseBackground()
	{
		StartCoroutine(FadePause(0.0f, 0.4f, 0.5f));
	}

	public void RemovePauseBackground()
	{
		StartCoroutine(FadePause(0.4f, 0.0f, 0.5f));
	}	
		
	IEnumerator FadePause(float from, float to, float duration)
	{
	    // Lerps the overlay alpha once per frame over the duration, then sets the exact target so
	    // the last partial step cannot leave it short.
	    float startTime = Time.time;
        while ( (Time.time - startTime) < duration)
        {
			Color c = PauseBackground.color;
            c.a = Mathf.Lerp(from, to, (Time.time - startTime) / duration);
            PauseBackground.color = c;
			yield return 0;
		}
		Color c1 = PauseBackground.color;
        c1.a = to;
        PauseBackground.color = c1;
	}
	
	IEnumerator FadeAward(float from, float to, float duration)
	{
	    float startTime = Time.time;
        while ( (Time.time - startTime) < duration)
        {
			Color c = AwardObject.color;
            c.a = Mathf.Lerp(from, to, (Time.time - startTime) / duration);
            AwardObject.color = c;
			yield return 0;
		}
		Color c1 = AwardObject.color;
        c1.a = to;
        AwardObject.color = c1;
	}
	
	void StartDiscoSpots()
	{		

		DiscoPurpleLight.light.enabled = false;
		DiscoBlueLight.light.enabled = true;
		StartCoroutine(DoDiscoSpots());
	}
	
	IEnumerator DoDiscoSpots()
	{
		// Picks a wait length and which disco spot to show, then runs again after the wait, so the
		// cycle repeats for the life of this component.
		int interval = UnityEngine.Random.Range(1, 2);
		int option = UnityEngine.Random.Range(0, 2);
		
		if ( !GlobalData.IsPaused )
		{
			if (option == 0)
			{		
				DiscoPurpleLight.light.enabled = true;
				DiscoBlueLight.light.enabled = false;
			} else if (option == 1) {
				DiscoPurpleLight.light.enabled = false;
				DiscoBlueLight.light.enabled = true;
			} else {
				DiscoPurpleLight.light.enabled = true;
				DiscoBlueLight.light.enabled = true;
			}
		} else {
			// While paused both spots stay lit instead of alternating.
			DiscoPurpleLight.light.enabled = true;
			DiscoBlueLight.light.enabled = true;
		}
		
		// Interval is divided by 10, so it is counted in tenths of a second.
		yield return new WaitForSeconds(interval / 10f);
		StartCoroutine(DoDiscoSpots());
		
	}
}
