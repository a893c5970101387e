/*
 * Tests props, hazards and pickups in the first level through the game controller and the live
 * objects the host tracks. StartLevel loads level 1 from a first-run save with top scores at 1000.
 * FireAt puts a target on the crosshair, fires, and waits at most 60 frames for the target to be
 * gone or for a given condition. Count tallies live objects that hold a given component. Tests
 * that need the blood balloon wait 701 frames before looking it up.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PartsTests : GameTest
{
	static GameControllerMaster StartLevel()
	{
		FirstRun();
		for (int i = 1; i <= 5; i++) PlayerPrefs.SetInt("TopScore" + i, 1000);
		Load(HashIDs.FirstLevelSceneNumber);
		Frames(2);
		return Find<GameControllerMaster>("GameController");
	}

	static Vector3 Crosshair { get { return Find<CameraControlScriptNew>("MainCamera").cameraLookOut; } }

	/// <summary>Puts the target where the crosshair points, fires, and waits until it is hit.</summary>
	static void FireAt(GameObject target, Vector3 offset, System.Func<bool> hit = null)
	{
		target.transform.position = Crosshair + offset;
		Tap(1650, 800);
		// Without a condition, the wait ends when the target's object is destroyed, which Unity's
		// null test reports as false.
		Until(hit ?? (() => !target), 60);
	}

	static int Count<T>() where T : class { return Host.Live.Count(g => g.GetComponent<T>() != null); }

	[Fact]
	public void BulletsBlastBalloonsBombsAndSpikeBombs()
	{
		StartLevel();
		GameObject spikeBomb = Host.Live.Single(g => g.GetComponent<SpikeBombControlScript>() != null);
		FireAt(spikeBomb, Vector3.zero);
		// A shot spike bomb bursts into between 10 and 19 spikes.
		Assert.InRange(GameObject.FindGameObjectsWithTag("Spike").Length, 10, 19);

		Frames(701);
		GameObject balloon = GameObject.FindGameObjectWithTag("BloodBaloon");
		FireAt(balloon, Vector3.zero);
		// A hit balloon leaves one blood pool and one major blood splash.
		Assert.Equal(1, Count<BloodPoolScript>());
		Assert.Equal(1, Count<MajorBloodScript>());

		// The extra bomb sits 2 below the crosshair, and the test passes once the bomb is
		// destroyed.
		FireAt(GameObject.FindGameObjectWithTag("ExtBomb1"), new Vector3(0, -2, 0));
	}

	[Fact]
	public void ABulletAimedThroughALevelOneWallIsStoppedThere()
	{
		GameControllerMaster gc = StartLevel();
		GameObject spikeBomb = Host.Live.Single(g => g.GetComponent<SpikeBombControlScript>() != null);
		Vector3 camera = GameObject.FindGameObjectWithTag("MainCamera").transform.position;
		// The bomb goes 6 units past the aim point along the camera's line of view, so a level-one
		// wall in between takes the bullet first.
		spikeBomb.transform.position = Crosshair + (Crosshair - camera).normalized * 6f;
		Tap(1650, 800);
		Frames(1);
		GameObject bullet = Host.Live.Single(g => g.GetComponent<BulletMovement>() != null);
		Until(() => !bullet, 100);
		// The bullet's last position lies inside one of the building bounds, and the bomb behind
		// the wall still exists.
		Assert.Contains(gc.lstBuilding1Bounds, wall => wall.Contains(bullet.transform.position));
		Assert.True(spikeBomb);
	}

	[Fact]
	public void ABurnedZombieDiesAndCountsOnce()
	{
		GameControllerMaster gc = StartLevel();
		Frames(701);
		FireAt(GameObject.FindGameObjectWithTag("BloodBaloon"), Vector3.zero);
		VilControllerScript zombie = Find<VilControllerScript>("AnimMaleZombie");
		// Standing in the blood pool, the zombie dies within 30 frames, and the kill counter reads
		// exactly 1.
		zombie.transform.position = Host.Live.Single(g => g.GetComponent<BloodPoolScript>() != null).transform.position;
		Frames(30);
		Assert.Equal(VilControllerScript.vilState.Die, zombie.currentState);
		Assert.Equal(1, gc.TotalZombiesKilled);
	}

	[Fact]
	public void HeadShotsOnAZombiePayTheDoubleBonus()
	{
		GameControllerMaster gc = StartLevel();
		BonusControlObject bonus = Find<BonusControlObject>("BonusBoss");
		GameObject zombie = GameObject.FindGameObjectWithTag("AnimMaleZombie");
		// Aiming 5 below the zombie's origin still hits it. The kill ends the wait and counts as
		// one headshot with one display.
		FireAt(zombie, new Vector3(0, -5, 0), () => gc.TotalZombiesKilled == 1);
		Assert.Equal(1, Count<HeadyShotDisplay>());
		Assert.Equal(1, bonus.NoOfHeadShots);
		// The second headshot comes late in the window, which closes before the bonus pays.
		Frames(60);
		bonus.NoOfHeadShots++;
		Frames(2);
		Assert.True(Drawn("doubleHeadButton"));
		// After the double headshot sign is drawn, the score reaches 800 within 150 frames.
		Until(() => gc.Score == 800, 150);
	}

	[Fact]
	public void TheBlackBombBurstsTakesTheCiviliansNearbyAndPullsInAZombie()
	{
		GameControllerMaster gc = StartLevel();
		// The civilian is made at (0,0,22), within 3 of where the pull point falls, and the zombie
		// at (6,0,20).
		GameObject civilian = (GameObject)Object.Instantiate(Host.Live.Single(g => g.GetComponent<CivilMasterScript>() != null).GetComponent<CivilMasterScript>().animCivilian, new Vector3(0, 0, 22), Quaternion.identity);
		VilControllerScript zombie = Find<VilControllerScript>("AnimMaleZombie");
		zombie.transform.position = new Vector3(6, 0, 20);
		Until(() => Count<BlackBombFireControlEffect>() == 1, 200);
		Assert.True(Vector3.Distance(PlayerMovementMaster.BlackbombSuckingPoint, new Vector3(0, 0, 20)) < 1f);
		Frames(2);
		Assert.False(civilian);
		Assert.Equal(1, gc.NoOfCiviliansDiedInThisLevel);
		Assert.True(Drawn("civilLostTex"));
		// The nearby zombie enters SuckStart, and 10 frames later it sits exactly on the pull
		// point.
		Assert.Equal(VilControllerScript.vilState.SuckStart, zombie.currentState);
		Frames(10);
		Assert.Equal(PlayerMovementMaster.BlackbombSuckingPoint, zombie.transform.position);
	}

	[Fact]
	public void TheHelicopterFliesWithItsPropellersAndTheSpecialBombBlows()
	{
		StartLevel();
		GameObject heli = GameObject.FindGameObjectWithTag("HeliMain");
		GameObject rotor = Host.Live.Single(g => g.GetComponent<MainPropellerScript>() != null);
		Assert.Same(heli.transform, rotor.transform.parent);
		GameObject tail = Host.Live.Single(g => g.GetComponent<MiniPropellerScript>() != null);
		Frames(120);
		// After 120 frames the helicopter has moved past x -60, and the main rotor has stayed
		// within 1 of its centre.
		Assert.True(heli.transform.position.x > -60f);
		Assert.True(Vector3.Distance(rotor.transform.position, heli.transform.position) < 1f);
		// The helicopter has turned 80 degrees; the rotor stays the tail offset's length away.
		Assert.Equal(System.Math.Sqrt(3 * 3 + 13 * 13), Vector3.Distance(tail.transform.position, heli.transform.position), 3);
		// The special bomb's blast sound plays at full volume.
		Assert.Contains("sound explosionEffectSound 1", Host.TakeEvents());
	}

	[Fact]
	public void TheKeyOpensTheCageAndExpiryBlowsTheBus()
	{
		GameControllerMaster gc = StartLevel();
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		GameObject cage = Host.Live.Single(g => g.GetComponent<CageControlScript>() != null);
		// Standing at the cage makes one gun shine. The key flag then removes the cage on the next
		// frame.
		player.transform.position = cage.transform.position;
		Frames(1);
		Assert.Equal(1, Count<GunShineScript>());
		gc.IsKeyCollected = true;
		Frames(1);
		Assert.True(gc.IsCageRemovedByKey);
		Assert.False(cage);
		// Running out of time spawns the school bus, and the bus and its shield are both gone
		// within 130 frames.
		gc.IsTimeLimitExpired = true;
		Frames(1);
		Assert.Equal(1, Count<BusSchoolScript>());
		Frames(130);
		Assert.Equal(0, Count<BusSchoolScript>());
		Assert.Equal(0, Count<BusShieldingScript>());
	}

	[Fact]
	public void ADiamondHealsTheShieldFollowsAndFuelOverShows()
	{
		GameControllerMaster gc = StartLevel();
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		gc.Health = 50;
		player.transform.position = Host.Live.Single(g => g.GetComponent<DiamondObjectScript>() != null).transform.position;
		Frames(2);
		// The diamond adds 10 health, taking it from 50 to 60, and is used up. The shield then
		// sits on the player's position.
		Assert.Equal(60, gc.Health);
		Assert.Equal(0, Count<DiamondObjectScript>());
		Assert.Equal(player.transform.position, Host.Live.Single(g => g.GetComponent<ShieldControlScript>() != null).transform.position);
		gc.IsFuelCompletelyOver = true;
		Frames(1);
		// Setting the fuel-over flag draws fuelOverButton on the next frame.
		Assert.True(Drawn("fuelOverButton"));
	}
}
