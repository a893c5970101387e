// The example host: starts the game in a scene, then reads typed commands, one a line, and answers
// on standard output. `dotnet run --project player -- [--scene N] [--data DIR] [--seed N]`
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		int scene = 0, seed = 1;
		string data = "player-data";
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--scene") scene = int.Parse(args[i + 1]);
			else if (args[i] == "--data") data = args[i + 1];
			else if (args[i] == "--seed") seed = int.Parse(args[i + 1]);
		}
		Host.Reset(System.IO.Path.GetFullPath(data), seed);
		Host.Listener = e => { if (e.StartsWith("scene ")) Console.WriteLine("loaded " + e); };
		Scenes.Register();
		Host.LoadScene(scene);

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(' ', 2);
			string rest = w.Length > 1 ? w[1] : "";
			if (w[0] == "quit") break;
			switch (w[0])
			{
				case "": break;
				case "frames": Host.Step(rest == "" ? 1 : int.Parse(rest)); break;
				case "tap":
					string[] p = rest.Split(' ');
					Host.Tap(float.Parse(p[0], CultureInfo.InvariantCulture), float.Parse(p[1], CultureInfo.InvariantCulture));
					break;
				case "key":
					KeyCode key;
					if (Enum.TryParse(rest, out key)) Host.Key(key); else Console.WriteLine("no key " + rest);
					break;
				case "type": if (Host.KeyboardOpen) Host.Type(rest); else Console.WriteLine("no keyboard open"); break;
				case "done": if (Host.KeyboardOpen) Host.Done(); else Console.WriteLine("no keyboard open"); break;
				case "gui": foreach (string d in Host.DrawList) Console.WriteLine(d); break;
				case "find":
					foreach (GameObject g in Host.Live.Where(g => g.tag == rest))
						Console.WriteLine(g.name + " " + g.transform.position + " " + string.Join(", ", Host.ComponentsOf(g).Select(c => c.GetType().Name)));
					break;
				case "prefs": foreach (string s in Host.Prefs) Console.WriteLine(s); break;
				case "log": foreach (string e in Host.TakeEvents()) Console.WriteLine(e); break;
				case "scene": Console.WriteLine(Application.loadedLevel); break;
				default: Console.WriteLine("unknown command " + w[0]); break;
			}
		}
		// As on a phone, the saved game is written when the game ends.
		PlayerPrefs.Save();
	}
}
