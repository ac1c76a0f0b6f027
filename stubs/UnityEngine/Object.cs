// Stand-in for the Unity engine: objects, game objects, components and transforms, as the game's scripts use them.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string ownName;
		internal bool destroyed;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		internal virtual bool Gone { get { return destroyed; } }

		internal virtual Object Copy() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object original)
		{
			if ((object)original == null) throw new System.ArgumentException("The Object you want to instantiate is null.");
			return original.Copy();
		}

		public static void Destroy(Object obj) { Engine.Doomed.Add(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			// Marks only this object, so its children are still destroyed on load; Unity keeps a
			// root's whole hierarchy.
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keep = true;
		}

		static bool IsNull(Object o) { return (object)o == null || o.Gone; }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;

		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent("Transform");
			Engine.Live.Add(this);
		}

		public Rigidbody rigidbody { get { return Get<Rigidbody>(); } }
		public Collider collider { get { return Get<Collider>(); } }
		public AudioSource audio { get { return Get<AudioSource>(); } }
		public Renderer renderer { get { return Get<Renderer>(); } }
		public GUIText guiText { get { return Get<GUIText>(); } }

		T Get<T>() where T : Component { return (T)components.Find(c => c is T); }

		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }

		public Component AddComponent(string className)
		{
			Component c = (Component)System.Activator.CreateInstance(Engine.TypeNamed(className));
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name) { return Engine.Live.Find(g => g.name == name); }

		/// <summary>
		/// A tag that matches nothing gives null here; Unity throws when the tag is not defined.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Engine.Live.Find(g => g.tag == tag); }

		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

		internal string Who { get { return tag != "Untagged" ? tag : name; } }

		internal override Object Copy()
		{
			// Copies position and scale only; Unity's Instantiate also copies rotation and
			// children.
			GameObject copy = new GameObject(name + "(Clone)");
			copy.tag = tag;
			copy.transform.position = transform.position;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
				if (!(c is Transform)) copy.components.Add(c.CopyTo(copy));
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool Gone { get { return destroyed || gameObject.Gone; } }

		internal virtual Component CopyTo(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			if (c is MonoBehaviour script) script.started = false;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	/// <summary>Position is kept relative to the parent, so a child keeps its offset when its parent moves.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		Vector3 localPosition;

		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public Vector3 position
		{
			// Adds the parent's position only; Unity also applies the parent's rotation and scale.
			get { return (object)parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = (object)parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set { Vector3 world = position; parentTransform = value; position = world; }
		}
	}
}
