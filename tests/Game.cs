// Test helper: starts the game through the host, gives it typed input and reads what the game shows.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Host and game state are global, so the assembly attribute above runs these tests one at a time.
/// </summary>
public abstract class Game
{
	protected StringWriter log = new StringWriter();

	// Each test begins on a fresh start, in MenuScene with its music on, and no saved progress.
	protected Game()
	{
		// The tests search this log, for example to count the "game over" lines.
		Console.SetError(log);
		Host.Start(null, TextWriter.Null);
		Do("wait 3");
	}

	protected static void Do(string commands)
	{
		// Each line of a script runs as a separate host command, so "wait 104\nwait 150" runs two
		// waits.
		foreach (string line in commands.Split('\n')) Host.Run(line, TextWriter.Null);
	}

	protected static string Scene { get { return Application.loadedLevelName; } }

	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Do("wait 2");
	}

	protected static GameController Controller { get { return GameController.GetInstance(); } }

	// As the level map does it, then through Loading and the countdown.
	protected static void PlayLevel(string world, string level)
	{
		Controller.PlayLevel(world, level);
		Do("wait 104\nwait 150");
		Assert.False(Controller.isCountDownActive());
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }

	protected static string Texture(string name) { return Find(name).renderer.material.mainTexture.name; }

	protected static bool Drawn(string text) { return GUI.drawn.Exists(d => d.text == text); }

	protected static GUI.Drawn Label(string startsWith) { return GUI.drawn.Find(d => d.text.StartsWith(startsWith)); }

	protected static T Field<T>(object o, string name)
	{
		// Reads a private instance field by its exact name; a name that doesn't match throws here.
		return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
	}

	protected static AudioSource Music(int id) { return Field<AudioSource[]>(SoundManager.GetInstance(), "bgm")[id]; }

	protected static AudioSource Effect(int id) { return Field<AudioSource[]>(SoundManager.GetInstance(), "effects")[id]; }

	protected static string[] Resource(string file)
	{
		// Tips are separated by '#', so one tip may span lines; other files hold one entry per
		// line.
		return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", file)).Split(file == "tips.txt" ? '#' : '\n');
	}
}
