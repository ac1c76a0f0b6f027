// Stand-in for the Unity engine: the frame loop, scenes and messages, and the side that a host (the stand-in
// player, or a test) drives. It knows nothing of the game: the host registers the scenes and the resources.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The fixed length of a frame, in seconds.</summary>
		public const float Step = 1f / 60;

		/// <summary>Where the lines that a player would see or hear go.</summary>
		public static System.Action<string> Log = System.Console.WriteLine;

		/// <summary>What builds each scene, by its number.</summary>
		public static readonly Dictionary<int, System.Action> Scenes = new Dictionary<int, System.Action>();

		public static bool Quitted { get; internal set; }

		internal static readonly List<GameObject> Live = new List<GameObject>();
		internal static readonly List<Object> Doomed = new List<Object>();
		internal static int? NextLevel;

		static double clock;
		static readonly Dictionary<(System.Type, string), MethodInfo> messages = new Dictionary<(System.Type, string), MethodInfo>();
		static readonly Dictionary<string, System.Type> types = new Dictionary<string, System.Type>();

		/// <summary>The objects in the scene.</summary>
		public static IList<GameObject> Objects { get { return Live.AsReadOnly(); } }

		/// <summary>Registers what Resources.Load returns for the path; a GameObject is kept out of the scene.</summary>
		public static void Asset(string path, Object asset)
		{
			Resources.assets[path] = asset;
			Live.Remove(asset as GameObject);
		}

		/// <summary>Forgets every object, scene and resource, and sets time, input and physics back.</summary>
		public static void Reset()
		{
			Live.ForEach(g => g.destroyed = true);
			Live.Clear();
			Doomed.Clear();
			Scenes.Clear();
			Resources.assets.Clear();
			Input.held.Clear();
			Input.before.Clear();
			Physics.touching.Clear();
			Physics.gravity = new Vector3(0, -9.81f, 0);
			NextLevel = null;
			Quitted = false;
			clock = 0;
			Time.time = 0;
			Time.timeScale = 1;
			Application.loadedLevel = 0;
		}

		/// <summary>Destroys every object not kept by DontDestroyOnLoad and builds the scene.</summary>
		public static void Load(int level)
		{
			Doomed.AddRange(Live.Where(g => !g.keep));
			Bury();
			Application.loadedLevel = level;
			Log("scene " + level);
			Scenes[level]();
		}

		/// <summary>Runs one frame with these keys held.</summary>
		public static void Frame(params string[] keys)
		{
			Input.before = Input.held;
			Input.held = new HashSet<string>(keys);
			clock += Step * Time.timeScale;
			Time.time = (float)clock;
			StartScripts();
			if (Time.timeScale != 0) Physics.Step(Step * Time.timeScale);
			foreach (MonoBehaviour script in Scripts().Where(s => s.started).ToList())
				if (!script.Gone) Call(script, "Update", null);
			Bury();
			if (NextLevel == null) return;
			int next = NextLevel.Value;
			NextLevel = null;
			Load(next);
		}

		/// <summary>Sends a message, such as OnMouseUp, to the scripts of the object.</summary>
		public static void Send(GameObject target, string message)
		{
			StartScripts();
			Message(target, message, null);
		}

		internal static void Message(GameObject target, string message, object argument)
		{
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
				if (!script.Gone) Call(script, message, argument);
		}

		internal static void Say(Component who, string change) { Log(who.gameObject.Who + ": " + change); }

		/// <summary>A component type by its class name, from the engine or from the game's scripts.</summary>
		internal static System.Type TypeNamed(string name)
		{
			System.Type type;
			if (types.TryGetValue(name, out type)) return type;
			try { Assembly.Load("Assembly-CSharp"); } catch (System.IO.IOException) { }
			type = System.AppDomain.CurrentDomain.GetAssemblies()
				.Where(a => a == typeof(Component).Assembly || a.GetReferencedAssemblies().Any(r => r.Name == "UnityEngine"))
				.SelectMany(a => a.GetTypes())
				.First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
			return types[name] = type;
		}

		static void StartScripts()
		{
			List<MonoBehaviour> fresh;
			while ((fresh = Scripts().Where(s => !s.started).ToList()).Count > 0)
				foreach (MonoBehaviour script in fresh)
				{
					script.started = true;
					if (!script.Gone) Call(script, "Start", null);
				}
		}

		static IEnumerable<MonoBehaviour> Scripts() { return Live.SelectMany(g => g.components.OfType<MonoBehaviour>()); }

		/// <summary>Destroys what was passed to Destroy, with the children of a destroyed object.</summary>
		static void Bury()
		{
			while (Doomed.Count > 0)
			{
				Object[] doomed = Doomed.ToArray();
				Doomed.Clear();
				foreach (Object o in doomed)
				{
					o.destroyed = true;
					if (o is GameObject g) Doomed.AddRange(Live.Where(c => !c.destroyed && ReferenceEquals(c.transform.parent, g.transform)));
				}
				Live.RemoveAll(g => g.destroyed);
			}
		}

		/// <summary>Calls the message by name, private or public, with its parameter where it takes one.</summary>
		static void Call(MonoBehaviour script, string message, object argument)
		{
			MethodInfo method;
			System.Type type = script.GetType();
			if (!messages.TryGetValue((type, message), out method))
				messages[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try
			{
				method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + type.Name + "." + message + ")");
			}
		}
	}
}
