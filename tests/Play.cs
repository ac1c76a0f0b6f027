using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One run of the game from scene 0, driven by the stand-in player's commands; it keeps what was printed.</summary>
public class Play
{
	public readonly List<string> Lines = new List<string>();

	public Play(params string[] commands)
	{
		Engine.Log = Lines.Add;
		Host.Boot();
		Do(commands);
	}

	/// <summary>Waits in the menu as a player does, clicks into a level (3 easy, 4 normal, 5 hard) and runs its first frame.</summary>
	public static Play Level(int scene)
	{
		return new Play("wait 10", "click startgame(txt)", "click " + new[] { "easy", "normal", "hard" }[scene - 3], "wait 1");
	}

	/// <summary>Runs the commands and returns the lines that they printed.</summary>
	public List<string> Do(params string[] commands)
	{
		int from = Lines.Count;
		foreach (string command in commands) Host.Command(command);
		return Lines.Skip(from).ToList();
	}

	/// <summary>Puts the player just short of z 393, drives past it and waits out the camera move.</summary>
	public List<string> Battle()
	{
		return Do("set z 392.9", "hold w 20", "wait 200");
	}

	/// <summary>Sets the player's speed, puts a box just ahead of it and returns what the next frame printed.</summary>
	public List<string> CrashAt(int speed)
	{
		Do("wait 30");
		Player.speedNumber = speed;
		Put("Prefabs/box1", 0, 0, Player.z + 0.8f);
		return Do("wait 1");
	}

	public static GameObject Tagged(string tag) { return GameObject.FindWithTag(tag); }

	public static PlayerScript Player { get { return (PlayerScript)Tagged("Player").GetComponent("PlayerScript"); } }

	/// <summary>The boss's health, read and written on whichever boss script the level has.</summary>
	public static int BossHealth
	{
		get { return (int)Boss.GetType().GetField("health").GetValue(Boss); }
		set { Boss.GetType().GetField("health").SetValue(Boss, value); }
	}

	static Component Boss { get { return Tagged("boss").GetComponent(new[] { "EasyBoss", "NormalBoss", "HardBoss" }[Application.loadedLevel - 3]); } }

	/// <summary>Puts a copy of a resource into the scene at a place.</summary>
	public static GameObject Put(string path, float x, float y, float z)
	{
		GameObject made = (GameObject)Object.Instantiate(Resources.Load(path));
		made.transform.position = new Vector3(x, y, z);
		return made;
	}

	public static int Count(string name) { return Engine.Objects.Count(g => g.name == name); }
}
