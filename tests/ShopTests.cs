/*
 * Tests the shop's girl carousel and purchase: paging through four girls stops at both ends and
 * stores the shown index under MYGF, selecting costs ten coins once and loads the tutorial after a
 * delay, and with too few coins a notice appears while the shop menu's navigation still works.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : EngineTest
{
	static SelectionManager Shop(int coins)
	{
		return Add(new SelectionManager { txtCoins = Add(new Text()), girls = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() },
			Choice = Add(new Image()), btnImg = new[] { new Sprite(), new Sprite() }, price = new GameObject("price"),
			ActionButton = Add(new Image()), sm = CoinsManager(coins) });
	}

	[Fact]
	public void NextAndPrevGirlStopAtTheEndsAndMygfFollowsTheGirlShown()
	{
		SelectionManager shop = Shop(100);
		// Prev from the first girl stays at index 0, and four Nexts stop at index 3.
		shop.PrevGirl();
		Assert.Same(shop.girls[0], shop.Choice.sprite);
		for (int i = 0; i < 4; i++)
		{
			shop.NextGirl();
		}
		Host.Frame(0.05f);
		Assert.Same(shop.girls[3], shop.Choice.sprite);
		Assert.Equal(3, PlayerPrefs.GetInt("MYGF"));
		shop.PrevGirl();
		Host.Frame(0.05f);
		Assert.Same(shop.girls[2], shop.Choice.sprite);
		Assert.Equal(2, PlayerPrefs.GetInt("MYGF"));
	}

	[Fact]
	public void SelectingChargesTenOnceAndLoadsHalfASecondLater()
	{
		SelectionManager shop = Shop(25);
		shop.NextGirl();
		Host.Frame(0.05f);
		shop.selectedGF();
		// The second call must not charge again: 25 coins become 15 and girl 1 is stored.
		shop.selectedGF();
		Assert.Equal(15, PlayerPrefs.GetInt("COINS"));
		Assert.Equal(1, GlobalData.SelectedCharacter);
		// Nothing has loaded at 0.4 s and the tutorial has loaded by 0.6 s, so the delay is about
		// half a second.
		Host.Run(0.4f);
		Assert.Null(Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("Tutorial", Application.loadedLevelName);
	}

	[Fact]
	public void UnderTenCoinsShowsNoEnoughCoinsChargesNothingAndTheMenuButtonsWork()
	{
		SelectionManager shop = Shop(9);
		Host.Frame(0.05f);
		shop.selectedGF();
		// With 9 coins, a second of waiting still loads nothing and charges nothing.
		Host.Run(1);
		Assert.Equal(9, PlayerPrefs.GetInt("COINS"));
		Assert.True(shop.sm.NoEnoughCoins.activeSelf);
		Assert.Null(Application.loadedLevelName);
		shop.sm.backToNormal();
		Assert.False(shop.sm.NoEnoughCoins.activeSelf);
		shop.sm.SpinMenu();
		Assert.Equal("SpinMenu", Application.loadedLevelName);
		shop.sm.backToMainMenu();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
