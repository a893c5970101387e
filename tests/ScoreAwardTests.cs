/*
 * Drives the first level scene through the shared test host to check high-score entry and award
 * unlocking. Each test resets state with FirstRun, seeds PlayerPrefs, loads the scene, advances
 * frames, then checks saved PlayerPrefs, drawn textures and live popups. StartLevel seeds the
 * level, the money and five score slots, and KillTheBat ends the level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScoreAwardTests : GameTest
{
	/// <summary>
	/// The money value becomes the level's score: with 0 the bat kill saves 100, so seeding 250
	/// gives 350.
	/// </summary>
	static GameControllerMaster StartLevel(int level, int[] topScores, int money = 0)
	{
		FirstRun();
		PlayerPrefs.SetInt(HashIDs.CurrentTrackLevelStr, level);
		PlayerPrefs.SetInt(HashIDs.LevelEndScoreStr, money);
		// topScores needs at least five entries; the names N0 to N4 show where each old entry ends
		// up after a shift.
		for (int i = 0; i < 5; i++) PlayerPrefs.SetInt("TopScore" + (i + 1), topScores[i]);
		for (int i = 0; i < 5; i++) PlayerPrefs.SetString("TopScoreName" + (i + 1), "N" + i);
		Load(HashIDs.FirstLevelSceneNumber);
		Frames(2);
		return Find<GameControllerMaster>("GameController");
	}

	static void KillTheBat(GameControllerMaster gc)
	{
		Find<EvilBatOneScript>("AnimBat").ReduceHealth(100);
		Until(() => gc.IsAllLevelTasksAreDone, 100);
	}

	[Fact]
	public void AHighScoreAsksForANameOnTheKeyboardAndSavesIt()
	{
		GameControllerMaster gc = StartLevel(1, new[] { 0, 0, 0, 0, 0 });
		KillTheBat(gc);
		Frames(1);
		Assert.True(Drawn("enterNameTex"));
		// After 500 frames the scene has still not moved on, so the name prompt holds the level
		// until a name is entered.
		Frames(500);
		Assert.Equal(HashIDs.FirstLevelSceneNumber, Scene);
		Tap(960, 600);
		Assert.True(Host.KeyboardOpen);
		Host.Type("Ace");
		Host.Done();
		Frames(1);
		Assert.Equal("Ace", PlayerPrefs.GetString(HashIDs.TopScoreNameStr1));
		Assert.Equal(100, PlayerPrefs.GetInt(HashIDs.TopScoreStr1));
		Until(() => Scene == HashIDs.MapLevelSceneNumber, 300);
	}

	[Fact]
	public void TheNewScoreTakesTheFirstLowerSlotAndPushesTheRestDown()
	{
		GameControllerMaster gc = StartLevel(1, new[] { 500, 400, 300, 200, 150 }, 250);
		KillTheBat(gc);
		// Done is pressed without typing, so the saved name is the default "Killer".
		Tap(960, 600);
		Host.Done();
		Frames(1);
		int[] saved = Enumerable.Range(1, 5).Select(i => PlayerPrefs.GetInt("TopScore" + i)).ToArray();
		string[] names = Enumerable.Range(1, 5).Select(i => PlayerPrefs.GetString("TopScoreName" + i)).ToArray();
		// 350 beats 300 in slot three, so 300 and 200 move down one slot and 150 is dropped.
		Assert.Equal(new[] { 500, 400, 350, 300, 200 }, saved);
		Assert.Equal(new[] { "N0", "N1", "Killer", "N2", "N3" }, names);
	}

	[Fact]
	public void AScoreEqualToTheLowestStoredOneDoesNotQualify()
	{
		// 300 plus 100 ties the stored 400, and a tie does not count as a high score.
		GameControllerMaster gc = StartLevel(1, new[] { 400, 400, 400, 400, 400 }, 300);
		KillTheBat(gc);
		Frames(5);
		Assert.False(Find<HighScoreDetectScript>("ScoreDetective").IsHighScoreDetected);
		Assert.False(Drawn("enterNameTex"));
		Until(() => Scene == HashIDs.MapLevelSceneNumber, 500);
	}

	static int Popups { get { return Host.Live.Count(g => g.GetComponent<HonorPopupScript>() != null); } }

	[Fact]
	public void AMetAwardShowsItsPopupOnceAndIsSaved()
	{
		StartLevel(2, new[] { 0, 0, 0, 0, 0 });
		Assert.Equal(1, Popups);
		Assert.Equal("True", PlayerPrefs.GetString(HashIDs.IsAward1UnlockedStr));
		Assert.True(Drawn("HonorUnlockedButton"));
		// After 200 frames the popup is gone, and reloading the level shows none because the
		// unlock is already saved.
		Frames(200);
		Assert.Equal(0, Popups);
		Load(HashIDs.FirstLevelSceneNumber);
		Frames(2);
		Assert.Equal(0, Popups);
	}

	[Fact]
	public void AZombieKillCountsTowardTheKillAwards()
	{
		FirstRun();
		// With 99 kills saved, award 2 stays False until one more zombie dies.
		PlayerPrefs.SetInt(HashIDs.TotalZombiesKilledStr, 99);
		Load(HashIDs.FirstLevelSceneNumber);
		Frames(30);
		Assert.Equal("False", PlayerPrefs.GetString(HashIDs.IsAward2UnlockedStr));
		Find<VilControllerScript>("AnimMaleZombie").ReduceHealth(100, true);
		Assert.Equal(VilControllerScript.vilState.Die, Find<VilControllerScript>("AnimMaleZombie").currentState);
		Frames(21);
		Assert.Equal("True", PlayerPrefs.GetString(HashIDs.IsAward2UnlockedStr));
		Assert.Equal(1, Popups);
	}
}
