/*
 * Checks the game's ad scripts by counting the lines that the printing ad stubs write: AppLovin's
 * interstitials, StartApp's preloaded interstitials and top banner, and the back key, which stays
 * while an ad shows and quits once none does.
 */
using UnityEngine;
using Xunit;

public class AdsTests : EngineTest
{
	[Fact]
	public void AppLovinSetsUpInAwakeShowsAtStartAndOnShowInt()
	{
		Add(new ApLovinPre());
		Host.Frame(0.05f);
		Assert.Equal(1, Count("AppLovin: shows an interstitial"));
		Add(new ApLovinPost()).gameObject.SendMessage("ShowInt");
		Assert.Equal(2, Count("AppLovin: shows an interstitial"));
	}

	[Fact]
	public void StartAppShowsPreloadedAdsAndABannerAtTheTop()
	{
		Add(new StartApp_Pre());
		Add(new StartApp_Banner());
		// By 0.9 s the banner has shown but no interstitial has, and one appears within the next
		// 0.2 s.
		Host.Run(0.9f);
		Assert.Equal(0, Count("StartApp: shows an interstitial"));
		Assert.Equal(1, Count("AUTOMATIC banner at the TOP"));
		Host.Run(0.2f);
		Assert.Equal(1, Count("StartApp: shows an interstitial"));
		GameObject post = Add(new StartApp_Post()).gameObject;
		post.SendMessage("ShowInt");
		post.SendMessage("ShowInt");
		// The count goes from 1 to 3, so each ShowInt shows an ad.
		Assert.Equal(3, Count("StartApp: shows an interstitial"));
	}

	[Fact]
	public void BackKeyStaysWhereAnAdShowsAndQuitsOtherwise()
	{
		Add(new StartAppBackPlugin());
		Host.Frame(0.05f);
		Input.released = KeyCode.Escape;
		Host.Frame(0.05f);
		Assert.False(Application.hasQuit);
		Assert.Equal(1, Count("StartApp: shows an interstitial"));
		Input.released = KeyCode.Escape;
		Host.Frame(0.05f);
		Assert.True(Application.hasQuit);
	}
}
