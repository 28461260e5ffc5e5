// Stand-in for Unity's colliders and 2D trigger messages. Each frame, enabled 2D boxes on active
// objects that begin or stop overlapping get OnTriggerEnter2D or OnTriggerExit2D.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Collider : Behaviour { }

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
	}

	public class Rigidbody2D : Component { }

	public class Collider2D : Behaviour
	{
		/// <summary>The body this collider belongs to: on its object or a parent.</summary>
		internal Rigidbody2D Body
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody2D body = t.GetComponent<Rigidbody2D>();
					if (body != null) return body;
				}
				return null;
			}
		}

		internal virtual Vector2[] Corners() { return new Vector2[0]; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
		public Vector2 center;

		internal override Vector2[] Corners()
		{
			float w = size.x / 2f, h = size.y / 2f;
			return new[] { new Vector2(-w, -h), new Vector2(w, -h), new Vector2(w, h), new Vector2(-w, h) }
				.Select(c => (Vector2)transform.TransformPoint(center + c)).ToArray();
		}
	}

	internal static class Physics2D
	{
		internal static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		internal static void Step()
		{
			List<Collider2D> colliders = Host.ActiveObjects().SelectMany(o => o.components.OfType<Collider2D>())
				.Where(c => c.enabled && !c.destroyed).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			var corners = colliders.ToDictionary(c => c, c => c.Corners());
			var bodies = colliders.ToDictionary(c => c, c => c.Body);
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (!ReferenceEquals(bodies[a], bodies[b]) && Overlap(corners[a], corners[b])) now.Add(Key(a, b));
				}
			}
			foreach (var pair in now.Where(p => !touching.Contains(p)).ToList()) Send(pair, "OnTriggerEnter2D");
			foreach (var pair in touching.Where(p => !now.Contains(p)).ToList()) Send(pair, "OnTriggerExit2D");
			touching.Clear();
			touching.UnionWith(now);
		}

		/// <summary>The same for a pair whatever the order the colliders were found in.</summary>
		static (Collider2D, Collider2D) Key(Collider2D a, Collider2D b)
		{
			return RuntimeHelpers.GetHashCode(a) <= RuntimeHelpers.GetHashCode(b) ? (a, b) : (b, a);
		}

		static void Send((Collider2D, Collider2D) pair, string message)
		{
			Tell(pair.Item1, pair.Item2, message);
			Tell(pair.Item2, pair.Item1, message);
		}

		/// <summary>To the collider's object and, where it differs, to its body's object.</summary>
		static void Tell(Collider2D self, Collider2D other, string message)
		{
			self.gameObject.SendMessage(message, other);
			Rigidbody2D body = self.Body;
			if (body != null && body.gameObject != self.gameObject) body.gameObject.SendMessage(message, other);
		}

		/// <summary>Two convex outlines overlap unless an edge's normal separates them.</summary>
		static bool Overlap(Vector2[] a, Vector2[] b)
		{
			if (a.Length == 0 || b.Length == 0) return false;
			foreach (Vector2[] shape in new[] { a, b })
			{
				for (int i = 0; i < shape.Length; i++)
				{
					Vector2 edge = shape[(i + 1) % shape.Length] - shape[i];
					var normal = new Vector2(-edge.y, edge.x);
					float aMin = a.Min(p => p.x * normal.x + p.y * normal.y), aMax = a.Max(p => p.x * normal.x + p.y * normal.y);
					float bMin = b.Min(p => p.x * normal.x + p.y * normal.y), bMax = b.Max(p => p.x * normal.x + p.y * normal.y);
					if (aMax < bMin || bMax < aMin) return false;
				}
			}
			return true;
		}
	}
}
