// Stand-in for the Unity player: it builds the game's six scenes and its Resources folder, with blank art and
// sound, loads scene 0 and plays frames from commands typed one a line on standard input. No game logic is here:
// the scenes hold only what the game's scripts look up, by tag or by name.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	static readonly Vector3 One = new Vector3(1, 1, 1);
	static GameObject hovered;

	public static void Main()
	{
		Boot();
		string line;
		while (!Engine.Quitted && (line = Console.ReadLine()) != null && Command(line)) { }
	}

	/// <summary>Sets the engine up with the game's scenes and resources, and loads scene 0.</summary>
	public static void Boot()
	{
		Engine.Reset();
		hovered = null;
		// Tiles are thin, so the player's front ray passes over them; boxes are unit cubes, so one stacks on another.
		Vector3 tile = new Vector3(1, 0.2f, 1);
		Prefab("Prefabs/basetile", tile);
		Prefab("Prefabs/bosstile", tile);
		Prefab("Prefabs/firetile", tile, "FireTile");
		for (int i = 1; i <= 9; i++)
		{
			Prefab("Prefabs/tile" + i, tile);
			Prefab("Prefabs/box" + i, One);
		}
		// Bullets are small enough that a boss's shots, fired a few frames apart, never touch one another.
		Prefab("Bullet/Bullet", new Vector3(0.05f, 0.05f, 0.05f), "Rigidbody", "BulletScript").rigidbody.useGravity = false;
		foreach (string blank in new[] { "Ring Explosion", "Destruction" })
			Engine.Asset("Particles/Resources/" + blank, new GameObject(blank));
		foreach (string song in new[] { "track1", "easySong", "normalSong", "hardSong", "battleSong" })
			Engine.Asset("Audio/Music/" + song, new AudioClip(song));
		foreach (string effect in new[] { "menu", "powerup", "hitfloor", "healthreduce", "explosion" })
			Engine.Asset("Audio/Sound Effects/" + effect, new AudioClip(effect));

		Engine.Scenes[0] = () =>
		{
			Make("Main Camera", "MainCamera", new Vector3(0, 1, -10), One, "MainMenuCamera", "SoundScripts");
			Text("startgame(txt)", "theStartGame");
			Text("options(txt)", "theOptions");
			Text("quit(txt)", "theQuit");
		};
		Engine.Scenes[1] = () =>
		{
			Text("music(txt)", "theMusic");
			Text("musicon(txt)");
			Text("musicoff(txt)");
			Text("soundeffect(txt)", "theSoundEffect");
			Text("effecton(txt)");
			Text("effectoff(txt)");
			Text("back(txt)", "theBack");
		};
		Engine.Scenes[2] = () =>
		{
			Text("easy", "selectEasy");
			Text("normal", "selectNormal");
			Text("hard", "selectHard");
		};
		Engine.Scenes[3] = () => Level("easyLevel", "levelSounds", "EasyBoss");
		Engine.Scenes[4] = () => Level("normalLevel", "levelSoundsNormal", "NormalBoss");
		Engine.Scenes[5] = () => Level("hardLevel", "levelSoundsHard", "HardBoss");
		Engine.Load(0);
	}

	/// <summary>Carries out one command line; false when it is quit.</summary>
	public static bool Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		switch (words[0])
		{
			case "quit":
				return false;
			case "show":
				Engine.Log(Show());
				return true;
			case "set":
				// The one piece of Unity's Inspector that is here: a public field of the scene's PlayerScript.
				GameObject player = GameObject.Find("Player");
				FieldInfo field = words.Length == 3 ? typeof(PlayerScript).GetField(words[1], BindingFlags.Public | BindingFlags.Instance) : null;
				if (player == null || field == null)
					Engine.Log(player == null ? "no player" : "PlayerScript has no public field " + (words.Length > 1 ? words[1] : "named"));
				else
					field.SetValue(player.GetComponent("PlayerScript"), Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
				return true;
			case "wait":
			case "hold":
				string[] keys = words[0] == "hold" ? words[1].Split('+') : new string[0];
				for (int frames = int.Parse(words[words.Length - 1]); frames > 0 && !Engine.Quitted; frames--)
					Engine.Frame(keys);
				return !Engine.Quitted;
			case "hover":
			case "leave":
			case "click":
				GameObject target = words.Length == 2 ? GameObject.FindWithTag(words[1]) : null;
				if (target == null)
				{
					Engine.Log("nothing tagged " + (words.Length > 1 ? words[1] : "that"));
					return true;
				}
				if (words[0] == "leave")
				{
					Engine.Send(target, "OnMouseExit");
					hovered = null;
				}
				else if (hovered != target)
				{
					if (hovered != null) Engine.Send(hovered, "OnMouseExit");
					Engine.Send(target, "OnMouseEnter");
					hovered = target;
				}
				if (words[0] == "click") Engine.Send(target, "OnMouseUp");
				Engine.Frame();
				return !Engine.Quitted;
			default:
				Engine.Log("unknown command: " + line);
				return true;
		}
	}

	/// <summary>The scene, the time, the player, the boss, the camera and its angles, and the number of live objects.</summary>
	static string Show()
	{
		string shown = "scene " + Application.loadedLevel + " time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture);
		GameObject player = GameObject.Find("Player"), boss = GameObject.Find("boss"), cam = GameObject.FindWithTag("MainCamera");
		if (player != null)
		{
			PlayerScript p = (PlayerScript)player.GetComponent("PlayerScript");
			shown += " player " + player.transform.position + " speed " + p.speedNumber + " health " + p.health;
		}
		if (boss != null)
		{
			Component b = boss.GetComponent("EasyBoss") ?? boss.GetComponent("NormalBoss") ?? boss.GetComponent("HardBoss");
			int health = b is EasyBoss e ? e.health : b is NormalBoss n ? n.health : ((HardBoss)b).health;
			shown += " boss " + boss.transform.position + " health " + health;
		}
		if (cam != null) shown += " camera " + cam.transform.position + " turned " + cam.transform.eulerAngles;
		return shown + " objects " + Engine.Objects.Count;
	}

	/// <summary>A level: the scene object, the player and its gun, the camera, the boss and its gun, and the HUD.</summary>
	static void Level(string level, string sounds, string bossScript)
	{
		Make("Level", "scene", new Vector3(0, 0, 0), One, level, sounds);
		GameObject player = Make("Player", "Player", new Vector3(0, 1, 0), new Vector3(0.3f, 0.3f, 0.3f), "Rigidbody", "Collider", "PlayerScript");
		Make("gun", "gun", new Vector3(0, 1, 0.3f), One).transform.parent = player.transform;
		Make("Main Camera", "MainCamera", new Vector3(0, 2, -3), One);
		GameObject boss = Make("boss", "boss", new Vector3(0, -0.4f, 397), new Vector3(1, 2, 1), "Rigidbody", "Collider", bossScript);
		Make("egun", "egun", new Vector3(0, 0.25f, 396.4f), One).transform.parent = boss.transform;
		foreach (string hud in new[] { "speed", "pause", "playerhealth", "bosshealth" })
			Make(hud, hud, new Vector3(0, 0, 0), One, "GUIText");
	}

	static void Text(string tag, params string[] scripts)
	{
		Make(tag, tag, new Vector3(0, 0, 0), One, new[] { "Renderer" }.Concat(scripts).ToArray());
	}

	static GameObject Prefab(string path, Vector3 scale, params string[] components)
	{
		GameObject prefab = Make(path.Substring(path.LastIndexOf('/') + 1), "Untagged", new Vector3(0, 0, 0), scale, new[] { "Collider" }.Concat(components).ToArray());
		Engine.Asset(path, prefab);
		return prefab;
	}

	static GameObject Make(string name, string tag, Vector3 position, Vector3 scale, params string[] components)
	{
		GameObject made = new GameObject(name);
		made.tag = tag;
		made.transform.position = position;
		made.transform.localScale = scale;
		foreach (string component in components) made.AddComponent(component);
		return made;
	}
}
