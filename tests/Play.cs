using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one global world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example as a player does and keeps what it prints.</summary>
static class Play
{
	static StringWriter output;

	/// <summary>A launch with the saved data kept in memory (or in the file given).</summary>
	public static void Boot(string prefsFile = null)
	{
		GooglePlayGames.Android.AndroidClient.refuse = false;
		output = new StringWriter();
		Console.SetOut(output);
		Example.Boot(prefsFile);
	}

	public static void Do(params string[] commands)
	{
		foreach (string c in commands) Example.Command(c);
	}

	public static string Out { get { return output.ToString(); } }

	/// <summary>What was printed since the last call.</summary>
	public static string Take()
	{
		string s = output.ToString();
		output.GetStringBuilder().Clear();
		return s;
	}

	/// <summary>First launch signed in, on the main menu.</summary>
	public static void ToMenu()
	{
		Boot();
		Do("wait 4", "answer yes", "wait 3");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	/// <summary>From the main menu into a game, the UFO in place.</summary>
	public static void ToGame()
	{
		Do("tap MNPLAY", "wait 3");
		Assert.Equal("Game", Application.loadedLevelName);
	}

	/// <summary>The last life lost with that score: the Game Over screen after 3 seconds.</summary>
	public static void EndGame(long points)
	{
		Find("Score").GetComponent<ScoreBehaviour>().score = points;
		Game.lifes = 1;
		Game.SubsLife(true);
		Do("wait 3.2");
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }
	public static string Sprite(string name) { return Find(name).GetComponent<SpriteRenderer>().sprite.name; }
	public static GlobalDataBehaviour Global { get { return Find("GlobalData").GetComponent<GlobalDataBehaviour>(); } }
	public static GameBehaviour Game { get { return Find("fondo").GetComponent<GameBehaviour>(); } }
}
