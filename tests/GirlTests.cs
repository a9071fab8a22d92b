/*
 * Drives the girl gameplay script through scene dressing, taps, tilt input, the tickle meter and
 * the end-of-game award popup. The Girl helper builds every object the script reads, from parts
 * found by name to lights, sounds, textures and a timer, so each test starts from a full scene.
 * TickleToTheEnd reuses that scene and nearly fills the meter so a run of taps ends the game. The
 * end-state tests then read the static time and award values left behind.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GirlTests : EngineTest
{
	/// <summary>
	/// Creates a named object carrying one component of type T and returns the object, so a field
	/// can take it directly.
	/// </summary>
	static GameObject Part<T>(string name = "Part") where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>().gameObject;
	}

	static AudioSource[] Sounds(int count)
	{
		// Each sound is added to the host with a one-second clip, so the playing state and volume
		// can be checked.
		return Enumerable.Range(0, count).Select(i => Add(new AudioSource { clip = new AudioClip { length = 1 } })).ToArray();
	}

	static Texture[] Textures(int count)
	{
		return Enumerable.Range(0, count).Select(i => new Texture()).ToArray();
	}

	// The girl's scene: her parts, lights, sounds, the timer and a region "UpperRight" at (640, 360).
	internal static Girl1Scripts Girl()
	{
		Part<MeshRenderer>("root");
		// The tests look the eyes and mouth parts up again with GameObject.Find under these exact
		// names.
		Part<MeshRenderer>("character-girl1-working:eyes");
		Part<MeshRenderer>("character-girl1-working:mouth");
		// This collider, centred at (640, 360) and scaled to 200 units, is what Host.Click(640,
		// 360) lands on in the tap and tickle tests.
		GameObject region = Part<Collider>("UpperRight");
		region.transform.position = new Vector3(640, 360);
		region.transform.localScale = new Vector3(200, 200, 1);
		GameObject girl = new GameObject("girl1");
		Animation animation = girl.AddComponent<Animation>();
		// Registers every animation name the tests query, each as a one-second clip.
		foreach (string clip in "idle idle2 shake_head move_upperleft move_upperright move_lowerleft move_lowerright turn_left turn_right small_laugh big_laugh brace_begin brace_action brace_end".Split(' '))
		{
			animation.AddClip(new AnimationClip { length = 1 }, clip);
		}
		// Four skins, backgrounds, floors and background loops line up with selections 0 to 3;
		// each laugh set has two sounds.
		return girl.AddComponent(new Girl1Scripts { BackgroundObject = Part<MeshRenderer>(), FloorObject = Part<MeshRenderer>(),
			BeachLight = Part<Light>(), DiscoLight = Part<Light>(), DiscoBlueLight = Part<Light>(), DiscoPurpleLight = Part<Light>(),
			CityLight = Part<Light>(), CarLight = Part<Light>(), ShortHair = Part<MeshRenderer>(), LongHair = Part<MeshRenderer>(),
			Timer = Add(new TimerScripts()), skins = Textures(4), backgrounds = Textures(4), floors = Textures(4),
			Girl1FaceTexture = new Texture(), Girl2FaceTexture = new Texture(), MeterFill = Add(new GUITexture()),
			backgroundLoops = Sounds(4), Giggles = Sounds(2), Laughs = Sounds(2), BigLaughs = Sounds(2), StarPopup = new GameObject("Star"),
			PauseBackground = Add(new GUITexture()), AwardObject = Add(new GUITexture()), lm = 1 });
	}

	[Fact]
	public void AwakeDressesTheSceneBySelectionsAndStartPlaysMusicWhenFxIsOn()
	{
		// Selection 3 should use index 3 of each texture array, the second face texture, the disco
		// light and the long hair.
		GlobalData.SelectedBackground = 3;
		GlobalData.SelectedCharacter = 3;
		Girl1Scripts girl = Girl();
		Host.Frame(0.05f);
		Assert.Same(girl.backgrounds[3], girl.BackgroundObject.renderer.material.mainTexture);
		Assert.Same(girl.floors[3], girl.FloorObject.renderer.material.mainTexture);
		Assert.Same(girl.skins[3], GameObject.Find("root").renderer.material.mainTexture);
		Assert.Same(girl.Girl2FaceTexture, GameObject.Find("character-girl1-working:eyes").renderer.material.mainTexture);
		Assert.True(girl.DiscoLight.light.enabled && girl.LongHair.renderer.enabled);
		Assert.False(girl.BeachLight.light.enabled || girl.ShortHair.renderer.enabled);
		// With FX never set, the loop for background 3 plays at volume 0.2; the second half sets
		// FX to 1 and expects the loop to stay silent.
		Assert.True(girl.backgroundLoops[3].isPlaying);
		Assert.Equal(0.2f, girl.backgroundLoops[3].volume);
		// After one more second exactly one of the blue and purple disco lights is on.
		Host.Run(1);
		Assert.True(girl.DiscoBlueLight.light.enabled != girl.DiscoPurpleLight.light.enabled);

		// Host.Reset empties the scene so a second girl can be built with other selections.
		Host.Reset();
		PlayerPrefs.SetInt("FX", 1);
		GlobalData.SelectedBackground = 0;
		GlobalData.SelectedCharacter = 0;
		girl = Girl();
		Host.Frame(0.05f);
		Assert.True(girl.BeachLight.light.enabled && girl.ShortHair.renderer.enabled);
		Assert.False(girl.DiscoLight.light.enabled || girl.LongHair.renderer.enabled);
		Assert.Same(girl.Girl1FaceTexture, GameObject.Find("character-girl1-working:mouth").renderer.material.mainTexture);
		Assert.False(girl.backgroundLoops[0].isPlaying);
	}

	[Fact]
	public void TapsAnimateTheRegionOrLaughAndSheIdlesAfterFiveSeconds()
	{
		Girl1Scripts girl = Girl();
		Host.Run(1.2f);
		GameObject eyes = GameObject.Find("character-girl1-working:eyes");
		// Offset 9 is a marker: the tap must move the eye texture offset away from it.
		eyes.renderer.material.mainTextureOffset = new Vector2(9, 9);
		Host.Click(640, 360);
		// A tap on the region may play the region move or one of the two laughs, so any of the
		// three names passes.
		Assert.Contains(new[] { "move_upperright", "small_laugh", "big_laugh" }, name => girl.animation.IsPlaying(name));
		Assert.NotEqual(9, eyes.renderer.material.mainTextureOffset.x);
		// Another 3.5 seconds is not yet enough for her to idle; the loop then runs up to 400
		// frames of 0.05 s, 20 seconds, and only needs idle or idle2 to play once.
		Host.Run(3.5f);
		Assert.DoesNotContain(new[] { "idle", "idle2" }, name => girl.animation.IsPlaying(name));
		bool idled = false;
		for (int i = 0; i < 400; i++)
		{
			Host.Frame(0.05f);
			idled |= girl.animation.IsPlaying("idle") || girl.animation.IsPlaying("idle2");
		}
		Assert.True(idled);
	}

	[Fact]
	public void HeldFlatSheBracesAndHeldUprightSheUnbraces()
	{
		Girl1Scripts girl = Girl();
		Host.Frame(0.05f);
		// Gravity along -z, the device lying flat, should start brace_begin; along -y, held
		// upright, brace_end.
		Input.acceleration = new Vector3(0, 0, -1);
		Host.Frame(0.05f);
		Assert.True(girl.animation.IsPlaying("brace_begin"));
		Input.acceleration = new Vector3(0, -1, 0);
		Host.Frame(0.05f);
		Assert.True(girl.animation.IsPlaying("brace_end"));
	}

	// Plays for the seconds given, then tickles the nearly full meter until the game ends.
	static Girl1Scripts TickleToTheEnd(float seconds)
	{
		Girl1Scripts girl = Girl();
		Host.Run(seconds);
		// A width of 250 puts the meter just short of full; the end test expects 260 once it
		// fills.
		girl.MeterFill.pixelInset = new Rect(0, 0, 250, 10);
		// Taps until the game-end flag is set, with 300 taps as the bound.
		for (int i = 0; i < 300 && !GlobalData.ShowGameEnd; i++)
		{
			Host.Click(640, 360);
		}
		return girl;
	}

	[Fact]
	public void TheFullMeterEndsTheGameWithTheTimeAndTheAwardKept()
	{
		Girl1Scripts girl = TickleToTheEnd(10);
		Assert.True(GlobalData.IsPaused);
		Assert.Equal(260, girl.MeterFill.pixelInset.width);
		// Ten seconds of play gives "00:10" and award 3 with gold; the later 45-second run gives
		// award 1 with bronze while gold stays set and silver stays unset.
		Assert.Equal("00:10", Girl1Scripts.gameTimeFormatted);
		Assert.Equal(3, Girl1Scripts.wonAward);
		Assert.True(GlobalData.HasGold);
		Assert.NotNull(GameObject.Find("Star(Clone)"));

		// Loading the level and clearing ShowGameEnd lets a second game start while the static
		// award and time state carry over.
		Application.LoadLevel("GamePlay");
		GlobalData.ShowGameEnd = false;
		TickleToTheEnd(45);
		Assert.Equal(1, Girl1Scripts.wonAward);
		Assert.True(GlobalData.HasBronze && GlobalData.HasGold);
		Assert.False(GlobalData.HasSilver);
	}

	[Fact]
	public void TheAwardPopupShowsTimeStarAndAwardAndLeavesWithTimeRunning()
	{
		TickleToTheEnd(25);
		// The ad object is tagged ADC and kept across level loads, so the popup can reach it after
		// each click; two clicks give two interstitials.
		GameObject ads = Add(new ApLovinPost(), "ADC").gameObject;
		ads.tag = "ADC";
		Object.DontDestroyOnLoad(ads);
		Host.Frame(0.05f);
		Texture2D[] images = { new Texture2D(), new Texture2D(), new Texture2D(), new Texture2D() };
		foreach (string level in new[] { "MainMenu", "GamePlay" })
		{
			_Acheivement popup = Add(new _Acheivement { PlayAgain = Button(0.1f, 0.1f), exit = Button(0.5f, 0.1f), star = Button(0, 0),
				Award = Button(0, 0), TimeDisplay = Add(new GUIText()), starImg = images, awImg = images });
			// Time is stopped before the popup's frame, and the click must set timeScale back to
			// 1.
			Time.timeScale = 0;
			Host.Frame(0.05f);
			Assert.Equal("00:25", popup.TimeDisplay.text);
			// After 25 seconds the popup shows star image 2 and award image 1 from the shared
			// array, the award a quarter of the 1280-pixel width wide.
			Assert.Same(images[2], popup.star.texture);
			Assert.Same(images[1], popup.Award.texture);
			Assert.Equal(1280 / 4f, popup.Award.pixelInset.width);
			Host.Click(level == "MainMenu" ? popup.exit : popup.PlayAgain);
			Assert.Equal(level, Application.loadedLevelName);
			Assert.Equal(1, Time.timeScale);
		}
		Assert.Equal(2, Count("AppLovin: shows an interstitial"));
	}
}
