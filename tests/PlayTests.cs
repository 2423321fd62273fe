/*
 * Plays the in-game scene and checks its rules: the objective text, clock, shooting, reloading,
 * gun cooldowns and switching, aiming limits, position buttons, posture, health and armour,
 * medkit, pause, and the mission complete and mission failed screens. Most tests start with
 * Play(level[, mission]), which leaves GameRecord.gameStarts true. They then act through
 * UIController, MyGuns and the popups and read the results back from GameRecord, StoreRecord, the
 * Hud slider and the named texts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class PlayTests
{
	/// <summary>
	/// Looked up on every access, so it finds the controller of whichever scene is loaded,
	/// including after Play or a reload.
	/// </summary>
	static UIController Hud { get { return Find<UIController>(); } }

	/// <summary>
	/// The shown level counts within a band of five, so 10 shows LEVEL 5 and 13 shows LEVEL 3. The
	/// enemy count grows by band. Until the objective is tapped, the music is silent and the game
	/// has not started.
	/// </summary>
	[Theory]
	[InlineData(1, "LEVEL 1\nELIMINATE 5 ENEMIES")]
	[InlineData(10, "LEVEL 5\nELIMINATE 60 ENEMIES")]
	[InlineData(13, "LEVEL 3\nELIMINATE 91 ENEMIES")]
	public void ObjectiveShowsTheLevelAndItsEnemiesByBand(int level, string text)
	{
		Fresh();
		GameRecord.SelectedLevel = level;
		Load("PlayGame");
		Assert.Equal(text, Text("discription"));
		Assert.Equal(0, Sound.bgMusic.volume);
		Assert.False(GameRecord.gameStarts);
	}

	[Fact]
	public void ObjectiveTapStartsPlayWithMusicAndCountsAVideo()
	{
		// Play taps the objective. That starts the game, hides the objective, turns the music up
		// to 1 and adds the first video count.
		Play(1);
		Assert.True(GameRecord.gameStarts);
		Assert.Null(Shown("Objective"));
		Assert.Equal(1, Sound.bgMusic.volume);
		Assert.Equal(1, GameRecord.videoCounter);
	}

	/// <summary>
	/// The clock stays blank until the objective is tapped. It starts from 60 s at level 1, so 1.5
	/// s later it reads "00 : 58", and it does not move while paused.
	/// </summary>
	[Fact]
	public void ClockRunsOnlyWhilePlayingFromSixtySecondsAtLevelOne()
	{
		Fresh();
		Load("PlayGame");
		Run(1);
		Assert.Equal("", Text("timeRemaining_txt"));
		Tap<Objective>(o => o.tapButton());
		Run(1.5f);
		Assert.Equal("00 : 58", Text("timeRemaining_txt"));
		Tap<UIController>(u => u.pauseButton());
		Run(2);
		Assert.Equal("00 : 58", Text("timeRemaining_txt"));
	}

	[Fact]
	public void ClockGivesFifteenSecondsALevelAboveOneAndStopsAtZero()
	{
		// At level 3 the clock starts at 01 : 44.
		Play(3);
		Assert.Equal("01 : 44", Text("timeRemaining_txt"));
		Play(1);
		// Armour 3 gives the smallest loss per hit in HealthLossGoesByArmour. After 61 s the clock
		// stops at "00 : 00" and the level does not count as completed in time.
		StoreRecord.EquipedArmor = 3;
		Run(61);
		Assert.Equal("00 : 00", Text("timeRemaining_txt"));
		Assert.False(GameRecord.Intimecompleted);
	}

	[Fact]
	public void AHeadShotKillsAndSpendsABullet()
	{
		Play(1);
		// The starting aim hits a head, so one shot kills. Five enemies become four and the clip
		// goes from 4 to 3, with no bullet mark left.
		Tap<UIController>(u => u.FireButtonFunc());
		Run(1.5f);
		Assert.Equal("Enemies: 4", Text("enemycount"));
		Assert.Equal("3", Text("bulletcounttxt"));
		Assert.Equal(4, Count<enemy>());
		Assert.Null(Shown("BulletMark"));
	}

	[Fact]
	public void ABodyShotTakesTheGunsDamage()
	{
		Play(1);
		StoreRecord.Damage_1 = 60;
		// Dragging down 0.8 aims at a body, as the green crosshair confirms. At 60 damage the
		// first hit leaves all five enemies and the second hit kills one.
		Drag(0, -0.8f);
		Tap<UIController>(u => u.FireButtonFunc());
		Run(1.5f);
		Assert.Equal(5, GameRecord.tolalEnemies);
		Tap<UIController>(u => u.FireButtonFunc());
		Run(1.5f);
		Assert.Equal(4, GameRecord.tolalEnemies);
	}

	[Theory]
	[InlineData(1, 0.5f)]
	[InlineData(2, 2.2f)]
	[InlineData(3, 0.2f)]
	[InlineData(4, 0.5f)]
	[InlineData(5, 2.3f)]
	public void EachGunWaitsItsCooldownBetweenShots(int gun, float delay)
	{
		Play(1);
		Tap<MyGuns>(g => g.SwitchGun(gun));
		Sound.sound.played.Clear();
		Tap<UIController>(u => u.FireButtonFunc());
		float ready = Time.time + delay;
		// Index 0 is padding, so gun numbers 1 to 5 pick the pistol, sniper, minigun, AK47 and
		// bazooka shot clips.
		AudioClip shot = new[] { null, Sound.PistolShoot, Sound.SniperShoot, Sound.MiniGunShoot, Sound.Ak47Shoot, Sound.BazukaShoot }[gun];
		Assert.Same(shot, Sound.sound.played[0]);
		Frame();
		// A second tap during the cooldown leaves FireButton at 1 until 0.1 s before the cooldown
		// ends. Another 0.2 s later, it is back to 0.
		Tap<UIController>(u => u.FireButtonFunc());
		while (Time.time < ready - 0.1f) Frame();
		Assert.Equal(1, GameRecord.FireButton);
		Run(0.2f);
		Assert.Equal(0, GameRecord.FireButton);
	}

	[Fact]
	public void AnEmptyClipReloadsAndRefillsAfterThreeSeconds()
	{
		Play(1);
		// Four shots 0.6 s apart, each past the pistol's 0.5 s cooldown, empty the 4-round clip.
		for (int i = 0; i < 4; i++) { Tap<UIController>(u => u.FireButtonFunc()); Run(0.6f); }
		Assert.Equal("0", Text("bulletcounttxt"));
		// A tap on the empty clip starts the Reload Mag animation and the pistol reload sound. At
		// 2.5 s the clip is still empty and firing is off. By 3.1 s it holds 4 again and firing is
		// back on.
		Tap<UIController>(u => u.FireButtonFunc());
		Assert.Equal("Reload Mag", Find<MyGuns>().GetComponent<Animator>().state);
		Assert.Same(Sound.PistolReload, Sound.sound.played.Last());
		Run(2.5f);
		Assert.Equal("0", Text("bulletcounttxt"));
		Assert.False(Hud.firebutton.interactable);
		Run(0.6f);
		Assert.Equal("4", Text("bulletcounttxt"));
		Assert.True(Hud.firebutton.interactable);
	}

	[Fact]
	public void AShotAtTheGroundLeavesAMarkForTwoSeconds()
	{
		Play(1);
		// Aiming far down hits the ground. A bullet and a mark appear, the mark is gone after 2.1
		// s, and no enemy is hit.
		Drag(0, -10);
		Tap<UIController>(u => u.FireButtonFunc());
		Assert.NotNull(Shown("BulletMark"));
		Assert.NotNull(Shown("Bullet"));
		Run(2.1f);
		Assert.Null(Shown("BulletMark"));
		Assert.Equal(5, GameRecord.tolalEnemies);
	}

	[Fact]
	public void TheSniperScopeFollowsTheZoomSlider()
	{
		Play(1);
		// Only the crosshair shows at the start.
		Assert.True(Shown("Crosshair") != null && Shown("Scope") == null);
		Tap<MyGuns>(g => g.SwitchGun(2));
		MyGuns sniper = Find<MyGuns>();
		Assert.Equal(2, sniper.index);
		// A field of view of 40 turns the scope on, hides the crosshair, sets isZoomed and turns
		// the gun camera off. At 59 all of these are back to normal.
		sniper.ZoomGameplaySlider.value = 40;
		Frame();
		Assert.True(sniper.bgZoom.gameObject.activeSelf && !sniper.crosshairImg.gameObject.activeSelf && GameRecord.isZoomed);
		Assert.Equal(40, sniper.FpsCamera.fieldOfView);
		Assert.False(sniper.GunCamera.enabled);
		sniper.ZoomGameplaySlider.value = 59;
		Frame();
		Assert.True(!sniper.bgZoom.gameObject.activeSelf && sniper.crosshairImg.gameObject.activeSelf && !GameRecord.isZoomed);
	}

	[Fact]
	public void SwitchingMovesToTheNextBoughtGunAndRoundToThePistol()
	{
		Play(1);
		// With only the pistol owned, switching stays on gun 1.
		Tap<UIController>(u => u.SwitchButtonFunc());
		Assert.Equal(1, GameRecord.SelectedGun);
		StoreRecord.sniperBought = StoreRecord.Ak47Bought = 1;
		StoreRecord.UnlockedWeapon = 5;
		GunController gc = Find<GunController>();
		// With the sniper and the AK47 bought and all weapons unlocked, switching skips the
		// unbought guns: 2, then 4, then back to 1. Exactly one entry of Guns 1 to 5 is active
		// each time.
		foreach (int gun in new[] { 2, 4, 1 })
		{
			Tap<UIController>(u => u.SwitchButtonFunc());
			Assert.Equal(gun, GameRecord.SelectedGun);
			Assert.Equal(gun, StoreRecord.EquipedGun);
			Assert.Equal(new[] { 1, 2, 3, 4, 5 }.Select(i => i == gun), new[] { 1, 2, 3, 4, 5 }.Select(i => gc.Guns[i].activeSelf));
		}
	}

	[Fact]
	public void TheCrosshairTurnsRedOnAHeadAndGreenOnABody()
	{
		Play(1);
		Image cross = Find<MyGuns>().crosshairImg;
		// All three colours keep alpha 0.8: red on a head at the starting aim, green on a body,
		// and white on the ground.
		Assert.Equal(new Color(1, 0, 0, 0.8f), cross.color);
		Drag(0, -0.8f);
		Assert.Equal(new Color(0, 1, 0, 0.8f), cross.color);
		Drag(0, -10);
		Assert.Equal(new Color(1, 1, 1, 0.8f), cross.color);
	}

	[Fact]
	public void ADragTurnsTheViewWithinThePositionsLimits()
	{
		Play(1);
		Transform player = Find<GunController>().transform;
		// A drag of 7 turns the view 15 degrees. A drag of 100, 100 is held at 30 degrees of yaw
		// and 340 (that is, -20) of pitch.
		Drag(7, 0);
		Assert.Equal(15, player.eulerAngles.y, 1);
		Drag(100, 100);
		Assert.Equal(30, player.eulerAngles.y, 1);
		Assert.Equal(340, player.eulerAngles.x, 1);
		// A touch starting at (1250, 360) leaves the yaw at 30.
		Engine.Touch(new Vector2(1250, 360), new Vector2(-100, 0));
		Frame();
		Assert.Equal(30, player.eulerAngles.y, 1);
		// Moving to position 2 allows the drag to reach 35 degrees.
		Tap<UIController>(u => u.button2());
		Drag(100, 0);
		Assert.Equal(35, player.eulerAngles.y, 1);
	}

	[Fact]
	public void InTheEditorTheMouseTurnsTheView()
	{
		Play(1);
		// In the editor, Mouse X turns the view only while Mouse0 is held. One unit of it gives 15
		// degrees.
		Application.platform = RuntimePlatform.WindowsEditor;
		Transform player = Find<GunController>().transform;
		Engine.Axis("Mouse X", 1);
		Frame();
		Assert.Equal(0, player.eulerAngles.y, 1);
		Engine.Hold("Mouse0");
		Engine.Axis("Mouse X", 1);
		Frame();
		Assert.Equal(15, player.eulerAngles.y, 1);
	}

	[Fact]
	public void PositionButtonsMoveThroughTheMissionsPositions()
	{
		// Level 6, mission 2, starts at position 3.
		Play(6, 2);
		GunController gc = Find<GunController>();
		UIController ui = Hud;
		Assert.Equal(3, GameRecord.Position);
		// Each step gives the button, the expected position and whether btn1 and btn2 stay
		// interactable. Position 5 turns btn2 off and position 3 turns btn1 off. The player's
		// transform must match the PlayerPosition field for that number, which is read by
		// reflection.
		foreach (var step in new[] { (2, 4, true, true), (2, 5, true, false), (1, 4, true, true), (1, 3, false, true) })
		{
			Tap<UIController>(u => { if (step.Item1 == 1) u.button1(); else u.button2(); });
			Assert.Equal(step.Item2, GameRecord.Position);
			Assert.Equal(((GameObject)typeof(GunController).GetField("PlayerPosition" + step.Item2).GetValue(gc)).transform.position, gc.transform.position);
			Assert.Equal((step.Item3, step.Item4), (ui.btn1.interactable, ui.btn2.interactable));
		}
		Play(1);
		// At level 1, position 2 is the last one: a second button2 stays there with btn2 off.
		Tap<UIController>(u => u.button2());
		Tap<UIController>(u => u.button2());
		Assert.Equal(2, GameRecord.Position);
		Assert.False(Hud.btn2.interactable);
	}

	[Fact]
	public void TheDownPostureBlocksFiringAndDamage()
	{
		Play(1);
		Transform player = Find<GunController>().transform;
		// Going down drops the player from 1.6 to 1.1, turns firing off and blocks decresehealth,
		// so health stays 100. Going up restores both.
		Tap<UIController>(u => u.btnDnfunc());
		Assert.False(Hud.firebutton.interactable);
		Assert.Equal(1.1f, player.position.y, 3);
		Tap<UIController>(u => u.decresehealth());
		Assert.Equal(100, Hud.Helth.value);
		Tap<UIController>(u => u.Btnupfunc());
		Assert.True(Hud.firebutton.interactable);
		Assert.Equal(1.6f, player.position.y, 3);
	}

	/// <summary>
	/// Armour 0 to 3 cut a hit to 1.75, 1.5, 1 and 0.5. decresehealth takes 15 plus that loss
	/// again. For armour 0, 98.25 - 15 - 1.75 = 81.5.
	/// </summary>
	[Theory]
	[InlineData(0, 98.25f)]
	[InlineData(1, 98.5f)]
	[InlineData(2, 99)]
	[InlineData(3, 99.5f)]
	public void HealthLossGoesByArmour(int armour, float left)
	{
		Play(1);
		StoreRecord.EquipedArmor = armour;
		Hud.DecreaseHealthfactor();
		Assert.Equal(left, Hud.Helth.value);
		Assert.True(Hud.blood.gameObject.activeSelf);
		Assert.Same(Sound.PlayerDamage, Sound.sound.played.Last());
		Hud.decresehealth();
		Assert.Equal(left - 15 - (100 - left), Hud.Helth.value, 3);
	}

	[Fact]
	public void TheMedkitComesAtHalfHealthWithMedkitsLeftAndRefills()
	{
		Play(1);
		// One hit from 51 drops health below half. The medkit button stays off until there are
		// medipacks. Using one refills health to 100, leaves 1 medipack and turns the button off.
		Hud.Helth.value = 51;
		Hud.DecreaseHealthfactor();
		Assert.False(Hud.medikitBtn.interactable);
		StoreRecord.CollectedMedipacks = 2;
		Hud.DecreaseHealthfactor();
		Assert.True(Hud.medikitBtn.interactable);
		Tap<UIController>(u => u.HelthButton());
		Assert.Equal(100, Hud.Helth.value);
		Assert.Equal(1, StoreRecord.CollectedMedipacks);
		Assert.False(Hud.medikitBtn.interactable);
		Assert.Equal("100%", Text("healthCount"));
	}

	[Fact]
	public void AtZeroHealthTheMissionFails()
	{
		Play(1);
		// A hit at 1 health fails the mission and shows MissionFailed and AwardPopUp. The video
		// count goes from 1 to 2, and the clock stops.
		Hud.Helth.value = 1;
		Tap<UIController>(u => u.DecreaseHealthfactor());
		Assert.True(GameRecord.gameFailed);
		Assert.NotNull(Shown("MissionFailed"));
		Assert.NotNull(Shown("AwardPopUp"));
		Assert.Equal(2, GameRecord.videoCounter);
		string clock = Text("timeRemaining_txt");
		Run(1.5f);
		Assert.Equal(clock, Text("timeRemaining_txt"));
	}

	[Fact]
	public void PauseShowsThePopupAndResumeGoesOn()
	{
		Play(1);
		// Pausing asks for a video and silences the music. Resume sets the Music pref and the
		// volume to 1, and the clock runs again.
		Assert.Contains("video asked for", Printed(() => Tap<UIController>(u => u.pauseButton())));
		Assert.True(GameRecord.gamePaused);
		Assert.NotNull(Shown("Pause"));
		Assert.Equal(0, Sound.bgMusic.volume);
		Tap<PauseMenu>(p => p.ResumeButton());
		Assert.False(GameRecord.gamePaused);
		Assert.Null(Shown("Pause"));
		Assert.Equal((1, 1f), (PlayerPrefs.GetInt("Music"), Sound.bgMusic.volume));
		string clock = Text("timeRemaining_txt");
		Run(1.5f);
		Assert.NotEqual(clock, Text("timeRemaining_txt"));
	}

	[Theory]
	[InlineData("Replay", 1)]
	[InlineData("HomeButton", 0)]
	public void PauseReplayReloadsAndHomeGoesToTheMenu(string button, int scene)
	{
		Play(2);
		Tap<UIController>(u => u.pauseButton());
		// Each button causes exactly one scene load and clears gamePaused and gameStarts. Replay
		// reloads scene 1 onto the objective, and HomeButton loads scene 0 onto the main menu.
		int loads = Engine.Loads;
		Tap<PauseMenu>(p => typeof(PauseMenu).GetMethod(button).Invoke(p, null));
		Assert.Equal(loads + 1, Engine.Loads);
		Assert.Equal(scene, Application.loadedLevel);
		Assert.False(GameRecord.gamePaused || GameRecord.gameStarts);
		Assert.NotNull(Shown(scene == 1 ? "Objective" : "MainMenu"));
	}

	[Fact]
	public void MissionCompleteUnlocksTheNextLevelAndAWeaponAndPays()
	{
		Play(1);
		// Completing level 1 opens level 2, unlocks weapon 2 and moves WeaponUnLockLevel from 2 to
		// 4. The 300 coins, 5 gold and 1 XP reward take the records from 100, 1 and 0 to 400, 6
		// and 1. It shows the first of both star pairs and plays the completion sound.
		Tap<UIController>(u => u.MissionCompleted());
		MissionComplete m = Find<MissionComplete>();
		Assert.Equal(2, GameRecord.OpenedLevel);
		Assert.Equal(2, StoreRecord.UnlockedWeapon);
		Assert.Equal(4, StoreRecord.WeaponUnLockLevel);
		Assert.Equal(new[] { "300", "5", "1" }, new[] { m.money.text, m.gold.text, m.xp.text });
		Assert.Equal(new[] { 400, 6, 1 }, new[] { GameRecord.CollectedCoins, StoreRecord.CollectedGold, GameRecord.CalculatedXp });
		Assert.True(m.star1_1.gameObject.activeSelf && m.star2_1.gameObject.activeSelf);
		Assert.False(m.star1_2.gameObject.activeSelf || m.star2_2.gameObject.activeSelf);
		Assert.Same(Sound.MissionCompleteSound, Sound.sound.played.Last());
	}

	[Fact]
	public void MissionCompleteLateAndHurtGivesOnlyCoinsAndAReplayUnlocksNothing()
	{
		Play(11, 3);
		// Level 12 is already open, so nothing unlocks. Finishing late with 40 health pays only
		// 900 coins (100 + 900 = 1000) and shows the second star of each pair. Intimecompleted is
		// true afterwards.
		GameRecord.OpenedLevel = 12;
		GameRecord.Intimecompleted = false;
		Hud.Helth.value = 40;
		Frame();
		Tap<UIController>(u => u.MissionCompleted());
		MissionComplete m = Find<MissionComplete>();
		Assert.Equal(12, GameRecord.OpenedLevel);
		Assert.Equal(new[] { "900", "0", "0" }, new[] { m.money.text, m.gold.text, m.xp.text });
		Assert.True(m.star1_2.gameObject.activeSelf && m.star2_2.gameObject.activeSelf);
		Assert.True(GameRecord.Intimecompleted);
		Assert.Equal(1000, GameRecord.CollectedCoins);
	}

	/// <summary>
	/// Next moves to the following level and mission but holds at level 15, mission 3. Replay keeps
	/// both, and Home goes to scene 0. gameCompleted is false in every case.
	/// </summary>
	[Theory]
	[InlineData(5, 1, "Next", 6, 2, 1)]
	[InlineData(15, 3, "Next", 15, 3, 1)]
	[InlineData(4, 1, "Replay", 4, 1, 1)]
	[InlineData(4, 1, "Home", 4, 1, 0)]
	public void MissionCompleteNextMovesOnReplayRepeatsHomeLeaves(int level, int mission, string button, int nextLevel, int nextMission, int scene)
	{
		Play(level, mission);
		Tap<UIController>(u => u.MissionCompleted());
		Tap<MissionComplete>(m => typeof(MissionComplete).GetMethod(button).Invoke(m, null));
		Assert.Equal((nextLevel, nextMission, scene), (GameRecord.SelectedLevel, GameRecord.SelectedMission, Application.loadedLevel));
		Assert.False(GameRecord.gameCompleted);
	}

	[Theory]
	[InlineData("Replay", 1, "Objective")]
	[InlineData("Home", 0, "MainMenu")]
	[InlineData("Store", 0, "Guns")]
	public void MissionFailedReplaysOrGoesHomeOrToTheStore(string button, int scene, string screen)
	{
		Play(3);
		Hud.Helth.value = 1;
		Tap<UIController>(u => u.DecreaseHealthfactor());
		// Every button clears gameFailed and storeFlag and resets the enemy count to 15 for level
		// 3. Store lands on scene 0 showing Guns.
		Tap<MissionFailed>(m => typeof(MissionFailed).GetMethod(button).Invoke(m, null));
		Assert.Equal(scene, Application.loadedLevel);
		Assert.NotNull(Shown(screen));
		Assert.False(GameRecord.gameFailed || GameRecord.storeFlag);
		Assert.Equal(15, GameRecord.tolalEnemies);
	}
}
