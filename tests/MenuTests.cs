/*
 * xUnit checks of the menu scenes, driven through the statically imported Game helpers. Menu or
 * Load builds a scene, then Tap or reflection calls the button methods, and Run or Frame advances
 * time. Each test then checks which screens are shown, the values kept in GameRecord, StoreRecord
 * and PlayerPrefs, the sprites and texts on screen, and the printed output. Several tests reach a
 * button by its method name through GetMethod, so a renamed method breaks them at run time, not at
 * compile time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;
using Object = UnityEngine.Object;

public class MenuTests
{
	[Fact]
	public void MenuStartShowsTheMainMenuThenTheLoadingScreenLeaves()
	{
		Menu();
		Assert.NotNull(Shown("MainScrean"));
		Assert.NotNull(Shown("MainMenu"));
		Assert.NotNull(Shown("LoadingScrean"));
		// The loading screen must be gone by 3.1 s after the menu starts.
		Run(3.1f);
		Assert.Null(Shown("LoadingScrean"));
	}

	[Fact]
	public void MenuStartOpensTheStoreOrTheMissionsByFlagAndClearsThem()
	{
		Fresh();
		// With both flags set, the store wins over the missions, and loading the scene clears both
		// flags; with only levelflag set, the mission picker opens.
		GameRecord.storeFlag = GameRecord.levelflag = true;
		Load("Scene01");
		Assert.NotNull(Shown("Guns"));
		Assert.Null(Shown("MainMenu"));
		Assert.False(GameRecord.storeFlag || GameRecord.levelflag);
		GameRecord.levelflag = true;
		Load("Scene01");
		Assert.NotNull(Shown("MissionMenu"));
		Assert.Null(Shown("Guns"));
	}

	[Fact]
	public void TheRatePopupComesOnlyAtVideoCounterThree()
	{
		Menu();
		GameRecord.videoCounter = 2;
		// Start is called again by hand to rerun its check; a counter of 2 gives no popup, and 3
		// does.
		Find<MenuController>().Start();
		Assert.Null(Shown("RateUsPopUp"));
		GameRecord.videoCounter = 3;
		Find<MenuController>().Start();
		Assert.NotNull(Shown("RateUsPopUp"));
	}

	[Fact]
	public void MainMenuStoresSoundOnAndMovesItsScanBarBetweenItsMarks()
	{
		Menu();
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		MainMenuUI m = Find<MainMenuUI>();
		float low = m.downpos.transform.position.y, high = m.uppos.transform.position.y;
		Run(2);
		float y = m.ScanImage.transform.position.y;
		// Two seconds in, the scan bar is at least 50 above the lower mark. At 4.5 s it is within
		// 30 below the upper mark or 2 above it, and half a second later it is lower, so it has
		// turned back.
		Assert.InRange(y, low + 50, high);
		Run(2.5f);
		float top = m.ScanImage.transform.position.y;
		Run(0.5f);
		Assert.True(m.ScanImage.transform.position.y < top);
		Assert.InRange(top, high - 30, high + 2);
	}

	[Theory]
	[InlineData("SettingButton", "SettingMenu")]
	[InlineData("ExitButton", "ExitMenu")]
	[InlineData("playbutton", "MissionMenu")]
	[InlineData("StoreButton", "Guns")]
	public void MainMenuButtonsPutTheirScreenInItsPlace(string button, string screen)
	{
		Menu();
		// The button name is also the method name. Every screen but settings is expected to print
		// an interstitial line.
		string printed = Printed(() => Tap<MainMenuUI>(m => typeof(MainMenuUI).GetMethod(button).Invoke(m, null)));
		Assert.NotNull(Shown(screen));
		Assert.Null(Shown("MainMenu"));
		Assert.Equal(screen == "SettingMenu", !printed.Contains("interstitial"));
	}

	[Fact]
	public void MainMenuOpensShareRateAndMoreGames()
	{
		Menu();
		// Each of the three buttons must print its own OpenURL line.
		string printed = Printed(() => Tap<MainMenuUI>(m => { m.ShareButton(); m.RateusButton(); m.MoreGamesButton(); }));
		Assert.Contains("OpenURL https://www.google.com/", printed);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.sniper.game", printed);
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", printed);
	}

	[Fact]
	public void HeaderFollowsTheMoneyAndKeyPWipesProgress()
	{
		Menu();
		GameRecord.CollectedCoins = 250;
		StoreRecord.CollectedGold = 7;
		GameRecord.CalculatedXp = 3;
		// The header texts are refreshed on a frame, not at once. Key P resets them to 100 money,
		// 1 gold and 0 xp.
		Frame();
		Assert.Equal(new[] { "250", "7", "3" }, new[] { Text("MoneyBar"), Text("GoldBar"), Text("XpBar") });
		Key("P");
		Frame();
		Assert.Equal(new[] { "100", "1", "0" }, new[] { Text("MoneyBar"), Text("GoldBar"), Text("XpBar") });
	}

	[Fact]
	public void SettingsFlipSoundAndMusicAndTheMusicVolumeFollows()
	{
		Menu();
		Tap<MainMenuUI>(m => m.SettingButton());
		SettingMenu s = Find<SettingMenu>();
		// Each toggle stores 0 in PlayerPrefs and swaps its button's sprite. Music also sets the
		// background volume to 0, and a second tap sets it back to 1 with the on sprite.
		Tap<SettingMenu>(x => x.SoundBtn());
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Same(s.click_off, s.clickbtn.GetComponent<Image>().sprite);
		Tap<SettingMenu>(x => x.MusicBtn());
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.Same(s.sound_off, s.thisBtn.GetComponent<Image>().sprite);
		Assert.Equal(0, Sound.bgMusic.volume);
		Tap<SettingMenu>(x => x.MusicBtn());
		Assert.Equal(1, Sound.bgMusic.volume);
		Assert.Same(s.sound_on, s.thisBtn.GetComponent<Image>().sprite);
	}

	[Theory]
	[InlineData("SettingMenu", "BackButton", "MainMenu")]
	[InlineData("SettingMenu", "StoreButton", "StoreMenu")]
	[InlineData("MissionMenu", "BackButton", "MainMenu")]
	[InlineData("MissionMenu", "StoreButton", "StoreMenu")]
	[InlineData("ExitMenu", "NoButton", "MainMenu")]
	[InlineData("StoreMenu", "NextButton", "MissionMenu")]
	[InlineData("LevelMenu1", "BackButton", "MissionMenu")]
	public void ScreensHandOnToTheNext(string screen, string button, string next)
	{
		Menu();
		// The existing main menu is destroyed first, so rows whose next screen is MainMenu can
		// only pass if the button builds a new one.
		Object.Destroy(Shown("MainMenu"));
		GameObject g = Open(screen);
		// The named method is called on every script of the screen that has it; the ?. skips
		// scripts that have no such method.
		foreach (MonoBehaviour mb in g.GetComponents<MonoBehaviour>()) mb.GetType().GetMethod(button)?.Invoke(mb, null);
		Frame();
		Assert.NotNull(Shown(next));
		// The screen must have destroyed itself on leaving; the == goes through
		// UnityEngine.Object's operator, so a destroyed screen compares equal to null.
		Assert.True(g == null);
	}

	[Fact]
	public void ExitYesQuits()
	{
		Menu();
		Tap<MainMenuUI>(m => m.ExitButton());
		Assert.Contains("Quit", Printed(() => Tap<ExitMenu>(e => e.YesButton())));
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void MissionLocksFallAtFiveAndTenOpenedLevels()
	{
		// Menu starts each round again. At 4 opened levels both locks show, at 5 only the second
		// lock shows, and at 10 neither does.
		foreach (int opened in new[] { 4, 5, 10 })
		{
			Menu();
			GameRecord.OpenedLevel = opened;
			Tap<MainMenuUI>(m => m.playbutton());
			MissionMenu mm = Find<MissionMenu>();
			Assert.Equal(opened < 5, mm.Lock1.gameObject.activeSelf);
			Assert.Equal(opened < 10, mm.Lock2.gameObject.activeSelf);
		}
	}

	[Fact]
	public void MissionOneOpensItsLevelsAndALockedMissionKeepsThePicker()
	{
		Menu();
		GameRecord.OpenedLevel = 4;
		Tap<MainMenuUI>(m => m.playbutton());
		// At 4 opened levels, mission 2 stays locked, yet SelectedMission is still set to 2 while
		// the picker stays on screen.
		Tap<MissionMenu>(m => m.Mission2Button(2));
		Assert.NotNull(Shown("MissionMenu"));
		Assert.Null(Shown("LevelMenu2"));
		Assert.Equal(2, GameRecord.SelectedMission);
		Tap<MissionMenu>(m => m.Mission1Button(1));
		Assert.NotNull(Shown("LevelMenu1"));
		Assert.Equal(1, GameRecord.SelectedMission);
	}

	[Fact]
	public void MissionStripSnapsOnceAFrameToTheButtonNearestTheCentre()
	{
		Menu();
		Tap<MainMenuUI>(m => m.playbutton());
		MissionMenu mm = Find<MissionMenu>();
		mm.Bg.anchoredPosition = new Vector2(-350, 0);
		Frame();
		// One frame moves x from -350 by 50 * 2 / 30, about 3.333, towards -300, the snap point 50
		// away.
		Assert.Equal(-350 + 50 * 2 / 30f, mm.Bg.anchoredPosition.x, 3);
		Run(5);
		Assert.Equal(-300, mm.Bg.anchoredPosition.x, 0);
		mm.Startdrag();
		mm.Bg.anchoredPosition = new Vector2(-500, 0);
		// After Startdrag, snapping stops: the strip stays at -500 through a whole second.
		Run(1);
		Assert.Equal(-500, mm.Bg.anchoredPosition.x);
	}

	static LevelSelection Levels(int mission, int opened)
	{
		Menu();
		GameRecord.OpenedLevel = opened;
		// Both values are set before Open, so the level screen reads them as it builds.
		GameRecord.SelectedMission = mission;
		Open("LevelMenu" + mission);
		return Find<LevelSelection>();
	}

	/// <summary>
	/// Button i of a mission shows level first + i - 1, unlocked when that level is at most the
	/// opened count. For mission 2 with 7 opened, levels 6 and 7 show unlocked and 8 to 10 show
	/// locked.
	/// </summary>
	[Theory]
	[InlineData(1, 2, 1)]
	[InlineData(2, 7, 6)]
	[InlineData(3, 12, 11)]
	public void LevelLocksFollowTheMissionOffset(int mission, int opened, int first)
	{
		LevelSelection s = Levels(mission, opened);
		for (int i = 1; i <= 5; i++)
			Assert.Same(first + i - 1 <= opened ? s.level_unlocked : s.level_locked, s.levelBtn1[i].GetComponent<Image>().sprite);
	}

	[Fact]
	public void PickingALevelEnablesNextSpinsItsRingsAndShowsItsText()
	{
		LevelSelection s = Levels(2, 10);
		Assert.False(s.NextBtn.interactable);
		ButtonIndex b = Shown("Level10").GetComponent<ButtonIndex>(), other = Shown("Level9").GetComponent<ButtonIndex>();
		Tap<ButtonIndex>(_ => b.Rotatefunc());
		Quaternion ring = b.circle1.transform.rotation, still = other.circle1.transform.rotation;
		Run(0.5f);
		Assert.True(s.NextBtn.interactable);
		// Only the picked button's ring turns. Level 10 is the fifth of mission 2, which is why
		// its text reads LEVEL 5.
		Assert.Equal(10, GameRecord.LevelInvoked);
		Assert.NotEqual(ring.z, b.circle1.transform.rotation.z);
		Assert.Equal(still.z, other.circle1.transform.rotation.z);
		Assert.StartsWith("LEVEL 5\nELIMINATE 60 ENEMIES,\nYOU HAVE PISTOL!!", s.Discription.text);
		Assert.Equal(new[] { "600", "10", "2" }, new[] { s.money.text, s.gold.text, s.xp.text });
	}

	[Fact]
	public void NextOnAnOpenedLevelLoadsPlayGameAtThatLevel()
	{
		LevelSelection s = Levels(1, 2);
		Tap<ButtonIndex>(_ => Shown("Level2").GetComponent<ButtonIndex>().Rotatefunc());
		Tap<LevelSelection>(x => x.NextButtonFunc());
		// An opened level loads scene 1, the play scene, and its objective text names the level.
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(2, GameRecord.SelectedLevel);
		Assert.Equal("LEVEL 2\nELIMINATE 10 ENEMIES", Find<Objective>().discription.text);
	}

	[Fact]
	public void NextOnALockedLevelShowsThePopupThatOkHides()
	{
		LevelSelection s = Levels(1, 2);
		Tap<ButtonIndex>(_ => Shown("Level3").GetComponent<ButtonIndex>().Rotatefunc());
		Tap<LevelSelection>(x => x.NextButtonFunc());
		// A locked level leaves the scene at 0 and shows the popup instead.
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(s.LockedPopup.gameObject.activeSelf);
		Tap<LevelSelection>(x => x.okbutton());
		Assert.False(s.LockedPopup.gameObject.activeSelf);
	}
}
