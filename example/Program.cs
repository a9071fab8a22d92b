// Plays the engine's part for one play: it builds the objects each scene would hold, with blank
// placeholder art, attaches the game's real scripts with their inspector fields set, and runs frames.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each call makes a new GameObject, so every component sits on an object of its own, and a
/// script's Awake runs inside this call after the initializer has set its inspector fields.
/// </summary>
static class Program
{
	static string scene;

	static T Add<T>(string name, T component) where T : Component
	{
		return new GameObject(name).AddComponent(component);
	}

	static AudioSource Audio(GameObject go)
	{
		// The clip lasts one second, so a Play on this source keeps isPlaying true for one second
		// of game time.
		return go.AddComponent(new AudioSource { clip = new AudioClip { length = 1 } });
	}

	static GameObject Hidden(string name)
	{
		GameObject go = new GameObject(name);
		// While it stays inactive, Find and FindGameObjectWithTag pass over it, and the host runs
		// no Start, Update or OnGUI on its scripts.
		go.SetActive(false);
		return go;
	}

	// Runs frames until the given scene loads, and prints it.
	static void RunUntil(string level)
	{
		// This allows at most 400 frames of 0.05 s, which is 20 seconds of game time; if the scene
		// has not loaded by then, the name printed is whichever scene loaded last.
		for (int i = 0; i < 400 && Application.loadedLevelName != level; i++)
		{
			Host.Frame(0.05f);
		}
		scene = Application.loadedLevelName;
		Console.WriteLine("== scene " + scene);
	}

	static void Main()
	{
		Host.Reset();
		// This is set after Host.Reset, which seeds with 1, so that one run differs from the next.
		UnityEngine.Random.seed = Environment.TickCount;
		new GameObject("GlobalData").AddComponent<GlobalData>();
		Console.WriteLine("== scene Preload");
		Add("PreLoad", new _PreLoad());
		RunUntil("MainMenu");

		_ShopMenu coins = ShopManager("CoinsManager");
		_MainMenu menu = Add("MainMenu", new _MainMenu {
			FBshare = Hidden("FBshare"), FBM = Add("FacebookManager", new FacebookManager()).gameObject,
			GCenter = Add("GCenter", new _GameCenter()).gameObject, coinsManager = coins.gameObject,
			MusicImg = new[] { new Sprite { name = "music on" }, new Sprite { name = "music off" } }, fxButton = Add("FX", new Image()) });
		// This frame runs Start, then Update, on each script built so far, before the coins text
		// and the fx sprite are read.
		Host.Frame(0.05f);
		Console.WriteLine("coins: " + coins.coinsText.text + ", music: " + menu.fxButton.sprite.name);
		menu.callGameCenter();
		menu.shopMenu();
		RunUntil("ShopMenu");

		// LoadLevel destroyed every object not marked with DontDestroyOnLoad, so each scene's
		// objects are built anew after RunUntil returns.
		SelectionManager shop = ShopMenu();
		shop.NextGirl();
		Host.Frame(0.05f);
		Console.WriteLine("girl " + shop.Choice.sprite.name + " shown, coins: " + shop.txtCoins.text);
		shop.selectedGF();
		Host.Frame(0.05f);
		Console.WriteLine("paid 10, coins: " + shop.txtCoins.text);
		RunUntil("Tutorial");

		Add("Tutorial", new Tutorial()).LoadGame();
		RunUntil("GamePlay");

		_TargetTouch game = GamePlay();
		Host.Run(3.6f);
		GameObject lit = GameObject.FindGameObjectWithTag("YES");
		// Positions are screen pixels here, since the stub camera casts straight into the screen,
		// so the click lands on the centre of the first active object tagged YES.
		Host.Click(lit.transform.position.x, lit.transform.position.y);
		Host.Frame(0.05f);
		Console.WriteLine("hit target " + lit.name + ", score: " + game.txtScore.text);
		// Target0 spans x 250 to 350 and y 310 to 410, and the others lie further right, so (40,
		// 40) misses all four boxes as built and hits only the Board, tagged NO.
		Host.Click(40, 40);
		Console.WriteLine("wrong spot: game over " + game.GameOverMenu.activeSelf + ", score " + game.txtCurrentScore.text + ", best " + game.txtBestScore.text);
		game.ExitGame();
		RunUntil("ShopMenu");

		ShopMenu().sm.SpinMenu();
		RunUntil("SpinMenu");

		_LoveSpin spin = Add("LoveSpin", new _LoveSpin { coinsText = Add("Coins", new Text()), SpinParticles = Hidden("SpinParticles"),
			Ads = new[] { Add("Ads", new StartApp_Post()).gameObject }, spin_Audio = new AudioClip { length = 1 } });
		Audio(spin.gameObject);
		GameObject machine = new GameObject("SlotMachine");
		// The slot machine goes on first, so it is already on the object when the example script's
		// Awake runs in the next AddComponent.
		machine.AddComponent<SWP_SlotMachine>();
		SWP_SlotMachineExample slots = machine.AddComponent(new SWP_SlotMachineExample { ActionObject = spin.gameObject });
		Host.Frame(0.05f);
		slots.StartSpin();
		Host.Run(1);
		slots.StartSpin();
		Host.Frame(0.05f);
		Console.WriteLine("spun " + string.Join(" ", machine.GetComponent<SWP_SlotMachine>().Reels) + ", coins: " + spin.coinsText.text);
	}

	static _ShopMenu ShopManager(string name)
	{
		_ShopMenu manager = Add(name, new _ShopMenu { NoEnoughCoins = Hidden("NoEnoughCoins"), coinsText = Add("Coins", new Text()),
			coinsSpend = new AudioClip { length = 1 }, NoCoinsSound = new AudioClip { length = 1 } });
		Audio(manager.gameObject);
		return manager;
	}

	static SelectionManager ShopMenu()
	{
		Sprite[] girls = new Sprite[4];
		for (int i = 0; i < girls.Length; i++)
		{
			girls[i] = new Sprite { name = "girl" + i };
		}
		return Add("SelectionManager", new SelectionManager { txtCoins = Add("Coins", new Text()), girls = girls,
			Choice = Add("Choice", new Image { sprite = girls[0] }), btnImg = new[] { new Sprite(), new Sprite() }, price = Hidden("Price"),
			ActionButton = Add("ActionButton", new Image()), sm = ShopManager("ShopMenu") });
	}

	static _TargetTouch GamePlay()
	{
		GameObject[] areas = new GameObject[4];
		for (int i = 0; i < areas.Length; i++)
		{
			// Layer 8 is the only bit of lm = 1 << 8 (256), so the raycast sees these targets and
			// the board; localScale 100 makes each one a 100-pixel square around its position.
			areas[i] = new GameObject("Target" + i) { layer = 8 };
			areas[i].transform.position = new Vector3(300 + 200 * i, 360, 0);
			areas[i].transform.localScale = new Vector3(100, 100, 1);
			areas[i].AddComponent<MeshRenderer>();
			areas[i].AddComponent<Collider>();
		}
		// The board sits at z 10, behind the targets at z 0, and covers the whole 1280 by 720
		// screen; since the nearest box wins, a point on a target hits the target and any other
		// point hits the board.
		GameObject board = new GameObject("Board") { layer = 8, tag = "NO" };
		board.transform.position = new Vector3(640, 360, 10);
		board.transform.localScale = new Vector3(1280, 720, 1);
		board.AddComponent<Collider>();
		_TargetTouch game = Add("TargetTouch", new _TargetTouch { txtScore = Add("Score", new Text()),
			txtCurrentScore = Add("CurrentScore", new Text()), txtBestScore = Add("BestScore", new Text()), TouchArea = areas,
			lm = 1 << 8, Particles = Hidden("Particles"), PauseMenu = Hidden("PauseMenu"), GameOverMenu = Hidden("GameOverMenu"),
			NoEnoughCoins = Hidden("NoEnoughCoins"), ScoreBitParticles = Hidden("ScoreBitParticles"),
			Ads = new[] { Add("Ads", new StartApp_Post()).gameObject } });
		Audio(game.gameObject);
		return game;
	}
}
