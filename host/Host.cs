// The start: a console program in place of Unity's player. It loads build index 0, runs frames, reads one command a line
// from standard input (wait, click, hold, press, touch, tilt, look) and prints `scene NAME` on each load and the screen on `look`.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Host
{
	static HashSet<KeyCode> keys = new HashSet<KeyCode>();
	static bool mouse, touching;

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "playerprefs.txt", Console.Out);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line, Console.Out);
		PlayerPrefs.Save(); // as Unity writes them when the player quits
	}

	/// <summary>A fresh start: PlayerPrefs read from prefsPath (none: in memory only), then build index 0.</summary>
	public static void Start(string prefsPath, TextWriter output)
	{
		Engine.Reset();
		keys.Clear();
		mouse = touching = false;
		PlayerPrefs.path = prefsPath;
		PlayerPrefs.Load();
		Scenes.Register();
		Engine.loaded = name => output.WriteLine("scene " + name);
		Engine.Load(0);
	}

	public static void Run(string line, TextWriter output)
	{
		string[] p = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) return;
		try
		{
			switch (p[0])
			{
				case "wait": Frames(int.Parse(p[1])); break;
				case "click": Point(p[1], p[2]); mouse = true; Frames(1); mouse = false; Frames(1); break;
				case "hold": keys.Add(Enum.Parse<KeyCode>(p[1])); Frames(int.Parse(p[2])); keys.Clear(); break;
				case "press": keys.Add(Enum.Parse<KeyCode>(p[1])); Frames(1); keys.Clear(); break;
				// A touch moves the mouse too, as on a device; touches in a row are one drag.
				case "touch": Point(p[1], p[2]); mouse = touching = true; Frames(int.Parse(p[3])); mouse = touching = false; break;
				case "tilt": Input.acceleration = new Vector3(Number(p[1]), Number(p[2]), Number(p[3])); break;
				case "look": Look(output); break;
				default: output.WriteLine("unknown command: " + line); break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			output.WriteLine("bad command: " + line);
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// Pixels from the top left, as look prints them; Unity's mouse counts from the bottom.
	static void Point(string x, string y) { Input.mousePosition = new Vector3(Number(x), Screen.height - Number(y), 0); }

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
		{
			Input.down = new HashSet<KeyCode>(keys);
			Input.down.ExceptWith(Input.held);
			Input.up = new HashSet<KeyCode>(Input.held);
			Input.up.ExceptWith(keys);
			Input.held = new HashSet<KeyCode>(keys);
			Input.mouseDown = mouse && !Input.mouseHeld;
			Input.mouseUp = !mouse && Input.mouseHeld;
			Input.mouseHeld = mouse;
			Input.touches.Clear();
			if (touching) Input.touches.Add(new Touch { position = new Vector2(Input.mousePosition.x, Input.mousePosition.y) });
			Engine.Frame();
		}
	}

	static void Look(TextWriter o)
	{
		o.WriteLine("scene " + Application.loadedLevelName);
		foreach (GUI.Drawn d in GUI.drawn) o.WriteLine("gui " + d);
		foreach (GameObject g in Engine.objects)
		{
			TextMesh text = g.GetComponent<TextMesh>();
			Renderer renderer = g.GetComponent<Renderer>();
			Collider collider = g.GetComponent<Collider>();
			LineRenderer line = renderer as LineRenderer;
			if (text == null && renderer == null && collider == null) continue;
			string s = "obj " + g.name + " " + ScreenPoint(g.transform.position);
			if (text != null) s += " text \"" + text.text + "\"";
			if (renderer != null && renderer.material.mainTexture != null) s += " texture " + renderer.material.mainTexture.name;
			Color c = renderer == null ? Color.white : renderer.material.color;
			if (c.r + c.g + c.b + c.a < 4) s += " color " + c;
			if (collider != null) s += collider.enabled ? " collider" : " collider off";
			if (line != null && line.points.Length == 2)
				s += " line " + ScreenPoint(g.transform.position + line.points[0]) + "-" + ScreenPoint(g.transform.position + line.points[1]);
			o.WriteLine(s);
		}
		foreach (AudioSource a in Engine.All<AudioSource>())
			if (a.isPlaying) o.WriteLine("sound " + a.clip.name + " playing, volume " + a.volume.ToString("0.##", CultureInfo.InvariantCulture));
	}

	static string ScreenPoint(Vector3 world)
	{
		Vector3 p = Camera.main == null ? world : Camera.main.WorldToScreenPoint(world);
		return string.Format(CultureInfo.InvariantCulture, "({0:F0},{1:F0})", p.x, Screen.height - p.y);
	}
}
