// Stand-in for the Unity engine: 2D colliders. Each frame the boxes' overlaps are tested and the
// trigger or collision callbacks are sent to both objects, as Unity's 2D physics reports contacts
// (one of the two must have a Rigidbody2D, on itself or a parent; colliders of one body never touch).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		internal Rigidbody2D Body { get { return go.GetComponentInParent<Rigidbody2D>(); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		/// <summary>The world box around the collider (rotations give the box around the turned box).</summary>
		public override Bounds bounds
		{
			get
			{
				Transform t = transform;
				Vector3 s = t.lossyScale;
				Vector3 c = t.TransformPoint(offset);
				float hx = System.Math.Abs(size.x * s.x) / 2, hy = System.Math.Abs(size.y * s.y) / 2;
				Quaternion r = t.rotation;
				Vector3 ax = r * new Vector3(hx, 0, 0), ay = r * new Vector3(0, hy, 0);
				float ex = System.Math.Abs(ax.x) + System.Math.Abs(ay.x), ey = System.Math.Abs(ax.y) + System.Math.Abs(ay.y);
				return new Bounds(new Vector3(c.x, c.y, 0), new Vector3(ex * 2, ey * 2, 0));
			}
		}
	}

	public class Collision2D
	{
		public Collider2D collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		internal static void Reset() { touching.Clear(); }

		static List<Collider2D> Active()
		{
			return Engine.AllSceneObjects().Where(g => g.activeInHierarchy)
				.SelectMany(g => g.GetComponents<Collider2D>()).Where(c => c.enabled).ToList();
		}

		internal static void Step()
		{
			List<Collider2D> all = Active();
			// Each collider's body and box are looked up once a step, not once a pair.
			Rigidbody2D[] body = all.Select(c => c.Body).ToArray();
			Bounds[] box = all.Select(c => c.bounds).ToArray();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Rigidbody2D ra = body[i], rb = body[j];
					if (ra == null && rb == null || ra != null && ra == rb) continue;
					if (box[i].Intersects(box[j])) now.Add(Order(all[i], all[j]));
				}
			foreach (var p in now)
				Report(p, touching.Contains(p) ? "Stay" : "Enter");
			// A pair ends with Exit only when the two move apart; a destroyed or switched off one ends silently.
			foreach (var p in touching.ToArray())
				if (!now.Contains(p) && all.Contains(p.Item1) && all.Contains(p.Item2))
					Report(p, "Exit");
			touching.Clear();
			touching.UnionWith(now.Where(p => !p.Item1.destroyed && !p.Item2.destroyed));
		}

		static (Collider2D, Collider2D) Order(Collider2D a, Collider2D b)
		{
			return a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
		}

		static void Report((Collider2D, Collider2D) p, string phase)
		{
			Collider2D a = p.Item1, b = p.Item2;
			if (a.isTrigger || b.isTrigger)
			{
				Send(a, "OnTriggerEnter2D".Replace("Enter", phase), b);
				Send(b, "OnTriggerEnter2D".Replace("Enter", phase), a);
			}
			else
			{
				Send(a, "OnCollision" + phase + "2D", new Collision2D { collider = b });
				Send(b, "OnCollision" + phase + "2D", new Collision2D { collider = a });
			}
		}

		static void Send(Collider2D c, string message, object arg)
		{
			// As in Unity, disabled scripts get these messages too.
			if (c.destroyed || c.go.destroyed) return;
			foreach (MonoBehaviour m in c.go.GetComponents<MonoBehaviour>())
				if (!m.destroyed && m.awoken) Engine.Call(m, message, arg);
		}

		/// <summary>A ray with no length: the colliders under the point, the topmost (last made) first.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			Collider2D hit = Active().Where(c => c.bounds.Contains(origin)).OrderByDescending(c => c.GetInstanceID()).FirstOrDefault();
			return new RaycastHit2D { collider = hit };
		}
	}
}
