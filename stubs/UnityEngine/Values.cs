// Stand-in for the Unity engine: the value types that the game's scripts use.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	/// <summary>
	/// Holds only a shade name; Unity's Color holds four float channels.
	/// </summary>
	public struct Color
	{
		readonly string shade;

		Color(string shade) { this.shade = shade; }

		public static Color blue { get { return new Color("blue"); } }
		public static Color white { get { return new Color("white"); } }
		public static Color clear { get { return new Color("clear"); } }

		public override string ToString() { return shade; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
	}

	public enum KeyCode { UpArrow, Escape, N }
}
