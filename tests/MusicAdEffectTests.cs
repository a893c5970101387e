/*
 * Checks timed music, ads and image effects through the host's event log. Played takes the events
 * logged since the last take and counts one music clip among them. Because music and ads are
 * checked by frame counts, each pair of waits brackets the frame where an event must fall.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MusicAdEffectTests : GameTest
{
	static int Played(string clip) { return Host.TakeEvents().Count(e => e == "music " + clip); }

	[Fact]
	public void MenuMusicStartsAfterTwoSecondsAndPlaysAgainWhenItEnds()
	{
		FirstRun();
		Load(HashIDs.StartScreenSceneNumber);
		// Menu music must start between frames 110 and 130. After that it must not play again
		// until past frame 710, and it must play again by frame 890.
		Frames(110);
		Assert.Equal(0, Played("menuMusic"));
		Frames(20);
		Assert.Equal(1, Played("menuMusic"));
		Frames(60 * 10 - 20);
		Assert.Equal(0, Played("menuMusic"));
		Frames(60 * 3);
		Assert.Equal(1, Played("menuMusic"));
	}

	[Fact]
	public void PausingTheLevelSilencesTheMusic()
	{
		FirstRun();
		Load(HashIDs.FirstLevelSceneNumber);
		Frames(130);
		Assert.Contains(Host.TakeEvents(), e => e.StartsWith("music levelMusic"));
		Tap(1630, 145);
		Frames(1);
		Assert.True(AudioListener.pause);
		Tap(1630, 145);
		Frames(1);
		Assert.False(AudioListener.pause);

		// Level music needs no game controller to play.
		GameObject levelMusic = Host.Live.Single(g => g.GetComponent<MusicMasterLOneScript>() != null).GetComponent<MusicMasterLOneScript>().musicObject1;
		Load(HashIDs.CreditsScreenSceneNumber);
		Object.Instantiate(levelMusic, Vector3.zero, Quaternion.identity);
		Frames(130);
		Assert.Equal(1, Played("levelMusic1"));
	}

	[Fact]
	public void TheBannerHidesAndShowsOnItsCycleAndTheInterstitialShowsOnce()
	{
		FirstRun();
		// The banner hides on frame 501 exactly and shows again within the next 200 frames.
		Frames(500);
		Assert.DoesNotContain(Host.TakeEvents(), e => e.StartsWith("ad banner") && e.EndsWith("hide"));
		Frames(1);
		Assert.Contains(Host.TakeEvents(), e => e.StartsWith("ad banner") && e.EndsWith("hide"));
		Frames(200);
		Assert.Contains(Host.TakeEvents(), e => e.StartsWith("ad banner") && e.EndsWith("show"));

		Load(HashIDs.MapLevelSceneNumber);
		Frames(100);
		// Opening the map shows the interstitial exactly once within 100 frames.
		Assert.Single(Host.TakeEvents(), e => e.StartsWith("ad interstitial") && e.EndsWith("show"));

		// Back at the title, the kept banner stays the only one.
		Load(HashIDs.TitleScreenNumber);
		Frames(1);
		Assert.Single(Host.Live, g => g.GetComponent<AddyMasterScript>() != null);
		Assert.DoesNotContain(Host.TakeEvents(), e => e.StartsWith("ad banner") && e.EndsWith("loaded"));
	}

	[Fact]
	public void ImageEffectsAndTestScriptsRunInTheTestScene()
	{
		Load(Scenes.TestSceneNumber);
		Frames(2);
		// Over two frames, the image effects blit six times in total.
		Assert.Equal(6, Host.Blits);
		Assert.Contains(Host.DrawList, d => d.Contains(" fps)"));
		Assert.True(Drawn("textTextures[0]"));
		Assert.True(Drawn("mapBackGround1"));
		Key(KeyCode.RightArrow);
		GameObject ball = Host.Live.Single(g => g.GetComponent<TestBallControlScript>() != null);
		// One frame of the right arrow moves the ball 0.3 along x.
		Assert.Equal(0.3f, ball.transform.position.x, 3);
		Tap(100, 80);
		Assert.Equal(new Vector3(100, 1000, 0), Host.Live.Single(g => g.name == "TouchMarker").transform.position);

		// A zoom asked for from high above ends at the middle height.
		CameraControl topDown = Find<CameraControl>("MainCamera");
		topDown.zoomOutOnce = true;
		Frames(1);
		Until(() => topDown.IsZoomEnded, 600);
		// The zoom is done once IsZoomEnded is set. The camera's height then rounds to 60.
		Assert.Equal(60f, topDown.transform.position.y, 0);
	}
}
