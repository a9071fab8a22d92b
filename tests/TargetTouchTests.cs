/*
 * Tests the target-tapping game: targets lit over time, scoring hits, a miss ending the game, ads,
 * and pause, exit and restart. Game builds four targets and a board behind them, all tagged NO, so
 * a target counts as lit only when it is active and tagged YES. Hit skips the timing by lighting a
 * target itself and tapping its centre, while taps at (100, 600) land only on the board and count
 * as misses.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TargetTouchTests : EngineTest
{
	// Four targets in a row at y 360, over a board tagged NO.
	internal static _TargetTouch Game()
	{
		GameObject[] areas = new GameObject[4];
		for (int i = 0; i < areas.Length; i++)
		{
			areas[i] = new GameObject("Target") { tag = "NO" };
			// Targets sit at x 100, 300, 500 and 700, each 100 units wide; the board at z 10 fills
			// the 1280 by 720 area behind them.
			areas[i].transform.position = new Vector3(100 + 200 * i, 360);
			areas[i].transform.localScale = new Vector3(100, 100, 1);
			areas[i].AddComponent<MeshRenderer>();
			areas[i].AddComponent<Collider>();
		}
		GameObject board = new GameObject("Board") { tag = "NO" };
		board.transform.position = new Vector3(640, 360, 10);
		board.transform.localScale = new Vector3(1280, 720, 1);
		board.AddComponent<Collider>();
		GameObject particles = new GameObject("Particles");
		_TargetTouch game = Add(new _TargetTouch { txtScore = Add(new Text()), txtCurrentScore = Add(new Text()),
			txtBestScore = Add(new Text()), TouchArea = areas, lm = 1, Particles = particles, PauseMenu = Hidden("Pause"),
			GameOverMenu = Hidden("GameOver"), NoEnoughCoins = Hidden("NoCoins"), ScoreBitParticles = Hidden("ScoreBit"),
			Ads = new[] { Add(new StartApp_Post()).gameObject } });
		game.gameObject.AddComponent<AudioSource>();
		return game;
	}

	static int Lit(_TargetTouch game)
	{
		// Counts the targets that are both active and tagged YES, the same state Hit sets by hand.
		return game.TouchArea.Count(a => a.activeSelf && a.tag == "YES");
	}

	// Lights target i by hand and taps it.
	static void Hit(_TargetTouch game, int i)
	{
		game.TouchArea[i].SetActive(true);
		game.TouchArea[i].tag = "YES";
		Host.Click(100 + 200 * i, 360);
	}

	[Fact]
	public void TargetsLightEveryHalfSecondForThreeSecondsAfterThreeThenGoOff()
	{
		_TargetTouch game = Game();
		// Nothing is lit at 3.2 s and exactly one target is at 3.7 s; at 5.9 s at least one is
		// still lit, at 6.2 s all are inactive and tagged NO again, and by 9.8 s a new round has
		// lit one.
		Host.Run(3.2f);
		Assert.Equal(0, Lit(game));
		Host.Run(0.5f);
		Assert.Equal(1, game.TouchArea.Count(a => a.activeSelf));
		Assert.Equal(1, Lit(game));
		Host.Run(2.2f);
		Assert.True(Lit(game) >= 1);
		Host.Run(0.3f);
		Assert.Equal(0, game.TouchArea.Count(a => a.activeSelf || a.tag != "NO"));
		Host.Run(3.6f);
		Assert.Equal(1, Lit(game));
	}

	[Fact]
	public void HitsScoreHideTheTargetSpawnParticlesAndShowTheBestScoreBitOnce()
	{
		_TargetTouch game = Game();
		Host.Frame(0.05f);
		Hit(game, 0);
		Assert.False(game.TouchArea[0].activeSelf);
		// The hit must clone the particles object and show the score bit, which is gone 1.1 s
		// later and does not come back on the third hit.
		Assert.NotNull(GameObject.Find("Particles(Clone)"));
		Assert.True(game.ScoreBitParticles.activeSelf);
		Hit(game, 1);
		Host.Run(1.1f);
		Assert.False(game.ScoreBitParticles.activeSelf);
		Hit(game, 2);
		Host.Frame(0.05f);
		Assert.False(game.ScoreBitParticles.activeSelf);
		// Three hits give a score of "3".
		Assert.Equal("3", game.txtScore.text);
	}

	[Fact]
	public void WrongTapEndsTheGameOnceKeepsTheBestAndEveryThirdShowsAnAd()
	{
		PlayerPrefs.SetInt("BESTSCORE", 5);
		// With adIndex at 1 a miss moves it to 2 and shows no ad; the repeated miss must not
		// advance it again, since the game ends once.
		PlayerPrefs.SetInt("adIndex", 1);
		_TargetTouch game = Game();
		Host.Frame(0.05f);
		Hit(game, 0);
		Host.Click(100, 600);
		Host.Click(100, 600);
		Assert.True(game.GameOverMenu.activeSelf);
		Assert.Equal("1", game.txtCurrentScore.text);
		// The stored best of 5 beats the current score of 1 and is kept; in the second run the
		// single point is saved as BESTSCORE.
		Assert.Equal("5", game.txtBestScore.text);
		Assert.Equal(2, PlayerPrefs.GetInt("adIndex"));
		Assert.Equal(0, Count("interstitial"));

		Host.Reset();
		PlayerPrefs.SetInt("adIndex", 2);
		game = Game();
		Host.Frame(0.05f);
		Hit(game, 0);
		Host.Click(100, 600);
		Assert.Equal(1, PlayerPrefs.GetInt("BESTSCORE"));
		// From adIndex 2 the miss shows an interstitial and wraps the index to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("adIndex"));
		Assert.Equal(1, Count("interstitial"));
	}

	[Fact]
	public void PauseResumeExitAndRestart()
	{
		_TargetTouch game = Game();
		Host.Frame(0.05f);
		// Pausing shows the pause menu, stops time and shows an interstitial; resuming hides the
		// menu and restores time.
		game.PauseGame();
		Assert.True(game.PauseMenu.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Count("interstitial"));
		game.ResumeGame();
		Assert.False(game.PauseMenu.activeSelf);
		Assert.Equal(1, Time.timeScale);
		game.PauseGame();
		game.ExitGame();
		// Exit does not load the shop within the first frame, but has loaded it by 0.1 s later.
		Host.Frame(0.05f);
		Assert.Null(Application.loadedLevelName);
		Host.Run(0.1f);
		Assert.Equal("ShopMenu", Application.loadedLevelName);

		PlayerPrefs.SetInt("COINS", 7);
		// From 7 coins the first restart loads GamePlay; after the second the count is 2 and the
		// no-coins notice shows, which fits a cost of 5 that 2 coins cannot cover.
		game.restartGame();
		Assert.Equal("GamePlay", Application.loadedLevelName);
		game.restartGame();
		Assert.Equal(2, PlayerPrefs.GetInt("COINS"));
		Assert.True(game.NoEnoughCoins.activeSelf);
	}
}
