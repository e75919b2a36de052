// Stand-in for the Unity engine's physics: plain 2D bodies with gravity, landing on top of
// colliders and trigger overlaps, and taps through an orthographic camera onto 3D box colliders.
using System.Collections.Generic;

namespace UnityEngine
{
	public class PhysicsMaterial2D : Object { }

	public class Rigidbody2D : Component
	{
		public bool isKinematic, fixedAngle;
		public float gravityScale = 1f;
		public Vector2 velocity;

		/// <summary>Mass 1, over one step of 0.02 s.</summary>
		public void AddForce(Vector2 force)
		{
			velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
		}
	}

	public class Collider2D : Component
	{
		public bool isTrigger;
		public PhysicsMaterial2D sharedMaterial;

		/// <summary>Centred on the object: size times scale.</summary>
		public Bounds bounds
		{
			// The cast means only BoxCollider2D works here; any other collider throws, while Unity
			// gives bounds for every collider shape.
			get { return new Bounds { center = transform.position, size = Vector3.Scale(((BoxCollider2D)this).size, transform.lossyScale) }; }
		}

		internal bool Overlaps(Collider2D other)
		{
			Bounds a = bounds, b = other.bounds;
			return a.min.x < b.max.x && a.max.x > b.min.x && a.min.y < b.max.y && a.max.y > b.min.y;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public ContactPoint2D[] contacts;
	}

	public struct LayerMask
	{
		int mask;

		public static implicit operator int(LayerMask m) { return m.mask; }
		public static implicit operator LayerMask(int mask) { return new LayerMask { mask = mask }; }
	}

	public static class Physics2D
	{
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>(), overlapping = new HashSet<(Collider2D, Collider2D)>();

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			foreach (Collider2D c in Colliders())
			{
				Bounds b = c.bounds;
				float dx = System.Math.Max(0f, System.Math.Max(b.min.x - point.x, point.x - b.max.x));
				float dy = System.Math.Max(0f, System.Math.Max(b.min.y - point.y, point.y - b.max.y));
				// Triggers are never returned here, while Unity by default
				// (Physics2D.queriesHitTriggers) returns them too.
				if (!c.isTrigger && (layerMask & 1 << c.gameObject.layer) != 0 && dx * dx + dy * dy <= radius * radius) return c;
			}
			return null;
		}

		static List<Collider2D> Colliders()
		{
			List<Collider2D> all = new List<Collider2D>();
			foreach (GameObject g in Engine.objects)
				if (g.inScene && g.activeInHierarchy && g.GetComponent<Collider2D>() != null) all.Add(g.GetComponent<Collider2D>());
			return all;
		}

		/// <summary>
		/// Gravity and velocity move the bodies; a falling body stops on top of a non-trigger collider,
		/// and both objects get OnCollisionEnter2D when that contact begins. Overlaps that begin
		/// between a trigger and a collider with a body send OnTriggerEnter2D to both objects.
		/// </summary>
		internal static void Step()
		{
			List<Collider2D> all = Colliders();
			HashSet<(Collider2D, Collider2D)> nowTouching = new HashSet<(Collider2D, Collider2D)>(), nowOverlapping = new HashSet<(Collider2D, Collider2D)>();
			foreach (Collider2D own in all.ToArray())
			{
				Rigidbody2D body = own.rigidbody2D;
				if (body == null || body.isKinematic) continue;
				body.velocity = new Vector2(body.velocity.x, body.velocity.y - 9.81f * body.gravityScale * Time.deltaTime);
				float bottom = own.bounds.min.y;
				own.transform.position = own.transform.position + (Vector3)body.velocity * Time.deltaTime;
				// Only a falling body is stopped, and only on top of a collider; sideways and
				// upward contacts pass through, unlike Unity, which resolves contacts in every
				// direction.
				if (own.isTrigger || body.velocity.y > 0f) continue;
				foreach (Collider2D other in all)
				{
					Bounds a = own.bounds, b = other.bounds;
					if (other == own || other.isTrigger || a.min.x >= b.max.x || a.max.x <= b.min.x || bottom < b.max.y - 0.01f || a.min.y > b.max.y) continue;
					own.transform.position = own.transform.position + new Vector3(0f, b.max.y - a.min.y, 0f);
					body.velocity = new Vector2(body.velocity.x, 0f);
					nowTouching.Add((own, other));
					if (!touching.Contains((own, other)))
					{
						Vector2 point = new Vector2(own.transform.position.x, b.max.y);
						own.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject, contacts = new[] { new ContactPoint2D { point = point } } });
						other.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = own.gameObject, contacts = new[] { new ContactPoint2D { point = point } } });
					}
				}
			}
			touching = nowTouching;
			foreach (Collider2D a in all)
				foreach (Collider2D b in all)
				{
					if (a.rigidbody2D == null || a == b || !a.isTrigger && !b.isTrigger || b.rigidbody2D != null && nowOverlapping.Contains((b, a)) || !a.Overlaps(b)) continue;
					nowOverlapping.Add((a, b));
					if (overlapping.Contains((a, b)) || overlapping.Contains((b, a))) continue;
					a.SendMessage("OnTriggerEnter2D", b);
					b.SendMessage("OnTriggerEnter2D", a);
				}
			overlapping = nowOverlapping;
		}
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);
	}

	public struct Ray
	{
		internal Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>The nearest box collider of an active object whose x-y extent holds the ray's origin.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			foreach (GameObject g in Engine.objects)
			{
				BoxCollider box = g.GetComponent<BoxCollider>();
				if (box == null || !g.inScene || !g.activeInHierarchy) continue;
				Vector3 p = g.transform.position, s = Vector3.Scale(box.size, g.transform.lossyScale) * 0.5f;
				if (System.Math.Abs(ray.origin.x - p.x) <= s.x && System.Math.Abs(ray.origin.y - p.y) <= s.y && (hitInfo.collider == null || p.z < hitInfo.collider.transform.position.z))
					hitInfo.collider = box;
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>An orthographic camera, 10 units high on the screen.</summary>
	public class Camera : Behaviour
	{
		const float pixelsPerUnit = Screen.height / 10f;

		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 p = transform.position;
			// The ray gets no direction in this stub, unlike Unity's, which points along the
			// camera's forward axis.
			return new Ray { origin = new Vector3(p.x + (position.x - Screen.width / 2f) / pixelsPerUnit, p.y + (position.y - Screen.height / 2f) / pixelsPerUnit, p.z) };
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3((position.x - p.x) * pixelsPerUnit + Screen.width / 2f, (position.y - p.y) * pixelsPerUnit + Screen.height / 2f, position.z - p.z);
		}
	}
}
