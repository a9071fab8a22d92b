/*
 * Checks the Facebook manager component through the test host: it stays disabled until a frame
 * runs, a login with a share credits coins in PlayerPrefs, an errored share credits nothing, and
 * hiding the game stops time.
 */
using UnityEngine;
using Xunit;

public class FacebookTests : EngineTest
{
	[Fact]
	public void DisabledUntilInitThenLoginLogsInAndShares()
	{
		PlayerPrefs.SetInt("COINS", 10);
		FacebookManager manager = Add(new FacebookManager());
		Assert.False(manager.enabled);
		// A single 0.05-second frame is what switches the manager on; before any frame the
		// component reports disabled.
		Host.Frame(0.05f);
		Assert.True(manager.enabled);
		manager.SetLogin();
		Assert.True(FB.IsLoggedIn);
		// Starting from 10 coins, the expected 210 means the login and share together add 200
		// coins.
		Assert.Equal(210, PlayerPrefs.GetInt("COINS"));
	}

	[Fact]
	public void GetInstanceGivesOneManagerOnTheScene()
	{
		FacebookManager manager = FacebookManager.GetInstance();
		Assert.Same(manager, FacebookManager.GetInstance());
		Assert.False(manager.enabled);
		Host.Frame(0.05f);
		Assert.True(manager.enabled);
	}

	[Fact]
	public void AShareWithAnErrorAddsNoCoins()
	{
		PlayerPrefs.SetInt("COINS", 10);
		// The share callback is sent right after creation, with no frame run and no login, and
		// must leave the 10 coins unchanged.
		Add(new FacebookManager()).gameObject.SendMessage("onShareClick");
		Assert.Equal(10, PlayerPrefs.GetInt("COINS"));
	}

	[Fact]
	public void HidingTheGameStopsTimeAndShowingStartsIt()
	{
		GameObject manager = Add(new FacebookManager()).gameObject;
		manager.SendMessage("OnHideUnity", false);
		Assert.Equal(0, Time.timeScale);
		manager.SendMessage("OnHideUnity", true);
		Assert.Equal(1, Time.timeScale);
	}
}
