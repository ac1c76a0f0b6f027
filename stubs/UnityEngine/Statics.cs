// Stand-in for the Unity engine: time, input, application, resources and random numbers.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	/// <summary>The host says which keys are held in each frame; a key is down in the frame it was first held.</summary>
	public static class Input
	{
		internal static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();

		static string Name(KeyCode key) { return key == KeyCode.UpArrow ? "up" : key.ToString().ToLowerInvariant(); }

		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKey(KeyCode key) { return GetKey(Name(key)); }
		public static bool GetKeyDown(string name) { return held.Contains(name) && !before.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(Name(key)); }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(int index) { Engine.NextLevel = index; }

		public static void Quit()
		{
			Engine.Log("quit");
			Engine.Quitted = true;
		}
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object asset;
			return assets.TryGetValue(path, out asset) ? asset : null;
		}
	}

	public static class Random
	{
		internal static System.Random numbers = new System.Random();

		public static float Range(float min, float max) { return min + (float)numbers.NextDouble() * (max - min); }

		/// <summary>max is left out.</summary>
		public static int Range(int min, int max) { return numbers.Next(min, max); }
	}
}
