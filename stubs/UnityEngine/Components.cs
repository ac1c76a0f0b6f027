// Stand-in for the Unity engine: the built-in components. With no window and no speakers, each change that a
// player would see or hear is printed as one line, "<who>: <change>".
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
	}

	/// <summary>A box centred on its object, sized by transform.localScale.</summary>
	public class Collider : Component
	{
		public bool isTrigger;

		/// <summary>
		/// Only a Rigidbody on this same object is found, unlike Unity, which also gives a
		/// Rigidbody on a parent object that the collider moves with.
		/// </summary>
		public Rigidbody attachedRigidbody { get { return gameObject.rigidbody; } }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Component
	{
		bool muted;
		float loudness = 1;

		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public bool mute
		{
			get { return muted; }
			set { if (value != muted) Engine.Say(this, value ? "mute on" : "mute off"); muted = value; }
		}

		public float volume
		{
			get { return loudness; }
			set { if (value != loudness) Engine.Say(this, "volume " + value.ToString(System.Globalization.CultureInfo.InvariantCulture)); loudness = value; }
		}

		public void Play()
		{
			if (clip == null) return;
			isPlaying = true;
			Engine.Say(this, "play " + clip.name + (muted ? " (muted)" : ""));
		}

		public void Stop()
		{
			if (isPlaying) Engine.Say(this, "stop");
			isPlaying = false;
		}

		public void Pause()
		{
			if (isPlaying) Engine.Say(this, "pause");
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip shot) { Engine.Say(this, "one-shot " + shot.name + (muted ? " (muted)" : "")); }
	}

	public class Material
	{
		internal Renderer owner;
		Color shade = Color.white;

		public Color color
		{
			get { return shade; }
			set { if (!value.Equals(shade)) Engine.Say(owner, value.ToString()); shade = value; }
		}
	}

	public class Renderer : Component
	{
		Material own;

		public Material material { get { return own ?? (own = new Material { owner = this }); } }
	}

	public class GUIText : Component
	{
		string shown = "";

		public string text
		{
			get { return shown; }
			set { if (value != shown) Engine.Say(this, "\"" + value + "\""); shown = value; }
		}
	}
}
