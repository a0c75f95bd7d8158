// Stand-in for Unity's physics: rigid bodies with gravity and drag, box and sphere colliders by their
// axis-aligned bounds, standing on solid boxes, trigger and collision messages, and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode
	{
		Acceleration,
		Impulse
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public float drag;

		public float mass = 1f;

		public bool useGravity = true;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			this.velocity += mode == ForceMode.Impulse ? force / this.mass : force * Time.deltaTime;
		}
	}

	public abstract class Collider : Component
	{
		public bool isTrigger;

		public Vector3 center;

		internal abstract Vector3 Extents { get; }

		internal Vector3 Min
		{
			get { return this.transform.position + this.center - this.Extents; }
		}

		internal Vector3 Max
		{
			get { return this.transform.position + this.center + this.Extents; }
		}

		internal bool Overlaps(Collider other, float margin)
		{
			Vector3 a = this.Min, b = this.Max, c = other.Min, d = other.Max;
			return a.x <= d.x + margin && c.x <= b.x + margin && a.y <= d.y + margin && c.y <= b.y + margin && a.z <= d.z + margin && c.z <= b.z + margin;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override Vector3 Extents
		{
			get { return this.size * 0.5f; }
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override Vector3 Extents
		{
			// The sphere is treated as its bounding cube, so rays and overlaps near the corners
			// hit where Unity's sphere would not.
			get { return new Vector3(this.radius, this.radius, this.radius); }
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		private static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		internal static void Step(float dt)
		{
			Collider[] colliders = Engine.Live().SelectMany(g => g.components).OfType<Collider>().ToArray();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			foreach (Rigidbody body in Engine.Live().SelectMany(g => g.components).OfType<Rigidbody>().ToArray())
			{
				if (body.useGravity)
				{
					body.velocity += Physics.gravity * dt;
				}
				body.velocity = body.velocity * Math.Max(0f, 1f - body.drag * dt);
				body.transform.position += body.velocity * dt;
				Collider own = body.GetComponent<Collider>();
				if (own == null)
				{
					continue;
				}
				// Only boxes are solid here, and they only lift the body onto their top; Unity
				// pushes bodies out along any axis, against every non-trigger shape.
				foreach (Collider solid in colliders.Where(c => c != own && !c.isTrigger && c is BoxCollider && c.Overlaps(own, 0f)))
				{
					Vector3 p = body.transform.position;
					p.y += solid.Max.y - own.Min.y;
					body.transform.position = p;
					if (body.velocity.y < 0f)
					{
						body.velocity = new Vector3(body.velocity.x, 0f, body.velocity.z);
					}
				}
				foreach (Collider other in colliders.Where(c => c != own && c.gameObject.activeInHierarchy && c.Overlaps(own, 0.01f)))
				{
					now.Add(Tuple.Create(own, other));
				}
			}
			foreach (Tuple<Collider, Collider> pair in now)
			{
				bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
				if (Physics.touching.Contains(pair))
				{
					if (trigger)
					{
						Physics.Notify(pair, "OnTriggerStay");
					}
				}
				else
				{
					// Solid contacts get only OnCollisionEnter in this stub; Unity also sends
					// OnCollisionStay and OnCollisionExit.
					Physics.Notify(pair, trigger ? "OnTriggerEnter" : "OnCollisionEnter");
				}
			}
			foreach (Tuple<Collider, Collider> pair in Physics.touching.Where(p => !now.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger)))
			{
				Physics.Notify(pair, "OnTriggerExit");
			}
			Physics.touching = now;
		}

		private static void Notify(Tuple<Collider, Collider> pair, string message)
		{
			bool collision = message == "OnCollisionEnter";
			object first = collision ? (object)new Collision { gameObject = pair.Item2.gameObject } : pair.Item2;
			object second = collision ? (object)new Collision { gameObject = pair.Item1.gameObject } : pair.Item1;
			if (pair.Item1 != null && pair.Item1.gameObject.activeInHierarchy)
			{
				Engine.Send(pair.Item1.gameObject, message, new object[] { first }, true);
			}
			if (pair.Item2 != null && pair.Item2.gameObject.activeInHierarchy)
			{
				Engine.Send(pair.Item2.gameObject, message, new object[] { second }, true);
			}
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			float best = float.MaxValue;
			Vector3 d = direction.normalized;
			foreach (Collider c in Engine.Live().SelectMany(g => g.components).OfType<Collider>())
			{
				float near = 0f, far = float.MaxValue;
				float[] o = { origin.x, origin.y, origin.z }, v = { d.x, d.y, d.z }, lo = { c.Min.x, c.Min.y, c.Min.z }, hi = { c.Max.x, c.Max.y, c.Max.z };
				bool inside = true;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					inside &= o[i] >= lo[i] && o[i] <= hi[i];
					if (Math.Abs(v[i]) < 1E-06f)
					{
						if (o[i] < lo[i] || o[i] > hi[i])
						{
							near = float.MaxValue;
						}
						continue;
					}
					float t1 = (lo[i] - o[i]) / v[i], t2 = (hi[i] - o[i]) / v[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (!inside && near <= far && near < best)
				{
					best = near;
					hitInfo = new RaycastHit { collider = c };
				}
			}
			return hitInfo.collider != null;
		}
	}
}
