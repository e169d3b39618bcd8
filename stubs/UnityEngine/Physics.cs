// Stand-in for Unity's physics: box colliders (a transform's position plus or minus half its
// localScale), Rigidbody velocity, CharacterController.Move (stopped by colliders that don't move),
// collisions and Physics.Raycast. No gravity and no push-back.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		internal Vector3 min { get { return transform.position - transform.localScale / 2; } }
		internal Vector3 max { get { return transform.position + transform.localScale / 2; } }

		internal bool Moves
		{
			get { return GetComponent<Rigidbody>() != null || GetComponent<CharacterController>() != null; }
		}

		internal bool Overlaps(Collider o)
		{
			Vector3 a = min, b = max, c = o.min, d = o.max;
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}

		internal bool Holds(Vector3 p)
		{
			Vector3 a = min, b = max;
			return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z;
		}

		/// <summary>Distance along the ray at which it enters the box grown by grow on each side, or infinity.</summary>
		internal float Entry(Vector3 o, Vector3 d, Vector3 grow = default(Vector3))
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] origin = { o.x, o.y, o.z }, dir = { d.x, d.y, d.z };
			Vector3 low = min - grow, high = max + grow;
			float[] lo = { low.x, low.y, low.z }, hi = { high.x, high.y, high.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dir[i]) < 1e-6f)
				{
					if (origin[i] < lo[i] || origin[i] > hi[i])
						return float.PositiveInfinity;
					continue;
				}
				float t1 = (lo[i] - origin[i]) / dir[i], t2 = (hi[i] - origin[i]) / dir[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far && near >= 0 ? near : float.PositiveInfinity;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}

	public class CharacterController : Component
	{
		/// <summary>Moves by motion, stopping where its box would come to overlap a collider that doesn't move.</summary>
		public void Move(Vector3 motion)
		{
			var own = GetComponent<Collider>();
			float part = 1;
			if (own != null)
				foreach (var c in Engine.Colliders())
					if (!c.Moves && !c.Overlaps(own))
						part = Math.Min(part, c.Entry(transform.position, motion, transform.localScale / 2));
			transform.position += motion * part;
		}
	}

	public class Collision
	{
		public readonly Collider collider;

		public Collision(Collider collider)
		{
			this.collider = collider;
		}

		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>The nearest active box that the ray enters within maxDistance; boxes holding the origin are passed over.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			var d = direction.normalized;
			foreach (var c in Engine.Colliders())
			{
				if (c.Holds(origin))
					continue;
				float t = c.Entry(origin, d);
				if (t <= maxDistance && t < hitInfo.distance)
					hitInfo = new RaycastHit { point = origin + d * t, distance = t, collider = c };
			}
			return hitInfo.collider != null;
		}
	}
}
