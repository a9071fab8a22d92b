/*
 * Exercises the preloader and main menu: the first-start coins, a Facebook share popup shown only
 * for a middle band of coin counts, the FX music toggle, the route into play through the tutorial,
 * and the Facebook and Game Center buttons. MainMenu builds the menu around a coins manager whose
 * AudioSource is the menu music.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
	static _MainMenu MainMenu(int coins)
	{
		_ShopMenu manager = CoinsManager(coins);
		return Add(new _MainMenu { FBshare = Hidden("FBshare"), FBM = Add(new FacebookManager()).gameObject, GCenter = Add(new _GameCenter()).gameObject,
			coinsManager = manager.gameObject, MusicImg = new[] { new Sprite(), new Sprite() }, fxButton = Add(new Image()) });
	}

	[Fact]
	public void PreloadGrantsHundredCoinsOnlyOnTheFirstStartThenLoadsMainMenu()
	{
		Add(new _PreLoad());
		// A first preload grants 100 coins; after the count is set to 40 a second preload keeps
		// it, and the main menu loads between 0.9 and 1.1 seconds.
		Host.Frame(0.05f);
		Assert.Equal(100, PlayerPrefs.GetInt("COINS"));
		PlayerPrefs.SetInt("COINS", 40);
		Add(new _PreLoad());
		Host.Run(0.9f);
		Assert.Equal(40, PlayerPrefs.GetInt("COINS"));
		Assert.Null(Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void SharePopupOpensWithElevenToTwentyNineCoinsAndBlocksPlayAndShopUntilClosed()
	{
		// Twenty coins lies inside the eleven-to-twenty-nine band, so the popup opens, and while
		// it is open neither play nor shop loads a level; thirty coins leaves it closed.
		_MainMenu menu = MainMenu(20);
		Host.Frame(0.05f);
		Assert.True(menu.FBshare.activeSelf);
		menu.selectGirl();
		menu.shopMenu();
		Assert.Null(Application.loadedLevelName);
		menu.backToNormal();
		Assert.False(menu.FBshare.activeSelf);
		menu.shopMenu();
		Assert.Equal("ShopMenu", Application.loadedLevelName);

		Host.Frame(0.05f);
		Assert.False(MainMenu(30).FBshare.activeSelf);
	}

	[Fact]
	public void ToggleMusicFlipsFxAndTheMusicAndSpriteFollow()
	{
		_MainMenu menu = MainMenu(100);
		AudioSource music = menu.coinsManager.GetComponent<AudioSource>();
		Host.Frame(0.05f);
		Assert.True(music.isPlaying);
		Assert.Same(menu.MusicImg[0], menu.fxButton.sprite);
		menu.toggleMusic();
		Host.Frame(0.05f);
		// FX set to 1 means the music is off, shown by the second sprite; toggling again stores 0
		// and the music plays.
		Assert.Equal(1, PlayerPrefs.GetInt("FX"));
		Assert.False(music.isPlaying);
		Assert.Same(menu.MusicImg[1], menu.fxButton.sprite);
		menu.toggleMusic();
		Assert.Equal(0, PlayerPrefs.GetInt("FX"));
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void PlayGoesThroughTheTutorialUntilTheTargetGameHasStarted()
	{
		_MainMenu menu = MainMenu(100);
		Host.Frame(0.05f);
		menu.selectGirl();
		Assert.Equal("Tutorial", Application.loadedLevelName);
		Add(new Tutorial()).LoadGame();
		Assert.Equal("GamePlay", Application.loadedLevelName);
		// Once a target game exists, selecting the girl goes straight to GamePlay and skips the
		// tutorial.
		TargetTouchTests.Game();
		Host.Frame(0.05f);
		MainMenu(100).selectGirl();
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void ShareButtonPostsThroughFacebookAndAddsTwoHundredCoins()
	{
		_MainMenu menu = MainMenu(20);
		Host.Frame(0.05f);
		menu.callFaceBook();
		// Sharing from 20 coins leaves 220 and closes the popup, after which the shop opens.
		Assert.Equal(220, PlayerPrefs.GetInt("COINS"));
		Assert.False(menu.FBshare.activeSelf);
		menu.shopMenu();
		Assert.Equal("ShopMenu", Application.loadedLevelName);
	}

	[Fact]
	public void GameCenterButtonShowsTheLeaderboard()
	{
		MainMenu(100).callGameCenter();
		Assert.Contains("leaderboard shows", output.ToString());
		// The leaderboard call must reach a receiver, so the output must lack the no-receiver
		// message.
		Assert.DoesNotContain("no receiver", output.ToString());
	}
}
