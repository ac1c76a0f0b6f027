// Stand-in for the Unity engine: plain box physics, no physics engine. Colliders are boxes centred on their
// object and sized by transform.localScale; bodies fall, are pushed out of solid colliders, and report contacts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Physics
	{
		const float Touch = 1e-4f;

		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>True when a solid collider that does not hold the origin lies on the ray within distance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			foreach (Collider c in Colliders().Where(c => !c.isTrigger))
			{
				float[] lo = Axes(Centre(c) - Half(c)), hi = Axes(Centre(c) + Half(c));
				float near = 0, far = distance;
				bool inside = true;
				for (int i = 0; i < 3; i++)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) inside = false;
					if (d[i] == 0) { if (o[i] < lo[i] || o[i] > hi[i]) far = -1; continue; }
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (!inside && near <= far) return true;
			}
			return false;
		}

		/// <summary>One step: bodies move, are pushed out of solid colliders, and new contacts are sent.</summary>
		internal static void Step(float seconds)
		{
			List<Collider> all = Colliders().ToList();
			List<Collider> bodies = all.FindAll(c => c.attachedRigidbody != null && !c.attachedRigidbody.isKinematic);
			foreach (Collider c in bodies)
			{
				Rigidbody body = c.attachedRigidbody;
				if (body.useGravity) body.velocity = body.velocity + gravity * seconds;
				c.gameObject.transform.position = Centre(c) + body.velocity * seconds;
			}
			// Colliders by the unit cells of z that they cover, so a body meets only its neighbours.
			Dictionary<int, List<Collider>> cells = new Dictionary<int, List<Collider>>();
			foreach (Collider c in all)
				foreach (int cell in Cells(c))
				{
					if (!cells.ContainsKey(cell)) cells[cell] = new List<Collider>();
					cells[cell].Add(c);
				}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider c in bodies)
				foreach (Collider other in Cells(c).Where(cells.ContainsKey).SelectMany(cell => cells[cell]).Distinct())
				{
					if (other.gameObject == c.gameObject) continue;
					if (!c.isTrigger && !other.isTrigger) PushOut(c, other);
					if (Overlap(c, other).All(v => v >= -Touch) && !now.Contains((other, c))) now.Add((c, other));
				}
			foreach ((Collider a, Collider b) in now.Where(pair => !touching.Contains(pair)))
			{
				bool trigger = a.isTrigger || b.isTrigger;
				Engine.Message(a.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", b);
				Engine.Message(b.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", a);
			}
			touching = now;
		}

		/// <summary>Moves the body out along the axis of least overlap; it loses its velocity on that axis.</summary>
		static void PushOut(Collider body, Collider other)
		{
			float[] overlap = Overlap(body, other);
			if (overlap.Any(v => v <= 0)) return;
			int axis = System.Array.IndexOf(overlap, overlap.Min());
			float[] p = Axes(Centre(body)), v = Axes(body.attachedRigidbody.velocity);
			p[axis] += Axes(Centre(body) - Centre(other))[axis] < 0 ? -overlap[axis] : overlap[axis];
			v[axis] = 0;
			body.gameObject.transform.position = new Vector3(p[0], p[1], p[2]);
			body.attachedRigidbody.velocity = new Vector3(v[0], v[1], v[2]);
		}

		static float[] Overlap(Collider a, Collider b)
		{
			float[] reach = Axes(Half(a) + Half(b)), gap = Axes(Centre(a) - Centre(b));
			return new[] { reach[0] - System.Math.Abs(gap[0]), reach[1] - System.Math.Abs(gap[1]), reach[2] - System.Math.Abs(gap[2]) };
		}

		static IEnumerable<int> Cells(Collider c)
		{
			int first = (int)System.Math.Floor(Centre(c).z - Half(c).z), last = (int)System.Math.Floor(Centre(c).z + Half(c).z);
			return Enumerable.Range(first, last - first + 1);
		}

		static IEnumerable<Collider> Colliders() { return Engine.Live.SelectMany(g => g.components.OfType<Collider>()); }

		static Vector3 Centre(Collider c) { return c.gameObject.transform.position; }

		static Vector3 Half(Collider c)
		{
			Vector3 s = c.gameObject.transform.localScale;
			return new Vector3(System.Math.Abs(s.x) / 2, System.Math.Abs(s.y) / 2, System.Math.Abs(s.z) / 2);
		}

		static float[] Axes(Vector3 v) { return new[] { v.x, v.y, v.z }; }
	}
}
