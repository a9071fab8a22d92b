/*
 * Runs 90 pairs of StartSpin calls on the slot machine example wired to the love-spin script,
 * checking each payout, the particles, how often an ad shows and the exit to the main menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoveSpinTests : EngineTest
{
	[Fact]
	public void EachSpinPaysFiveOrAHundredOnAFullMatchShowsParticlesAndEveryThirdAnAd()
	{
		GameObject particles = new GameObject("SpinParticles");
		particles.SetActive(false);
		_LoveSpin spin = Add(new _LoveSpin { coinsText = Add(new Text()), SpinParticles = particles, Ads = new[] { Add(new ApLovinPost()).gameObject } });
		spin.gameObject.AddComponent<AudioSource>();
		SWP_SlotMachine machine = Add(new SWP_SlotMachine());
		SWP_SlotMachineExample slots = machine.gameObject.AddComponent(new SWP_SlotMachineExample { ActionObject = spin.gameObject });
		Host.Frame(0.05f);
		List<int> pays = new List<int>();
		for (int i = 0; i < 90; i++)
		{
			int before = PlayerPrefs.GetInt("COINS");
			// The first StartSpin of a pair changes no coins; the second pays 5, or 100 when all
			// three reels match.
			slots.StartSpin();
			Assert.Equal(before, PlayerPrefs.GetInt("COINS"));
			slots.StartSpin();
			pays.Add(PlayerPrefs.GetInt("COINS") - before);
			bool full = machine.Reels[0] == machine.Reels[1] && machine.Reels[1] == machine.Reels[2];
			Assert.Equal(full ? 100 : 5, pays[i]);
		}
		Assert.Contains(100, pays);
		// Ninety paid spins with an ad on every third give 30 interstitials.
		Assert.Equal(30, Count("AppLovin: shows an interstitial"));
		Assert.True(particles.activeSelf);
		// Particles turned on by a payout are off again 1.1 seconds later.
		Host.Run(1.1f);
		Assert.False(particles.activeSelf);
		spin.LoadMainMenu();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
