/*
 * Covers the title, start menu, settings, controls, credits and honours screens. The title writes
 * first-run values only when no level is saved yet. Each menu screen returns to the start menu by
 * its back button or Escape. Settings save volume levels kept within 0 to 100. Honours builds a
 * mail link from the five saved top scores and a screenshot path.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void TitlePlaysSavesFirstRunValuesAndOpensTheStartMenu()
	{
		Load(HashIDs.TitleScreenNumber);
		Frames(60);
		Assert.True(Drawn("textTextures[0]") || Host.DrawList.Any(d => d.Contains("textTextures[")));
		// On a first run the title plays its opening sound at 0.5. It also saves level 1, five
		// clips for gun 1, gun 1 bought, and the awards locked.
		Assert.Contains("sound firstEffectSound 0.5", Host.TakeEvents());
		Assert.Equal(1, PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr));
		Assert.Equal(5, PlayerPrefs.GetInt(HashIDs.Gun1ClipsStr));
		Assert.Equal("True", PlayerPrefs.GetString(HashIDs.IsGun1BoughtStr));
		Assert.Equal("False", PlayerPrefs.GetString(HashIDs.IsAward12UnlockedStr));
		Until(() => Scene == HashIDs.StartScreenSceneNumber, 400);
	}

	[Fact]
	public void TitleKeepsAnExistingSavedGame()
	{
		PlayerPrefs.SetInt(HashIDs.CurrentTrackLevelStr, 7);
		PlayerPrefs.SetInt(HashIDs.BgMusicLevelStr, 30);
		Load(HashIDs.TitleScreenNumber);
		// With a level already saved, the title keeps level 7 and music at 30, and it writes none
		// of the first-run flags.
		Assert.Equal(7, PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr));
		Assert.Equal(30, PlayerPrefs.GetInt(HashIDs.BgMusicLevelStr));
		Assert.Equal("", PlayerPrefs.GetString(HashIDs.IsGun1BoughtStr));
	}

	[Fact]
	public void StartMenuButtonsOpenTheirScreensAndEscapeGoesToTheTitle()
	{
		FirstRun();
		// Each row holds x, y and the scene its tap must open. The start menu is reloaded before
		// each tap, so every press starts from the menu.
		int[][] buttons = {
			new[] { 960, 170, HashIDs.MapLevelSceneNumber }, new[] { 960, 330, HashIDs.SettingsScreenSceneNumber },
			new[] { 960, 490, HashIDs.ControlsScreenNumber }, new[] { 960, 650, HashIDs.HonorsScreenNumber },
			new[] { 960, 810, HashIDs.CreditsScreenSceneNumber } };
		foreach (int[] b in buttons)
		{
			Load(HashIDs.StartScreenSceneNumber);
			Tap(b[0], b[1]);
			Assert.Equal(b[2], Scene);
		}
		Load(HashIDs.StartScreenSceneNumber);
		Key(KeyCode.Escape);
		Assert.Equal(HashIDs.TitleScreenNumber, Scene);
	}

	[Fact]
	public void SettingsChangeTheSavedLevelsWithinZeroToHundred()
	{
		FirstRun();
		Load(HashIDs.SettingsScreenSceneNumber);
		Frames(1);
		Assert.True(Drawn("80"));
		// From the saved 80, three taps up stop at 100, and ten taps down stop at 0.
		Tap(1300, 350);
		Tap(1300, 350);
		Tap(1300, 350);
		Assert.Equal(100, PlayerPrefs.GetInt(HashIDs.BgMusicLevelStr));
		for (int i = 0; i < 10; i++) Tap(1000, 550);
		Assert.Equal(0, PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr));
		// Restart keeps the data folder, so the saved levels outlast a relaunch of the game.
		Restart();
		Assert.Equal(100, PlayerPrefs.GetInt(HashIDs.BgMusicLevelStr));
		Load(HashIDs.SettingsScreenSceneNumber);
		Tap(980, 945);
		Assert.Equal(HashIDs.StartScreenSceneNumber, Scene);
	}

	[Fact]
	public void ControlsAndCreditsReturnToTheMenuByButtonAndEscape()
	{
		foreach (int screen in new[] { HashIDs.ControlsScreenNumber, HashIDs.CreditsScreenSceneNumber })
		{
			Load(screen);
			Frames(1);
			Assert.True(Drawn("controlsBackground") || Drawn("menuBackground"));
			// Both screens share the back point at 980,945 as well as Escape.
			Tap(980, 945);
			Assert.Equal(HashIDs.StartScreenSceneNumber, Scene);
			Load(screen);
			Key(KeyCode.Escape);
			Assert.Equal(HashIDs.StartScreenSceneNumber, Scene);
		}
	}

	[Fact]
	public void HonoursShowTheFiveScoresAndShareThemByMail()
	{
		string[] names = { "Ann & Al", "Bob", "Cy", "Di", "Ed" };
		for (int i = 0; i < 5; i++)
		{
			PlayerPrefs.SetString("TopScoreName" + (i + 1), names[i]);
			PlayerPrefs.SetInt("TopScore" + (i + 1), 500 - i * 100);
		}
		Load(HashIDs.HonorsScreenNumber);
		Frames(1);
		Assert.True(Drawn("Ann & Al") && Drawn("Ed") && Drawn("500") && Drawn("100"));
		// The tap at 1500,640 saves a screenshot and opens a mail link. In the body, each name and
		// score are joined by an encoded space, and each row ends with an encoded line feed.
		Tap(1500, 640);
		var log = Host.TakeEvents();
		string url = log.Single(e => e.StartsWith("url "));
		// Encoded, an ampersand in a name stays in the body instead of starting a new field.
		Assert.StartsWith("url mailto:?subject=Devil%20Bats%20Game&body=", url);
		Assert.Contains("Ann%20%26%20Al%20500%0ABob%20400%0ACy%20300%0ADi%20200%0AEd%20100%0A&", url);
		// The screenshot path is the persistent data folder plus snapshot1.png, and it is the same
		// in the link and in the screenshot event.
		Assert.EndsWith("&attachment=" + Application.persistentDataPath + "/snapshot1.png", url);
		Assert.Contains(log, e => e == "screenshot " + Application.persistentDataPath + "/snapshot1.png");
		Key(KeyCode.Escape);
		Assert.Equal(HashIDs.StartScreenSceneNumber, Scene);
	}
}
