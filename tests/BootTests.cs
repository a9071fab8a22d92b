/*
 * Checks boot timing: the logo loads TickleSplash between 2.4 and 2.6 seconds, then the splash
 * loads GirlSelect within 2.6 seconds.
 */
using UnityEngine;
using Xunit;

public class BootTests : EngineTest
{
	[Fact]
	public void LogoThenSplashLoadTheirScenesAfterTwoAndAHalfSeconds()
	{
		Add(new LogoScripts());
		Host.Run(2.4f);
		Assert.Null(Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("TickleSplash", Application.loadedLevelName);

		Add(new SplashScripts());
		Host.Run(2.6f);
		Assert.Equal("GirlSelect", Application.loadedLevelName);
	}
}
