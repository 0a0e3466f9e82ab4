// Stand-in for the Unity engine: 2D trigger colliders (box and circle, with their transform's position,
// rotation and scale), the layer collision matrix, Raycast and OverlapPoint. Not a physics engine: no
// bodies, forces or contacts, only overlaps.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public abstract class Collider2D : Behaviour
	{
		public Vector2 offset;

		internal Vector2 center { get { return transform.TransformPoint(offset); } }

		internal float angle { get { return transform.rotation.eulerAngles.z * Mathf.Deg2Rad; } }

		internal Vector2 toLocal(Vector2 world)
		{
			Vector2 d = world - center;
			float c = Mathf.Cos(-angle), s = Mathf.Sin(-angle);
			return new Vector2(d.x * c - d.y * s, d.x * s + d.y * c);
		}

		internal Vector2 toWorldDirection(Vector2 local)
		{
			float c = Mathf.Cos(angle), s = Mathf.Sin(angle);
			return new Vector2(local.x * c - local.y * s, local.x * s + local.y * c);
		}

		internal abstract bool contains(Vector2 point);

		/// Distance along the unit direction to where the ray enters, 0 from inside, -1 for a miss.
		internal abstract float raycast(Vector2 origin, Vector2 direction);
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		internal Vector2 half
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Vector2(size.x * Math.Abs(s.x), size.y * Math.Abs(s.y)) * 0.5f;
			}
		}

		internal override bool contains(Vector2 point)
		{
			Vector2 p = toLocal(point), h = half;
			return Math.Abs(p.x) <= h.x && Math.Abs(p.y) <= h.y;
		}

		internal override float raycast(Vector2 origin, Vector2 direction)
		{
			Vector2 o = toLocal(origin), h = half;
			Vector2 d = toLocal(origin + direction) - o;
			float enter = 0, exit = float.MaxValue;
			if (!slab(o.x, d.x, h.x, ref enter, ref exit) || !slab(o.y, d.y, h.y, ref enter, ref exit)) return -1;
			return enter;
		}

		static bool slab(float o, float d, float h, ref float enter, ref float exit)
		{
			if (Math.Abs(d) < 1e-9f) return Math.Abs(o) <= h;
			float t1 = (-h - o) / d, t2 = (h - o) / d;
			enter = Math.Max(enter, Math.Min(t1, t2));
			exit = Math.Min(exit, Math.Max(t1, t2));
			return enter <= exit;
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal float worldRadius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
			}
		}

		internal override bool contains(Vector2 point) { return Vector2.Distance(point, center) <= worldRadius; }

		internal override float raycast(Vector2 origin, Vector2 direction)
		{
			Vector2 m = origin - center;
			float r = worldRadius;
			float c = Vector2.Dot(m, m) - r * r;
			if (c <= 0) return 0;
			float b = Vector2.Dot(m, direction);
			float disc = b * b - c;
			if (b > 0 || disc < 0) return -1;
			return -b - (float)Math.Sqrt(disc);
		}
	}

	public struct RaycastHit2D
	{
		public Vector2 point;
		public float distance;
		public Collider2D collider;
	}

	/// Each frame overlapping colliders on layers that collide get OnTriggerEnter2D once and
	/// OnTriggerExit2D when they part, also when one is turned off.
	public static class Physics2D
	{
		static readonly bool[,] ignored = new bool[32, 32];
		static Dictionary<long, Collider2D[]> touching = new Dictionary<long, Collider2D[]>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			ignored[layer1, layer2] = ignore;
			ignored[layer2, layer1] = ignore;
		}

		/// <summary>
		/// Every enabled collider on any layer counts here; Unity's default layer mask for
		/// OverlapPoint skips the Ignore Raycast layer.
		/// </summary>
		public static Collider2D OverlapPoint(Vector2 point)
		{
			foreach (Collider2D c in colliders())
			{
				if (c.contains(point)) return c;
			}
			return null;
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D hit = new RaycastHit2D();
			Vector2 d = direction.normalized;
			foreach (Collider2D c in colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t = c.raycast(origin, d);
				if (t >= 0 && t <= distance && (hit.collider is null || t < hit.distance))
				{
					hit = new RaycastHit2D { point = origin + d * t, distance = t, collider = c };
				}
			}
			return hit;
		}

		static List<Collider2D> colliders()
		{
			return new List<Collider2D>(Array.FindAll(Object.FindObjectsOfType<Collider2D>(), c => c.enabled));
		}

		/// <summary>
		/// Any two overlapping enabled colliders get trigger messages here; Unity sends them only
		/// when one of the pair is a trigger and one has a Rigidbody2D, and these colliders have no
		/// isTrigger to set.
		/// </summary>
		internal static void step()
		{
			List<Collider2D> list = colliders();
			Dictionary<long, Collider2D[]> now = new Dictionary<long, Collider2D[]>();
			for (int i = 0; i < list.Count; i++)
			{
				for (int j = i + 1; j < list.Count; j++)
				{
					Collider2D a = list[i], b = list[j];
					if (a.gameObject == b.gameObject || ignored[a.gameObject.layer, b.gameObject.layer] || !overlap(a, b)) continue;
					now[key(a, b)] = new[] { a, b };
				}
			}
			Dictionary<long, Collider2D[]> before = touching;
			touching = now;
			foreach (KeyValuePair<long, Collider2D[]> pair in before)
			{
				if (!now.ContainsKey(pair.Key)) send(pair.Value, "OnTriggerExit2D");
			}
			foreach (KeyValuePair<long, Collider2D[]> pair in now)
			{
				if (!before.ContainsKey(pair.Key)) send(pair.Value, "OnTriggerEnter2D");
			}
		}

		static void send(Collider2D[] pair, string message)
		{
			if (!pair[0].gameObject.destroyed) Host.sendMessage(pair[0].gameObject, message, pair[1]);
			if (!pair[1].gameObject.destroyed) Host.sendMessage(pair[1].gameObject, message, pair[0]);
		}

		static long key(Collider2D a, Collider2D b)
		{
			return ((long)a.GetInstanceID() << 32) | (uint)b.GetInstanceID();
		}

		internal static void reset() { touching.Clear(); }

		static bool overlap(Collider2D a, Collider2D b)
		{
			CircleCollider2D ca = a as CircleCollider2D, cb = b as CircleCollider2D;
			if (ca is object && cb is object) return Vector2.Distance(ca.center, cb.center) <= ca.worldRadius + cb.worldRadius;
			if (ca is object) return overlap((BoxCollider2D)b, ca);
			if (cb is object) return overlap((BoxCollider2D)a, cb);
			return overlap((BoxCollider2D)a, (BoxCollider2D)b);
		}

		static bool overlap(BoxCollider2D box, CircleCollider2D circle)
		{
			Vector2 p = box.toLocal(circle.center), h = box.half;
			Vector2 nearest = new Vector2(Mathf.Clamp(p.x, -h.x, h.x), Mathf.Clamp(p.y, -h.y, h.y));
			return Vector2.Distance(p, nearest) <= circle.worldRadius;
		}

		/// Separating axes: the two boxes' own axes.
		static bool overlap(BoxCollider2D a, BoxCollider2D b)
		{
			Vector2[] axes = { a.toWorldDirection(Vector2.right), a.toWorldDirection(Vector2.up), b.toWorldDirection(Vector2.right), b.toWorldDirection(Vector2.up) };
			Vector2 d = b.center - a.center;
			foreach (Vector2 n in axes)
			{
				if (Math.Abs(Vector2.Dot(d, n)) > extent(a, n) + extent(b, n)) return false;
			}
			return true;
		}

		static float extent(BoxCollider2D box, Vector2 n)
		{
			Vector2 h = box.half;
			return h.x * Math.Abs(Vector2.Dot(box.toWorldDirection(Vector2.right), n)) + h.y * Math.Abs(Vector2.Dot(box.toWorldDirection(Vector2.up), n));
		}
	}
}
