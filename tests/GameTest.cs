using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the engine afresh, with its own data folder and a fixed seed.</summary>
public abstract class GameTest : IDisposable
{
	readonly string data = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
	protected readonly System.Collections.Generic.List<string> exceptions = new System.Collections.Generic.List<string>();

	protected GameTest() { Restart(); }

	/// <summary>Starts the game again on the same data folder, as a phone restarts an app.</summary>
	protected void Restart()
	{
		Host.Reset(data, 7);
		Scenes.Register();
		Host.Listener = e => { if (e.StartsWith("exception")) exceptions.Add(e); };
	}

	/// <summary>A script that threw, as Unity logs it, fails the test.</summary>
	public void Dispose()
	{
		Directory.Delete(data, true);
		Assert.Empty(exceptions);
	}

	/// <summary>The saved game a first run leaves, as the title scene writes it.</summary>
	protected static void FirstRun()
	{
		Host.LoadScene(HashIDs.TitleScreenNumber);
	}

	protected static void Load(int scene) { Host.LoadScene(scene); }

	protected static void Frames(int n) { Host.Step(n); }

	protected static void Tap(float x, float y) { Host.Tap(x, y); Host.Step(); }

	protected static void Key(KeyCode key) { Host.Key(key); Host.Step(); }

	/// <summary>Runs frames until the condition holds; fails after max frames.</summary>
	protected static void Until(Func<bool> condition, int max = 3000)
	{
		for (int i = 0; i < max && !condition(); i++) Host.Step();
		Assert.True(condition(), "condition not reached in " + max + " frames");
	}

	protected static int Scene { get { return Application.loadedLevel; } }

	protected static T Find<T>(string tag) where T : class
	{
		GameObject g = GameObject.FindGameObjectWithTag(tag);
		return g ? g.GetComponent<T>() : null;
	}

	protected static bool Drawn(string what) { return Host.DrawList.Any(d => d.EndsWith(" " + what)); }
}
