// The game's start: it does the Unity player's part. It builds each scene's and prefab's objects in
// code (there are no scene files here; the art is blank placeholders), runs frames of 1/30 s and
// feeds the player's input from typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Example
{
	const float FrameTime = 1f / 30;

	public static int Main(string[] args)
	{
		Boot(args.Length > 0 ? args[0] : "playerprefs.txt");
		string line;
		while (!EngineHost.Quitted && (line = Console.ReadLine()) != null) Command(line);
		return 0;
	}

	/// <summary>A new launch: empty world, prefs from the file (null keeps them in memory), Splash.</summary>
	public static void Boot(string prefsFile)
	{
		EngineHost.Reset();
		EngineHost.SetPrefsFile(prefsFile);
		// 80 x 50 world units at 20 pixels a unit: the UFO flies at y 18.3, submarines down to -23.
		EngineHost.SetScreen(1600, 1000);
		Scenes.Register();
		EngineHost.Load("Splash");
	}

	public static void Command(string line)
	{
		string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0])
		{
			case "wait": Run(Frames(w[1])); break;
			case "tap":
				GameObject target = GameObject.Find(string.Join(" ", w.Skip(1)));
				if (target == null) { Console.WriteLine("no object " + string.Join(" ", w.Skip(1))); break; }
				EngineHost.Touch(Camera.main.WorldToScreenPoint(target.transform.position));
				Run(1);
				break;
			case "press": Hold(w[1], 1); break;
			case "hold": Hold(w[1], Frames(w[2])); break;
			case "tilt": EngineHost.Tilt(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
			case "answer":
				if (!MobileNativeDialog.Answer(w[1] == "yes" ? MNDialogResult.YES : MNDialogResult.NO)) Console.WriteLine("no dialog open");
				break;
			case "show": Show(); break;
			case "prefs": foreach (string p in EngineHost.Prefs()) Console.WriteLine(p); break;
			case "seed": EngineHost.Seed(int.Parse(w[1])); break;
			default: Console.WriteLine("commands: wait S, tap NAME, press KEY, hold KEY S, tilt X, answer yes|no, show, prefs, seed N"); break;
		}
	}

	static int Frames(string seconds) { return (int)Math.Round(float.Parse(seconds, CultureInfo.InvariantCulture) / FrameTime); }

	static void Run(int frames)
	{
		for (int i = 0; i < frames && !EngineHost.Quitted; i++) EngineHost.Frame(FrameTime);
	}

	static void Hold(string key, int frames)
	{
		EngineHost.Key(key, true);
		Run(frames);
		EngineHost.Key(key, false);
		Run(1);
	}

	static void Show()
	{
		Console.WriteLine("scene: " + Application.loadedLevelName);
		foreach (GameObject go in EngineHost.LiveObjects())
		{
			StringBuilder s = new StringBuilder("  " + go.name + " " + go.transform.position);
			TextMesh text = go.GetComponent<TextMesh>();
			if (text != null && text.text != "") s.Append(" \"" + text.text.Replace("\n", "\\n") + "\"" + (text.color.Equals(Color.red) ? " red" : ""));
			SpriteRenderer picture = go.GetComponent<SpriteRenderer>();
			if (picture != null && picture.sprite != null) s.Append(" sprite " + picture.sprite.name);
			if (go.renderer != null && !go.renderer.enabled) s.Append(" hidden");
			if (go.audio != null && go.audio.isPlaying) s.Append(" playing");
			Console.WriteLine(s);
		}
	}
}
