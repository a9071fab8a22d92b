using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time, each on a fresh engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest
{
	protected readonly StringWriter output = new StringWriter();

	protected EngineTest()
	{
		Host.Reset();
		System.Console.SetOut(output);
		// The game's own statics, which outlive a scene as they would a test.
		GlobalData.SelectedCharacter = GlobalData.SelectedBackground = Girl1Scripts.wonAward = 0;
		GlobalData.IsPaused = GlobalData.ShowGameEnd = false;
	}

	protected static T Add<T>(T component, string name = "Object") where T : Component
	{
		return new GameObject(name).AddComponent(component);
	}

	// How often the console shows the text.
	protected int Count(string text)
	{
		return output.ToString().Split(text).Length - 1;
	}

	protected static GameObject Hidden(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	// The coins manager of the menus: a _ShopMenu with its music.
	protected static _ShopMenu CoinsManager(int coins)
	{
		PlayerPrefs.SetInt("COINS", coins);
		_ShopMenu manager = Add(new _ShopMenu { NoEnoughCoins = Hidden("NoEnoughCoins"), coinsText = Add(new UnityEngine.UI.Text()) });
		manager.gameObject.AddComponent(new AudioSource { clip = new AudioClip { length = 60 } });
		return manager;
	}

	// A GUITexture of 100 x 100 pixels at a fraction of the screen.
	protected static GUITexture Button(float x, float y)
	{
		GUITexture button = Add(new GUITexture { pixelInset = new Rect(0, 0, 100, 100) });
		button.transform.position = new Vector3(x, y);
		return button;
	}
}
