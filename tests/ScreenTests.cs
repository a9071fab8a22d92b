/*
 * Covers the smaller screens and widgets: character selection, the game timer, the gameplay
 * buttons, the pause menu, options, achievements, layout scaling, the button press effect and the
 * flashing popup. Buttons are GUITextures placed by screen fraction and clicked through the host,
 * and the layout asserts divide a 1280 by 720 screen. The gameplay-buttons test reuses
 * GirlTests.Girl so pausing can be seen on the girl.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ScreenTests : EngineTest
{
	[Fact]
	public void CharacterSelectParksWrapsStartsANewGameAndPlaysTheMusic()
	{
		// Both flags start set so the Go click can be seen clearing them.
		GlobalData.IsPaused = GlobalData.ShowGameEnd = true;
		Texture2D[] go = { new Texture2D(), new Texture2D() };
		CharacterSelectScript select = Add(new CharacterSelectScript { GoButton = Button(0.4f, 0.1f), CharLeft = Button(0.1f, 0.5f),
			CharRight = Button(0.8f, 0.5f), CharButtons = new[] { Button(0.37f, 0.4f), Button(0, 0), Button(0, 0) },
			GoButtonTextures = go, BackgroundMusic = Add(new AudioSource { clip = new AudioClip { length = 9 } }) });
		// Only the shown character sits at z 0; the others are pushed back to z -200.
		Assert.Equal(new[] { 0f, -200f, -200f }, System.Array.ConvertAll(select.CharButtons, b => b.transform.position.z));
		Assert.Same(go[0], select.GoButton.texture);
		Host.Frame(0.05f);
		Assert.True(select.BackgroundMusic.isPlaying);
		Assert.Equal(0.2f, select.BackgroundMusic.volume);
		// Going left from the first character wraps to the last; two rights then land on index 1,
		// which Go stores as SelectedCharacter.
		Host.Click(select.CharLeft);
		Assert.Equal(0, select.CharButtons[2].transform.position.z);
		Host.Click(select.CharRight);
		Host.Click(select.CharRight);
		Assert.Equal(new[] { -200f, 0f, -200f }, System.Array.ConvertAll(select.CharButtons, b => b.transform.position.z));
		Host.Click(select.GoButton);
		Assert.Same(go[1], select.GoButton.texture);
		Assert.False(GlobalData.IsPaused || GlobalData.ShowGameEnd);
		Assert.Equal(1, GlobalData.SelectedCharacter);
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void CharacterSelectCanPickEveryOneOfTheFourBackgrounds()
	{
		HashSet<int> picked = new HashSet<int>();
		// Each of the 40 fresh screens picks a background on its first frame, and all four values
		// from 0 to 3 must turn up.
		for (int i = 0; i < 40; i++)
		{
			Add(new CharacterSelectScript { GoButton = Button(0, 0), CharButtons = new GUITexture[0], GoButtonTextures = new Texture2D[1],
				BackgroundMusic = Add(new AudioSource()) });
			Host.Frame(0.05f);
			picked.Add(GlobalData.SelectedBackground);
		}
		Assert.Equal(new[] { 0, 1, 2, 3 }, new SortedSet<int>(picked));
	}

	[Fact]
	public void TimerCountsShowsMinutesAndSecondsAndClearsAndRestarts()
	{
		TimerScripts timer = Add(new TimerScripts());
		// 125.2 seconds in 0.1-second steps reads "02:05", since 125 seconds is 2 minutes and 5
		// seconds.
		Host.Run(125.2f, 0.1f);
		Assert.Equal("02:05", timer.TimerValueFormatted);
		Assert.Contains("02:05", GUI.labels);
		// Neither the global pause nor TimerStopped lets the count advance.
		GlobalData.IsPaused = true;
		Host.Run(2);
		GlobalData.IsPaused = false;
		timer.TimerStopped = true;
		Host.Run(2);
		Assert.Equal("02:05", timer.TimerValueFormatted);
		// Clear zeroes the value and keeps it at zero; Restart counts from zero again, reaching
		// "00:03" after three seconds.
		timer.Clear();
		Host.Run(1);
		Assert.Equal(0, timer.TimerValue);
		timer.Restart();
		Host.Run(3);
		Assert.Equal("00:03", timer.TimerValueFormatted);
	}

	static GamePlayButtons Buttons()
	{
		return Add(new GamePlayButtons { PauseButton = Button(0.9f, 0.9f), SelectButton = Button(0.1f, 0.9f), OptionsButton = Button(0.5f, 0.9f),
			PauseTexture = new Texture(), PausePressedTexture = new Texture(), PausedTextObject = Add(new GUITexture()) });
	}

	[Fact]
	public void GamePlayButtonsPauseAndUnpauseTheGirlAndLeaveForSelectOrOptions()
	{
		Girl1Scripts girl = GirlTests.Girl();
		GamePlayButtons buttons = Buttons();
		Host.Frame(0.05f);
		// Pausing sets the global flag, swaps in the pressed texture and braces the girl; 0.6 s
		// later the paused text is fully opaque and her pause backdrop is at alpha 0.4, and a
		// second press fades both back to 0.
		Host.Click(buttons.PauseButton);
		Assert.True(GlobalData.IsPaused);
		Assert.Same(buttons.PausePressedTexture, buttons.PauseButton.texture);
		Assert.True(girl.animation.IsPlaying("brace_begin"));
		Host.Run(0.6f);
		Assert.Equal(1, buttons.PausedTextObject.color.a);
		Assert.Equal(0.4f, girl.PauseBackground.color.a);
		Host.Click(buttons.PauseButton);
		Host.Run(0.6f);
		Assert.False(GlobalData.IsPaused);
		Assert.Same(buttons.PauseTexture, buttons.PauseButton.texture);
		Assert.True(buttons.PausedTextObject.color.a == 0 && girl.PauseBackground.color.a == 0);
		Host.Click(buttons.SelectButton);
		Assert.Equal("GirlSelect", Application.loadedLevelName);
		Host.Click(Buttons().OptionsButton);
		Assert.Equal("Options", Application.loadedLevelName);
	}

	[Fact]
	public void PauseMenuExitAndResumeRestartTimeAndRemoveTheOverlay()
	{
		foreach (bool exit in new[] { true, false })
		{
			// The menu is named PauseMenu so its removal can be checked with GameObject.Find.
			_PauseMenu menu = Add(new _PauseMenu { Exit = Button(0.1f, 0.1f), Resume = Button(0.5f, 0.1f) }, "PauseMenu");
			Host.Frame(0.05f);
			// Each button is one eighth of the 1280-pixel width.
			Assert.Equal(1280 / 8f, menu.Exit.pixelInset.width);
			Time.timeScale = 0;
			Host.Click(exit ? menu.Exit : menu.Resume);
			Assert.Equal(1, Time.timeScale);
			Assert.Null(GameObject.Find("PauseMenu"));
			Assert.Equal(exit ? "MainMenu" : null, Application.loadedLevelName);
			// Clearing the loaded level name lets the resume pass check that no level loaded.
			Application.loadedLevelName = null;
		}
	}

	[Fact]
	public void OptionsButtonsFlipMusicAndSoundsAndOpenAchievements()
	{
		Add(new OptionsScript());
		Host.Frame(0.05f);
		Assert.Equal(new[] { "Turn Music Off", "Turn Sounds Off", "View Achievements" }, GUI.labels);
		// Clicks at y 600 and 520 hit the music and sound toggles, and y 440 the achievements
		// entry, in label order.
		Host.Click(100, 600);
		Host.Click(100, 520);
		Host.Frame(0.05f);
		Assert.False(GlobalData.MusicOn || GlobalData.SoundsOn);
		Assert.Equal(new[] { "Turn Music On", "Turn Sounds On", "View Achievements" }, GUI.labels);
		Host.Click(100, 440);
		Assert.Equal("Achievements", Application.loadedLevelName);
	}

	[Fact]
	public void AchievementsShowTheAwardsHeld()
	{
		GlobalData.HasSilver = true;
		Texture[] awards = { new Texture(), new Texture(), new Texture() };
		AchievementsScript screen = Add(new AchievementsScript { awardGuiTextures = new[] { Button(0, 0), Button(0, 0), Button(0, 0) }, awardTextures = awards });
		// Only the award held, silver at index 1, gets its texture; the others stay null.
		Assert.Equal(new[] { null, awards[1], null }, System.Array.ConvertAll(screen.awardGuiTextures, t => t.texture));
	}

	[Fact]
	public void LayoutsSizeTheirTexturesByScreenFractions()
	{
		GUITexture full = Add(new GUITexture());
		full.gameObject.AddComponent<_LayOutManager>();
		GUITexture character = Add(new GUITexture());
		character.gameObject.AddComponent<_CHLayout>();
		_MenuLayout menu = Add(new _MenuLayout { Left = Button(0, 0), Right = Button(0, 0), Play = Button(0, 0), SelectText = Button(0, 0) });
		Host.Frame(0.05f);
		// The full layout covers the screen; the character layout divides width by 1.8 and height
		// by 1.6; Play is width over 2.5 by height over 8, and the select text is half the width
		// by height over 14.
		Assert.Equal(new Rect(0, 0, 1280, 720), full.pixelInset);
		Assert.Equal(new Rect(0, 0, 1280 / 1.8f, 720 / 1.6f), character.pixelInset);
		Assert.Equal(new Rect(0, 0, 1280 / 2.5f, 720 / 8f), menu.Play.pixelInset);
		Assert.Equal(new Rect(0, 0, 640, 720 / 14f), menu.SelectText.pixelInset);
	}

	[Fact]
	public void ButtonEffectShowsOnlyUnderThePointerAndStandsStillWhileTimeIsStopped()
	{
		GUITexture button = Button(0.5f, 0.5f);
		button.gameObject.AddComponent<ButtonEffect>();
		Host.Click(button);
		// With the pointer over it the button's scale is 0.01; once the pointer moves off, stopped
		// time keeps that scale, and the next frame at normal time sets it to 0.
		Assert.Equal(0.01f, button.transform.localScale.x);
		Input.mousePosition = new Vector3(0, 0);
		Time.timeScale = 0;
		Host.Frame(0.05f);
		Assert.Equal(0.01f, button.transform.localScale.x);
		Time.timeScale = 1;
		Host.Frame(0.05f);
		Assert.Equal(0, button.transform.localScale.x);
	}

	[Fact]
	public void FlashPopupPulsesItsScale()
	{
		Transform popup = Add(new Flash_popup()).transform;
		Host.Run(0.5f);
		// After 0.5 s the x scale is 0.05 / 50, that is 0.001; 0.15 s later it is (0.02, 0.03, 0),
		// and 0.25 s after that it is back at 0.001.
		Assert.Equal(0.05f / 50, popup.localScale.x, 5);
		Host.Run(0.15f);
		Assert.Equal(new Vector3(0.02f, 0.03f, 0), popup.localScale);
		Host.Run(0.25f);
		Assert.Equal(0.05f / 50, popup.localScale.x, 5);
	}
}
