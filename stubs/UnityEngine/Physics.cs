// Stand-in for the Unity engine: plain physics with world-space boxes, trigger and collision messages (Stay from the first step on), gravity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		internal virtual Bounds WorldBounds() { return new Bounds(transform.position, Vector3.zero); }
		public Bounds bounds { get { return WorldBounds(); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		internal override Bounds WorldBounds()
		{
			Vector3 s = Vector3.Scale(size, transform.lossyScale);
			return new Bounds(transform.TransformPoint(center), new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
		}
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public bool Intersects(Bounds b)
		{
			return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1f;
		public Vector3 velocity;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public void MovePosition(Vector3 p) { transform.position = p; }
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			switch (mode)
			{
				case ForceMode.Impulse: velocity += force / mass; break;
				case ForceMode.VelocityChange: velocity += force; break;
				case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
				default: velocity += force / mass * Time.fixedDeltaTime; break;
			}
		}
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static HashSet<(Collider, Collider)> mTouching = new HashSet<(Collider, Collider)>();

		static bool Live(Collider c) { return !c.mDestroyed && c.enabled && c.gameObject.activeInHierarchy; }

		/// <summary>Moves free bodies, then sends Enter/Stay/Exit to each collider's own object for pairs that overlap.</summary>
		internal static void Step(float dt)
		{
			foreach (var tGo in EngineLoop.AllObjects())
			{
				var rb = tGo.GetComponent<Rigidbody>();
				if (rb == null || rb.isKinematic || !tGo.activeInHierarchy) continue;
				if (rb.useGravity) rb.velocity += gravity * dt;
				// Bodies only move by their velocity. Nothing here pushes overlapping solid
				// colliders apart as Unity's solver does, so they pass through each other.
				rb.transform.position += rb.velocity * dt;
			}

			var tColliders = EngineLoop.AllObjects().SelectMany(g => g.GetComponents<Collider>()).Where(Live).ToArray();
			var tBounds = tColliders.Select(c => c.WorldBounds()).ToArray();
			var tNow = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < tColliders.Length; i++)
				for (int j = i + 1; j < tColliders.Length; j++)
				{
					Collider a = tColliders[i], b = tColliders[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (ra != null && ra == rb) continue;
					if (!tBounds[i].Intersects(tBounds[j])) continue;
					bool tbTrigger = a.isTrigger || b.isTrigger;
					// Trigger pairs pass even when neither side has a Rigidbody, while Unity sends
					// trigger messages only when at least one of the two colliders has one.
					if (!tbTrigger && !((ra != null && !ra.isKinematic) || (rb != null && !rb.isKinematic))) continue;
					tNow.Add((a, b));
				}

			foreach (var p in tNow)
			{
				bool tbTrigger = p.Item1.isTrigger || p.Item2.isTrigger;
				if (!mTouching.Contains(p)) Notify(p, tbTrigger ? "OnTriggerEnter" : "OnCollisionEnter");
				// OnCollisionStay is never sent here, though Unity sends it every physics step
				// while solid colliders keep touching.
				if (tbTrigger) Notify(p, "OnTriggerStay");
			}
			foreach (var p in mTouching)
				if (!tNow.Contains(p) && !p.Item1.mDestroyed && !p.Item2.mDestroyed)
					Notify(p, p.Item1.isTrigger || p.Item2.isTrigger ? "OnTriggerExit" : "OnCollisionExit");
			mTouching = tNow;
		}

		static void Notify((Collider, Collider) pair, string message)
		{
			Send(pair.Item1, pair.Item2, message);
			Send(pair.Item2, pair.Item1, message);
		}

		static void Send(Collider to, Collider other, string message)
		{
			if (to.mDestroyed || !to.gameObject.activeInHierarchy) return;
			object tArg = message.StartsWith("OnCollision") ? new Collision { collider = other } : (object)other;
			// Disabled scripts are skipped here, while Unity sends collision and trigger messages
			// to disabled MonoBehaviours as well.
			foreach (var m in to.gameObject.GetComponents<MonoBehaviour>())
				if (m.enabled) EngineLoop.Send(m, message, tArg);
		}
	}
}
