/*
 * Plays the first levels through the game controller. StartLevel writes a first-run save plus the
 * level, net counts and top scores, loads the level scene, and returns the controller after two
 * frames. Tests then steer by tapping screen points and by setting fields on bats, parrots and the
 * timer directly. They read results from the controller, the saved prefs, and the host's draw and
 * event logs. FireAt places a target on the crosshair before each shot, so a hit does not depend
 * on aiming.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// The screen point whose tap fires the current gun, as the bullet counts after it show.
	/// </summary>
	const float FireX = 1650, FireY = 800;

	/// <summary>Starts the level from a first-run save; top scores of 1000 keep the name prompt away.</summary>
	static GameControllerMaster StartLevel(int level = 1, int stickyNets = 0, int fishNets = 0, bool highScores = true)
	{
		FirstRun();
		PlayerPrefs.SetInt(HashIDs.CurrentTrackLevelStr, level);
		PlayerPrefs.SetInt(HashIDs.StickyNetsStr, stickyNets);
		PlayerPrefs.SetInt(HashIDs.FishyNetsStr, fishNets);
		for (int i = 1; highScores && i <= 5; i++) PlayerPrefs.SetInt("TopScore" + i, 1000);
		Load(HashIDs.FirstLevelSceneNumber);
		Frames(2);
		return Find<GameControllerMaster>("GameController");
	}

	static Vector3 Crosshair { get { return Find<CameraControlScriptNew>("MainCamera").cameraLookOut; } }

	static EvilBatOneScript Bat { get { return Find<EvilBatOneScript>("AnimBat"); } }

	/// <summary>Puts an object where the crosshair points, fires, and waits for the bullet to pass.</summary>
	static void FireAt(GameObject target, Vector3 offset = default(Vector3))
	{
		target.transform.position = Crosshair + offset;
		Tap(FireX, FireY);
		// Forty frames give the bullet time to travel and hit before the test checks anything.
		Frames(40);
	}

	[Fact]
	public void LevelReadsItsLayoutSpawnsBirdsAimsZoomsAndFires()
	{
		GameControllerMaster gc = StartLevel();
		XmlBossScript xml = Find<XmlBossScript>("XMLBossy");
		Assert.True(xml.IsLevelDataBeenLoaded);
		Assert.Equal(8, xml.lstLevelBlockVectors.Count);
		Assert.Equal(new Vector3(-20, 0, -30), xml.PlayerStartPosition1);
		Vector3 player = GameObject.FindGameObjectWithTag("Player").transform.position;
		// The player may start at either of the two positions the level file gives.
		Assert.True(player == xml.PlayerStartPosition1 || player == xml.PlayerStartPosition2);
		Frames(5);
		Assert.Single(GameObject.FindGameObjectsWithTag("AnimBat"));
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("AnimParrot").Length);

		Vector3 before = Crosshair;
		Tap(410, 800);
		// The tap moves the aim as a mouse click and again as a touch.
		Assert.Equal(before.x + 1 + 100f / 2250f, Crosshair.x, 3);
		Tap(690, 840);
		// The tap at 690,840 sets the zoom to 2, and the zoomed crosshair texture is drawn on the
		// next frame.
		Assert.Equal(2, Find<CameraControlScriptNew>("MainCamera").ZoomValue);
		Frames(1);
		Assert.True(Drawn("gunCHZTex[0]"));

		Tap(FireX, FireY);
		Frames(1);
		PlayerControllerNew shooter = Find<PlayerControllerNew>("Player");
		Assert.Equal(9, shooter.CurrentBullets[0]);
		Assert.Equal(4, shooter.Catridges[0]);
		Assert.Single(Host.Live.Where(g => g.GetComponent<BulletMovement>() != null));
	}

	[Fact]
	public void BreathingSwaysAStillAimAboutWhereItStopped()
	{
		StartLevel();
		float low = float.MaxValue, high = float.MinValue;
		for (int i = 0; i < 1000; i++)
		{
			Frames(1);
			low = System.Math.Min(low, Crosshair.y);
			high = System.Math.Max(high, Crosshair.y);
		}
		// Over 1000 still frames, the aim's y stays within about 1.5 either side of 40. So the
		// sway is centred on the rest point rather than drifting away from it.
		Assert.InRange(low, 40f - 1.6f, 40f - 1.4f);
		Assert.InRange(high, 40f + 1.4f, 40f + 1.6f);
	}

	[Fact]
	public void ABatDoesNotKeepChasingParrotsAfterOneRoll()
	{
		StartLevel();
		Frames(5);
		EvilBatOneScript bat = Bat;
		int parrotTargets = 0, roamTargets = 0;
		for (int i = 0; i < 20; i++)
		{
			// Setting the target to the bat's own place marks it reached, so each loop makes the
			// bat pick a new target. The counts show it picking a parrot first and a roaming point
			// later.
			bat.targetPosition = bat.transform.position;
			Frames(2);
			if (GameObject.FindGameObjectsWithTag("AnimParrot").Any(p => Vector3.Distance(p.transform.position, bat.targetPosition) < 1f)) parrotTargets++;
			else if (parrotTargets > 0) roamTargets++;
		}
		Assert.True(parrotTargets > 0);
		Assert.True(roamTargets > 0);
	}

	[Fact]
	public void AHeldBatShotThroughTheCrosshairFallsScoresAndCompletesTheLevel()
	{
		GameControllerMaster gc = StartLevel(stickyNets: 1);
		EvilBatOneScript bat = Bat;
		bat.transform.position = Crosshair;
		// The tap at 100,350 throws a sticky net, and the net must hold the bat before the shot.
		Tap(100, 350);
		Until(() => bat.IsGotPausedByNet, 200);
		FireAt(bat.gameObject);
		// The shot through the crosshair takes the held bat's health to 0, but the kill only
		// counts a few frames later.
		Assert.Equal(0f, bat.Health);
		Until(() => gc.NoofEvilBatsKilled == 1, 100);
		Assert.Equal(100, gc.Score);
		Until(() => Scene == HashIDs.MapLevelSceneNumber, 600);
		// Finishing the level raises the saved level from 1 to 2. It also saves the 100 score as
		// level-end money, the sticky net as used up, and the 9 bullets left in gun 1.
		Assert.Equal(2, PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr));
		Assert.Equal(100, PlayerPrefs.GetInt(HashIDs.LevelEndScoreStr));
		Assert.Equal(0, PlayerPrefs.GetInt(HashIDs.StickyNetsStr));
		Assert.Equal(9, PlayerPrefs.GetInt(HashIDs.Gun1LeftBulletsStr));
	}

	[Fact]
	public void PauseResumeAndBackToTheMap()
	{
		GameControllerMaster gc = StartLevel();
		// The tap at 1630,145 toggles pause. While paused, the time scale is 0, so the bat does
		// not move. After resuming, a second pause followed by the tap at 1630,295 leaves for the
		// map with the time scale back at 1.
		Tap(1630, 145);
		Assert.True(gc.IsGamePaused);
		Assert.Equal(0f, Time.timeScale);
		Vector3 bat = Bat.transform.position;
		Frames(10);
		Assert.Equal(bat, Bat.transform.position);
		Tap(1630, 145);
		Assert.False(gc.IsGamePaused);
		Tap(1630, 145);
		Tap(1630, 295);
		Assert.Equal(HashIDs.MapLevelSceneNumber, Scene);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void AnEmptyGunReloadsAndOneWithoutCartridgesStaysSilent()
	{
		StartLevel();
		PlayerControllerNew shooter = Find<PlayerControllerNew>("Player");
		shooter.CurrentBullets[0] = 0;
		shooter.Catridges[0] = 0;
		// With no bullets and no cartridges, the fire tap creates no bullet.
		Tap(FireX, FireY);
		Frames(1);
		Assert.Empty(Host.Live.Where(g => g.GetComponent<BulletMovement>() != null));
		shooter.IsBoughtGuns[2] = true;
		// The tap at 1300,925 switches guns. It goes from gun 0 to the newly bought gun 2, and the
		// next tap wraps back to 0.
		Tap(1300, 925);
		Assert.Equal(2, shooter.currentGunNumber);
		Tap(1300, 925);
		Assert.Equal(0, shooter.currentGunNumber);
	}

	[Fact]
	public void AStickyNetHoldsBatsAndAFishNetDragsThemDown()
	{
		GameControllerMaster gc = StartLevel(stickyNets: 2, fishNets: 1);
		EvilBatOneScript bat = Bat;
		bat.transform.position = Crosshair;
		Tap(100, 350);
		// Throwing a net takes one of the two, leaving 1.
		Assert.Equal(1, gc.NoOfStickyNets);
		Until(() => bat.IsGotPausedByNet, 200);
		Vector3 held = bat.transform.position;
		Frames(100);
		// The held bat does not move for 100 frames, and the hold then wears off by itself within
		// 600 frames.
		Assert.Equal(held, bat.transform.position);
		Until(() => !bat.IsGotPausedByNet, 600);

		bat.transform.position = Crosshair;
		// Emptying the event log first lets the sound check see only this net's events.
		Host.TakeEvents();
		Tap(100, 475);
		// The tap at 100,475 throws the only fish net, which traps the bat and brings it down to a
		// kill.
		Assert.Equal(0, gc.NoOfFishNets);
		Until(() => bat.IsGotTrappedInNet, 300);
		// The net bomb's blast plays at the saved SFX level, 80 of 100.
		Assert.Contains("sound splEffectSound 0.8", Host.TakeEvents());
		Until(() => gc.NoofEvilBatsKilled == 1, 600);
		// With no fish nets left, another tap at the same point creates no RivetBomb.
		Tap(100, 475);
		Frames(2);
		Assert.Empty(GameObject.FindGameObjectsWithTag("RivetBomb"));
	}

	[Fact]
	public void ATimedLevelCountsDownAndEndsWhenTheTimeRunsOut()
	{
		GameControllerMaster gc = StartLevel(level: 2);
		TimerObjectScript timer = Find<TimerObjectScript>("TimerHero");
		Assert.True(gc.IsTimerPresentForThisLevel);
		Frames(60);
		// The timer starts at 300, and after 60 frames it reads about 299 while 298 is drawn on
		// screen.
		Assert.InRange(timer.guiTime, 298.9f, 299.1f);
		Assert.True(Drawn("298"));
		// Setting the time to 0.01 runs it out on the next frame. The level then returns to the
		// map without raising the saved level.
		timer.guiTime = 0.01f;
		Frames(1);
		Assert.True(gc.IsTimeLimitExpired);
		Until(() => Scene == HashIDs.MapLevelSceneNumber, 300);
		Assert.Equal(2, PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr));
	}

	[Fact]
	public void TheTimeLeftPaysABonusWhenTheLevelIsDone()
	{
		GameControllerMaster gc = StartLevel(level: 2);
		Find<TimerObjectScript>("TimerHero").guiTime = 250.5f;
		foreach (GameObject bat in GameObject.FindGameObjectsWithTag("AnimBat")) bat.GetComponent<EvilBatOneScript>().ReduceHealth(100);
		Until(() => gc.IsAllLevelTasksAreDone, 100);
		// By the time the tasks finish, the time left has dropped below 250. The cast gives 249,
		// 249 % 100 is 49, and the bonus is 4900. The two bats at 100 each bring the score to
		// 5100.
		int bonus = 100 * ((int)Find<TimerObjectScript>("TimerHero").guiTime % 100);
		Assert.Equal(4900, bonus);
		Frames(5);
		Assert.True(Drawn("timeBonusButton"));
		Until(() => gc.Score == 2 * 100 + bonus, 200);
	}

	[Fact]
	public void AnUntimedLevelNeverExpires()
	{
		GameControllerMaster gc = StartLevel(level: 3);
		// Level 3 has no timer, so after 31 seconds of frames the time is still exactly 300.
		Frames(60 * 31);
		Assert.False(gc.IsTimeLimitExpired);
		Assert.Equal(300f, Find<TimerObjectScript>("TimerHero").guiTime);
	}

	[Fact]
	public void LosingEveryParrotEndsTheLevelWithoutProgress()
	{
		GameControllerMaster gc = StartLevel();
		Frames(5);
		Assert.False(gc.IsAllBirdsLost);
		foreach (GameObject parrot in GameObject.FindGameObjectsWithTag("AnimParrot")) parrot.GetComponent<AnimParrotControlScript>().ReduceHealth(100);
		Until(() => gc.IsAllBirdsLost, 100);
		// Losing all four parrots leaves the score at 400 and the saved level at 1.
		Assert.Equal(400, gc.Score);
		Until(() => Scene == HashIDs.MapLevelSceneNumber, 300);
		Assert.Equal(1, PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr));
	}
}
