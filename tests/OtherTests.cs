/*
 * Exercises menus, level progression, sound, ads, cameras, movement and the saved records through
 * the static Game helpers. Each test starts from Fresh(), Menu() or Play(n) and then drives
 * components with Tap, Key, Frame and Run. It then asserts on GameRecord, StoreRecord, PlayerPrefs
 * or the loaded scene. The records and the single soundManager are shared between tests, so a test
 * that changes global state such as mute or the backface flag sets it back before it ends.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class OtherTests
{
	[Fact]
	public void Scene02PutsGamePlayUnderCanvasAndResetWipesProgress()
	{
		Fresh();
		Load("Scene02");
		// GamePlay has to sit directly under the object named Canvas. ResetGame must then bring
		// coins from 500 back to 100, the same value a new player starts with in
		// ANewPlayerStartsWithTheDefaults.
		Assert.Equal("Canvas", Shown("GamePlay").transform.parent.name);
		GameRecord.CollectedCoins = 500;
		Tap<MainMenuScene02>(m => m.ResetGame());
		Assert.Equal(100, GameRecord.CollectedCoins);
	}

	/// <summary>
	/// Each row gives the selected level, opened level and mission before completion, then the
	/// expected level, opened level, mission and unlocked weapon. Level 2 moves to 3 and unlocks
	/// weapon 2. Level 4 jumps to 6 in mission 2. When the opened level is already past the one
	/// played, it stays put and no weapon is unlocked. Level 15 in mission 3 stays where it is.
	/// </summary>
	[Theory]
	[InlineData(2, 2, 1, 3, 3, 1, 2)]
	[InlineData(4, 4, 1, 6, 6, 2, 2)]
	[InlineData(2, 5, 1, 3, 5, 1, 1)]
	[InlineData(4, 7, 1, 5, 7, 2, 1)]
	[InlineData(15, 15, 3, 15, 15, 3, 1)]
	public void UpdateLevelRecordUnlocksAndMovesOn(int level, int opened, int mission, int nextLevel, int nextOpened, int nextMission, int weapons)
	{
		Fresh();
		Load("Scene02");
		GameRecord.SelectedLevel = level;
		GameRecord.OpenedLevel = opened;
		GameRecord.SelectedMission = mission;
		Tap<Scene02levelCompleted>(s => s.UpdateLevelRecord());
		Assert.Equal((nextLevel, nextOpened, nextMission, weapons),
			(GameRecord.SelectedLevel, GameRecord.OpenedLevel, GameRecord.SelectedMission, StoreRecord.UnlockedWeapon));
	}

	[Fact]
	public void Scene02BackGoesToTheMenuAtLevelOne()
	{
		Fresh();
		Load("Scene02");
		GameRecord.SelectedLevel = 7;
		Tap<Scene02levelCompleted>(s => s.BackButton());
		// Scene index 0 is the menu. Going back also resets the selected level from 7 to 1.
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, GameRecord.SelectedLevel);
	}

	[Fact]
	public void TheLoadersPrintTheLevelsAndEveryPositionsLimits()
	{
		// Printed collects the output of Play(3). Level -3 is followed by its mission line and
		// level -4 is not. Levels -1 and -8 are each followed by a second limit pair instead.
		string printed = Printed(() => Play(3));
		Assert.Contains("Level -3  (-30,30)\nMission 1, level 3: eliminate 15 enemies", printed);
		Assert.DoesNotContain("Level -4  (-30,30)\nMission", printed);
		Assert.Contains("Level -1  (-30,30)\n(-20,20)", printed);
		Assert.Contains("Level -8  (-40,40)\n(-20,20)", printed);
	}

	[Fact]
	public void OneSoundManagerIsKeptAcrossLoads()
	{
		Menu();
		soundManager kept = Sound;
		Load("PlayGame");
		Load("Scene01");
		// The soundManager taken from the menu must still be the only one after two more scene
		// loads, and it must be the same object.
		Assert.Equal(1, Count<soundManager>());
		Assert.Same(kept, Sound);
	}

	[Fact]
	public void ClicksPlayAtAQuarterUnlessSoundIsOffAndMusicFollowsItsPref()
	{
		Menu();
		// Clearing the played list makes index 0 the button click.
		Sound.sound.played.Clear();
		Sound.PlayBtnSound();
		Assert.Equal(0.25f, Sound.sound.volume);
		Assert.Same(Sound.btnPressed, Sound.sound.played[0]);
		// With the Sound pref at 0, a click only prints "Sound off", so the played list still
		// holds just the first click.
		PlayerPrefs.SetInt("Sound", 0);
		Assert.Contains("Sound off", Printed(() => Sound.PlayBtnSound()));
		Assert.Single(Sound.sound.played);
		// The Music pref at 0 silences the background music when BgMusic runs.
		PlayerPrefs.SetInt("Music", 0);
		Sound.BgMusic();
		Assert.Equal(0, Sound.bgMusic.volume);
	}

	[Fact]
	public void AnEnemysDeathPlaysItsClipAtFullVolume()
	{
		Play(1);
		Sound.sound.played.Clear();
		// The first shot at level 1 kills an enemy (see AHeadShotKillsAndSpendsABullet). The death
		// clip is the last one played and runs at volume 1, and EnemyFiringFunc brings the volume
		// back to 0.25.
		Tap<UIController>(u => u.FireButtonFunc());
		Assert.Same(Sound.EnemydieSound, Sound.sound.played[Sound.sound.played.Count - 1]);
		Assert.Equal(1, Sound.sound.volume);
		Sound.EnemyFiringFunc();
		Assert.Equal(0.25f, Sound.sound.volume);
	}

	[Fact]
	public void SoundTogglesFlipTheTestPrefItsSpriteAndTheEffectsMute()
	{
		Menu();
		Tap<MainMenuUI>(m => m.SettingButton());
		SoundCheck music = Find<SoundCheck>();
		clickCheck click = Find<clickCheck>();
		Assert.False(Sound.sound.mute);
		// The two toggles share the Test pref. SoundCheck writes 0 and shows its off sprite. The
		// first clickCheck press writes 1 and shows on without muting. The second clickCheck press
		// mutes and shows off. SoundCheck's second press shows on again.
		Tap<SoundCheck>(s => s.BtnClick());
		Assert.Equal(0, PlayerPrefs.GetInt("Test"));
		Assert.Same(music.sound_off, music.thisBtn.GetComponent<Image>().sprite);
		Tap<clickCheck>(c => c.BtnClick());
		Assert.Equal(1, PlayerPrefs.GetInt("Test"));
		Assert.Same(click.sound_on, click.thisBtn.GetComponent<Image>().sprite);
		Assert.False(Sound.sound.mute);
		Tap<clickCheck>(c => c.BtnClick());
		Assert.True(Sound.sound.mute);
		Assert.Same(click.sound_off, click.thisBtn.GetComponent<Image>().sprite);
		Tap<SoundCheck>(s => s.BtnClick());
		Assert.Same(music.sound_on, music.thisBtn.GetComponent<Image>().sprite);
		// Mute is cleared so the shared soundManager is not left muted.
		Sound.sound.mute = false;
	}

	[Fact]
	public void AdsAreAskedOfGpaAndThePopupsClose()
	{
		Menu();
		Assert.Contains("interstitial asked for", Printed(() => Tap<BtnClick>(b => b.BtnPressed())));
		// Tested with == rather than Assert.Null, so a destroyed Unity object counts as null. The
		// same applies to the award popup after either of its buttons.
		Assert.True(Open("RateUsPopUp") == null);
		Play(1);
		GameObject award = Open("AwardPopUp", "GamePlayUICanvas");
		Assert.Contains("rewarded video asked for", Printed(() => Tap<AwardPopUp>(a => a.watchButton())));
		Assert.True(award == null);
		award = Open("AwardPopUp", "GamePlayUICanvas");
		Tap<AwardPopUp>(a => a.NoButton());
		Assert.True(award == null);
	}

	[Fact]
	public void TheBoatBobsWithinAFifthOfAUnit()
	{
		Fresh();
		Load("PlayGame");
		Transform boat = Find<Boat>().transform;
		float low = 1, high = -1;
		// Low starts at 1 and high at -1, so the first of the 200 frames replaces both. The boat
		// must reach between 0.15 and 0.2 above and below zero.
		for (int i = 0; i < 200; i++) { Frame(); low = Mathf.Min(low, boat.position.y); high = System.Math.Max(high, boat.position.y); }
		Assert.InRange(low, -0.2f, -0.15f);
		Assert.InRange(high, 0.15f, 0.2f);
	}

	[Fact]
	public void RotateButtonTurnsItsRings()
	{
		Menu();
		Tap<MainMenuUI>(m => m.playbutton());
		RotateButton r = Find<RotateButton>();
		float a = r.circle1.transform.eulerAngles.z, b = r.circle2.transform.eulerAngles.z;
		Run(0.5f);
		// Adding 360 and taking the remainder keeps each difference in 0 to 360 across the wrap.
		// After 0.5 s circle1 has turned about 75 degrees one way and circle2 about 50 degrees the
		// other way.
		Assert.InRange((r.circle1.transform.eulerAngles.z - a + 360) % 360, 70, 80);
		Assert.InRange((b - r.circle2.transform.eulerAngles.z + 360) % 360, 45, 55);
	}

	[Fact]
	public void SmoothFollowTrailsItsTarget()
	{
		Fresh();
		Load("PlayGame");
		Run(6);
		Transform cam = Find<SmoothFollow>().transform, boat = Find<Boat>().transform;
		Vector3 d = boat.position - cam.position;
		// After 6 s the camera sits 10 units from the boat horizontally and 4.5 to 5.5 units above
		// it, and faces it within 0.01.
		Assert.Equal(10, new Vector2(d.x, d.z).magnitude, 1);
		Assert.InRange(-d.y, 4.5f, 5.5f);
		Assert.True(Vector3.Distance(cam.forward, d.normalized) < 0.01f);
	}

	[Fact]
	public void TempCameraMoveMovesOnWasdAndTurnsOnTheArrows()
	{
		Fresh();
		Load("PlayGame");
		Transform cam = Find<TempCameraMove>().transform;
		Vector3 start = cam.position;
		Key("w");
		// Each key moves by 200/30, about 6.667 units. The arrows turn by 40/30, about 1.333
		// degrees. UpArrow lowers the x angle, so it wraps to about 358.667.
		Assert.Equal(start.z + 200 / 30f, cam.position.z, 3);
		Key("a");
		Assert.Equal(start.x - 200 / 30f, cam.position.x, 3);
		Key("UpArrow");
		Assert.Equal(360 - 40 / 30f, cam.eulerAngles.x, 2);
		Key("RightArrow");
		Assert.Equal(40 / 30f, cam.eulerAngles.y, 2);
	}

	[Fact]
	public void AWayPointWalkerWalksOnlyWhenToldToGo()
	{
		Fresh();
		Load("PlayGame");
		WayPoint w = Find<WayPoint>();
		Vector3 start = w.transform.position;
		// The walker stays at its start until invokeFlag is called. Eight seconds later it must be
		// within MinDist of one of its waypoints.
		Run(1);
		Assert.Equal(start, w.transform.position);
		w.invokeFlag();
		Run(8);
		Assert.Contains(w.WayPoints, p => Vector3.Distance(p.transform.position, w.transform.position) <= w.MinDist);
	}

	[Fact]
	public void MoveObjectsCoroutinesEndOnTheirTargets()
	{
		Fresh();
		Load("PlayGame");
		Transform t = Find<Boat>().transform;
		// Boat is disabled so its bobbing does not move the transform while the coroutines run.
		t.GetComponent<Boat>().enabled = false;
		Vector3 end = t.position + new Vector3(4, 0, 0);
		MoveObject.use.StartCoroutine(MoveObject.use.TranslateTo(t, end, 1, MoveObject.MoveType.Time));
		Run(0.5f);
		// Halfway through the 1 s move, x must be between 1 and 3 units short of the end. After
		// 1.1 s it must be exactly on the end.
		Assert.InRange(t.position.x, end.x - 3, end.x - 1);
		Run(0.6f);
		Assert.Equal(end, t.position);
		MoveObject.use.StartCoroutine(MoveObject.use.Rotation(t, new Vector3(0, 90, 0), 1));
		Run(1.1f);
		Assert.Equal(90, t.eulerAngles.y, 2);
	}

	[Fact]
	public void AnimatorFunctionalitySetsFireOnFire1()
	{
		Play(1);
		// Gun 2 is the sniper. Fire1 sets the Fire bool for one frame, and the next frame clears
		// it.
		Tap<MyGuns>(g => g.SwitchGun(2));
		Animator anim = Find<AnimatorFunctionality>().GetComponent<Animator>();
		Key("Fire1");
		Assert.True(anim.GetBool("Fire"));
		Frame();
		Assert.False(anim.GetBool("Fire"));
	}

	[Fact]
	public void ReflectionCameraRendersIntoTheMirrorAndRestoresTheBackfaceFlag()
	{
		Fresh();
		Load("PlayGame");
		Camera mirror = Find<ReflectionCameraControl>().GetComponent<Camera>();
		Assert.Same(MirrorReflection.m_ReflectionTexture, mirror.targetTexture);
		// While the mirror camera is enabled, a frame leaves revertBackfacing false even after it
		// was set true. Once the camera is disabled, the flag stays as set. The last line clears
		// it for later tests.
		GL.SetRevertBackfacing(true);
		Frame();
		Assert.False(GL.revertBackfacing);
		mirror.enabled = false;
		GL.SetRevertBackfacing(true);
		Frame();
		Assert.True(GL.revertBackfacing);
		GL.SetRevertBackfacing(false);
	}

	[Fact]
	public void SavedRecordsDropWritesOutOfBounds()
	{
		Fresh();
		// Each record gets a valid write followed by an out-of-range one, and the out-of-range
		// write leaves the earlier value. For example, videoCounter keeps 4 when 5 is written. The
		// levels keep 15 when 16 is written and ReloadButton keeps 1 when 2 is written. Coins stay
		// at 100 after -5, EquipedGun stays 1 after 6, medipacks stay 0 after -1, and Health stays
		// 1 after -1.
		GameRecord.videoCounter = 4;
		GameRecord.SelectedLevel = GameRecord.OpenedLevel = GameRecord.LevelInvoked = 15;
		GameRecord.CollectedCoins = -5;
		GameRecord.videoCounter = 5;
		GameRecord.SelectedLevel = GameRecord.OpenedLevel = GameRecord.LevelInvoked = 16;
		GameRecord.ReloadButton = 1;
		GameRecord.ReloadButton = 2;
		GameRecord.Health = -1;
		StoreRecord.EquipedGun = 6;
		StoreRecord.CollectedMedipacks = -1;
		Assert.Equal(new[] { 100, 4, 15, 15, 15, 1, 1, 0 }, new[] { GameRecord.CollectedCoins, GameRecord.videoCounter, GameRecord.SelectedLevel,
			GameRecord.OpenedLevel, GameRecord.LevelInvoked, GameRecord.ReloadButton, StoreRecord.EquipedGun, StoreRecord.CollectedMedipacks });
		Assert.Equal(1, GameRecord.Health);
	}

	[Fact]
	public void ANewPlayerStartsWithTheDefaults()
	{
		Fresh();
		// After Fresh() every record holds its starting value: 100 coins, 1 gold, no XP, level,
		// opened level and mission 1, pistol equipped and unlocked, weapon unlock level 2, no
		// armour and no medipacks.
		Assert.Equal(new[] { 100, 1, 0, 1, 1, 1, 1, 1, 2, 0, 0 }, new[] { GameRecord.CollectedCoins, StoreRecord.CollectedGold, GameRecord.CalculatedXp,
			GameRecord.SelectedLevel, GameRecord.OpenedLevel, GameRecord.SelectedMission, StoreRecord.EquipedGun, StoreRecord.UnlockedWeapon,
			StoreRecord.WeaponUnLockLevel, StoreRecord.EquipedArmor, StoreRecord.CollectedMedipacks });
		Assert.Equal(new[] { 10f, 4f, 1f }, new[] { StoreRecord.Damage_1, StoreRecord.Clipsize_1, GameRecord.Health });
	}
}
