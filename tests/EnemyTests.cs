/*
 * xUnit checks of the enemy side of play. Each test starts a level through the statically imported
 * Game helpers, advances simulated seconds with Run, and acts as a player would, with taps, drags
 * and head shots. Results are read from the tolalEnemies counter in GameRecord, the live enemy
 * components, the shown objects, the played sounds, the printed output and the health bar's value.
 * A held object that has been destroyed stays a live reference and only compares equal to null
 * through UnityEngine.Object's own == operator. So removals of held objects are checked with ==
 * null inside Assert.True.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;
using Object = UnityEngine.Object;

public class EnemyTests
{
	/// <summary>
	/// Counts live soldiers of one enemytype; the paratrooper test treats type 1 as the ones that
	/// drop with a Rigidbody, and type 0 as the ground soldiers.
	/// </summary>
	static int Soldiers(int type) { return Object.FindObjectsOfType<enemy>().Count(e => e.enemytype == type); }
	static EnemyController Enemies { get { return Find<EnemyController>(); } }
	static float Health { get { return Find<UIController>().Helth.value; } }

	/// <summary>Head shots on every soldier standing, as the bullets would land them.</summary>
	static void KillAll()
	{
		foreach (enemy e in Object.FindObjectsOfType<enemy>()) Head(e).HeadShot();
		// A soldier is still counted 1.1 s after its head shot and gone by 1.4 s, so 1.5 s lets
		// every death end before the caller counts.
		Run(1.5f);
	}

	/// <summary>
	/// Each row gives the remaining count and the live soldiers of each type after Play. For
	/// example, level 13 expects 91 left, 3 soldiers, 2 paratroopers, and both the helicopter and
	/// the tank on. Flames are expected on unless the level is a multiple of 3; 13 % 3 is 1, so all
	/// four rows expect them on.
	/// </summary>
	[Theory]
	[InlineData(1, 5, 5, 0, false, false)]
	[InlineData(4, 20, 3, 2, false, false)]
	[InlineData(8, 48, 3, 2, true, false)]
	[InlineData(13, 91, 3, 2, true, true)]
	public void EnemiesComeByLevelBand(int level, int total, int soldiers, int paratroopers, bool heli, bool tank)
	{
		Play(level);
		Assert.Equal(total, GameRecord.tolalEnemies);
		Assert.Equal((soldiers, paratroopers), (Soldiers(0), Soldiers(1)));
		Assert.Equal((heli, tank), (Enemies.halicoptor.activeSelf, Enemies.tanker.activeSelf));
		Assert.Equal(level % 3 != 0, Enemies.flameEffects.activeSelf);
	}

	/// <summary>Turns the view onto each soldier's head by drags, as a player does, and fires; an empty clip reloads first.</summary>
	static void ShootAll()
	{
		Transform player = Find<GunController>().transform;
		foreach (enemy e in Object.FindObjectsOfType<enemy>())
		{
			Vector3 to = Head(e).transform.position - player.position;
			// Yaw comes from Atan2 of x over z and pitch from the height over the flat distance,
			// both turned from radians to degrees.
			double yaw = Math.Atan2(to.x, to.z) * 180 / Math.PI, pitch = Math.Atan2(to.y, Math.Sqrt(to.x * to.x + to.z * to.z)) * 180 / Math.PI;
			// Signed maps the current angles into -180..180, so the turn is the short way round.
			// Pitch is added rather than subtracted because a positive x euler angle tilts the
			// view down. Both are scaled by 7/15, as every aimed drag in these tests is.
			Drag((float)(yaw - Signed(player.eulerAngles.y)) * 7 / 15, (float)(pitch + Signed(player.eulerAngles.x)) * 7 / 15);
			// A counter reading "0" means the first tap only reloads, so the test waits 3.1 s
			// before the tap that fires.
			if (Text("bulletcounttxt") == "0") { Tap<UIController>(u => u.FireButtonFunc()); Run(3.1f); }
			Tap<UIController>(u => u.FireButtonFunc());
			Run(0.6f);
		}
		Run(1);
	}

	/// <summary>
	/// For example, 350 becomes -10 and 90 stays 90.
	/// </summary>
	static double Signed(float angle) { return angle > 180 ? angle - 360 : angle; }

	[Fact]
	public void ANewWaveComesAtTheBandsMultipleAndAimedShotsWinBoth()
	{
		Play(2);
		Assert.Equal(5, Count<enemy>());
		ShootAll();
		// After the first five fall, five stand again and the remaining count still reads 5, so a
		// new wave has replaced them rather than the level ending.
		Assert.Equal(5, GameRecord.tolalEnemies);
		Assert.Equal(5, Count<enemy>());
		Tap<UIController>(u => u.button2());
		ShootAll();
		Assert.Equal(0, Count<enemy>());
		Assert.NotNull(Shown("MissionCompleted"));
	}

	[Fact]
	public void ASoldierHitTwiceInOneFrameDiesOnceWhenItsDeathClipEnds()
	{
		Play(1);
		enemy e = Find<enemy>();
		Head(e).HeadShot();
		// Two head shots in the same frame must still cost only one enemy; the count stays 5 at
		// 1.1 s and both counters read 4 by 1.4 s.
		Head(e).HeadShot();
		Run(1.1f);
		Assert.Equal(5, Count<enemy>());
		Run(0.3f);
		Assert.Equal((4, 4), (Count<enemy>(), GameRecord.tolalEnemies));
	}

	[Fact]
	public void FromLevelFourTheSecondAndThirdWavesBringParatroopers()
	{
		Play(4);
		KillAll();
		// Each wave of five lowers the remaining count from 20 to 15 and then to 10, and each new
		// wave again holds 3 soldiers and 2 paratroopers.
		Assert.Equal(15, GameRecord.tolalEnemies);
		Assert.Equal((3, 2), (Soldiers(0), Soldiers(1)));
		KillAll();
		Assert.Equal(10, GameRecord.tolalEnemies);
		Assert.Equal((3, 2), (Soldiers(0), Soldiers(1)));
	}

	[Fact]
	public void TheHelicopterAndTankTakeDamageAndDie()
	{
		Play(13);
		// Nineteen hits of 5 total 95 and leave the helicopter up; the twentieth brings it to 100
		// and switches it off. The tank needs 99 plus 1 in the same way. The two kills take 91
		// down to 89, and one wave of five takes it on to 84.
		for (int i = 0; i < 19; i++) Enemies.receiveDamageforHelicop(5);
		Assert.True(Enemies.halicoptor.activeSelf);
		Enemies.receiveDamageforHelicop(5);
		Assert.False(Enemies.halicoptor.activeSelf);
		Enemies.receiveDamageforTank(99);
		Assert.True(Enemies.tanker.activeSelf);
		Enemies.receiveDamageforTank(1);
		Assert.False(Enemies.tanker.activeSelf);
		Assert.Equal(89, GameRecord.tolalEnemies);
		KillAll();
		Assert.Equal(84, GameRecord.tolalEnemies);
		Assert.Equal(5, Count<enemy>());
	}

	[Fact]
	public void SoldiersFireAtThePlayerAfterFiveToTenSecondsOfPlay()
	{
		Fresh();
		Load("PlayGame");
		// No shots land in 11 s before the objective is tapped. After the tap, health is untouched
		// at 4.5 s and lower by 10.5 s, which brackets the five to ten seconds in the test's name.
		Run(11);
		Assert.Equal(100, Health);
		Tap<Objective>(o => o.tapButton());
		Sound.sound.played.Clear();
		Run(4.5f);
		Assert.Equal(100, Health);
		Run(6);
		Assert.True(Health < 100);
		Assert.Contains(Sound.EnemyFiring, Sound.sound.played);
	}

	[Fact]
	public void AParatrooperGlidesDownAndLands()
	{
		Play(4);
		enemy p = Object.FindObjectsOfType<enemy>().First(e => e.enemytype == 1);
		Assert.True(p.transform.position.y >= 9.5f);
		Assert.NotNull(p.GetComponent<Rigidbody>());
		Run(5);
		Assert.InRange(p.transform.position.y, 0, 0.9f);
		Assert.Null(p.GetComponent<Rigidbody>());
		Assert.Null(p.GetComponent<CapsuleCollider>());
		Run(1.1f);
		// The parachute is gone between 5 s and 6.1 s after the start, once the landing has
		// removed the Rigidbody and the capsule collider.
		Assert.True(p._parashoot == null);
	}

	[Fact]
	public void TheTankDrivesFiresARocketThatHurtsAndABazookaKillsIt()
	{
		Play(13);
		// Armour 3 is set before any hit; with it, the helicopter test expects the same 15.5 to 18
		// loss per hit.
		StoreRecord.EquipedArmor = 3;
		// The helicopter is switched off, so every loss of health in this test comes from the
		// tank.
		Enemies.halicoptor.SetActive(false);
		Tank tank = Enemies.tanker.GetComponent<Tank>();
		Run(8);
		Assert.Equal(tank.TankWaypoint.transform.position, tank.transform.position);
		Assert.Null(Shown("Rocket"));
		// The tank has reached its waypoint by 8 s. The rocket appears between 8 s and 20.5 s and
		// is gone by 25.5 s, by which time it has cost health.
		Run(12.5f);
		Assert.NotNull(Shown("Rocket"));
		Assert.Contains(Sound.TankFiring, Sound.sound.played);
		float before = Health;
		Run(5);
		Assert.Null(Shown("Rocket"));
		Assert.InRange(before - Health, 15.5f, 18);
		Drag(20.56f * 7 / 15, -1.47f * 7 / 15);
		Tap<MyGuns>(g => g.SwitchGun(5));
		int left = GameRecord.tolalEnemies;
		Tap<UIController>(u => u.FireButtonFunc());
		Run(0.5f);
		// Gun 5 is fired at the tank, which still stands 0.5 s after the shot and is off by 1.2 s,
		// costing the remaining count one.
		Assert.True(tank.gameObject.activeSelf);
		Run(0.7f);
		Assert.False(tank.gameObject.activeSelf);
		Assert.Equal(left - 1, GameRecord.tolalEnemies);
	}

	[Fact]
	public void TheHelicopterFliesInFiresAfterTwentySecondsAndAHitCostsItFive()
	{
		Play(8);
		HeliCopter heli = Enemies.halicoptor.GetComponent<HeliCopter>();
		Quaternion rotor = heli.upperRooter.transform.rotation;
		Run(5);
		Assert.Equal(heli.Helicopterwaypoint.transform.position, heli.transform.position);
		Assert.False(GameRecord.HeliFlag);
		// The rotor's rotation must have changed while the helicopter flew to its waypoint within
		// 5 s.
		Assert.NotEqual(rotor.y, heli.upperRooter.transform.rotation.y);
		StoreRecord.EquipedArmor = 3;
		Sound.sound.played.Clear();
		Run(14.5f);
		Assert.DoesNotContain(Sound.HelicopterFiring, Sound.sound.played);
		float before = Health;
		Run(1);
		Assert.Contains(Sound.HelicopterFiring, Sound.sound.played);
		Assert.InRange(before - Health, 15.5f, 18);
		Run(19);
		// The first shot falls between 19.5 s and 20.5 s. By 39.5 s there is still only one, and
		// by 40.5 s there are two, about twenty seconds apart.
		Assert.Single(Sound.sound.played, Sound.HelicopterFiring);
		Run(1);
		Assert.Equal(2, Sound.sound.played.Count(c => c == Sound.HelicopterFiring));
		Drag(-14.04f * 7 / 15, 11.51f * 7 / 15);
		// One hit from full health is expected to print 95 remaining, so a hit costs 5.
		Assert.Contains("Helim health remaining95", Printed(() => { Tap<UIController>(u => u.FireButtonFunc()); Frame(); }));
	}

	/// <summary>A copy of the bullet cam given its points, then switched on, as a launcher does with a prefab's copy.</summary>
	static Follow Launch(Vector3 from, Vector3 to)
	{
		// The copy, not the scene's own bullet cam, is aimed and switched on; both points are set
		// before enabled, so the first frame sees them.
		Follow cam = (Follow)Object.Instantiate(Find<Follow>(), from, Quaternion.identity);
		cam.StartPoint(from);
		cam.HitPoint(to);
		cam.enabled = true;
		return cam;
	}

	[Fact]
	public void TheBulletCamSlowsPastAQuarterOfItsPathKillsThePartItHitsAndBringsTheAimBack()
	{
		Play(1);
		Camera fps = Find<GunController>().FPScamera;
		fps.enabled = false;
		// The second soldier's head is the target; the first body part found must survive, proving
		// the kill is limited to the part that was hit.
		EnemyBodyParts first = Find<EnemyBodyParts>(), hit = Head(Object.FindObjectsOfType<enemy>()[1]);
		Follow cam = Launch(hit.transform.position + new Vector3(0, 0, 20), hit.transform.position);
		Run(0.3f);
		Assert.Equal(1.5f, Time.timeScale);
		Run(0.7f);
		Assert.True(cam == null);
		Assert.True(fps.enabled);
		Assert.Equal(0, GameRecord.AimInvoker);
		Run(1.5f);
		Assert.True(hit == null);
		Assert.False(first == null);
		// A second cam aimed at an empty point must kill nothing: the count stays 4 from the first
		// shot.
		Launch(new Vector3(0, 1.6f, 0), new Vector3(0, 0, 10));
		Run(2);
		Assert.Equal(4, GameRecord.tolalEnemies);
	}

	[Fact]
	public void TheBazookaRocketFliesToItsPointAndIsRemoved()
	{
		Play(1);
		MoveBazukaRocket rocket = Find<MoveBazukaRocket>();
		// Aimed 2 units ahead, the rocket is still shown at 1.5 s and gone by 2.2 s.
		rocket.HitPoint(rocket.transform.position + new Vector3(0, 0, 2));
		Run(1.5f);
		Assert.NotNull(Shown("BazukaRocket"));
		Run(0.7f);
		Assert.Null(Shown("BazukaRocket"));
	}
}
