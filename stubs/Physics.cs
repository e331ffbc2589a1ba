// A stand-in for Unity's physics (UnityEngine): every collider is a sphere about its object's position.
// Each step moves the rigidbodies by their velocity, sends trigger and collision messages for the pairs
// that overlap, and rays hit the nearest solid sphere. There is no gravity and no pushing apart.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;

		internal Rigidbody body
		{
			get
			{
				Rigidbody found = null;
				for (Transform t = transform; t != null && !found; t = t.parent)
					found = t.rigidbody;
				return found;
			}
		}
	}

	public class CharacterController : Collider
	{
		/// <summary>
		/// Only moves the position by speed times the frame time, with no gravity and no
		/// collisions; Unity's SimpleMove applies gravity and is stopped by colliders.
		/// </summary>
		public void SimpleMove(Vector3 speed)
		{
			transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic, detectCollisions = true;
		public Vector3 velocity;
		public float mass = 1, drag;

		public void AddForce(Vector3 force) { velocity += force * (Time.deltaTime / mass); }

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 away = transform.position - (explosionPosition - Vector3.up * upwardsModifier);
			float distance = away.magnitude;
			if (distance < explosionRadius) AddForce(away.normalized * (explosionForce * (1 - distance / explosionRadius)));
		}

		internal void Move(float deltaTime)
		{
			velocity *= Math.Max(0, 1 - drag * deltaTime);
			transform.position += velocity * deltaTime;
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			direction = direction.normalized;
			foreach (Collider c in Colliders())
			{
				Vector3 to = c.transform.position - origin;
				float along = Vector3.Dot(to, direction);
				float miss = Vector3.Dot(to, to) - along * along - c.radius * c.radius;
				// Triggers are skipped here, while Unity's raycasts hit triggers by default.
				if (c.isTrigger || to.magnitude < c.radius || miss > 0) continue;
				float distance = along - (float)Math.Sqrt(-miss);
				if (distance < 0 || distance > maxDistance) continue;
				maxDistance = distance;
				hitInfo.collider = c;
				hitInfo.point = origin + direction * distance;
			}
			return hitInfo.collider != null;
		}

		// The colliders that take part: those whose nearest Rigidbody at or above them detects collisions.
		static List<Collider> Colliders()
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
			{
				Rigidbody body = c.body;
				if (!body || body.detectCollisions) found.Add(c);
			}
			return found;
		}

		static bool Moving(Collider c)
		{
			Rigidbody body = c.body;
			return body && !body.isKinematic;
		}

		internal static void Step()
		{
			foreach (Rigidbody body in Object.FindObjectsOfType(typeof(Rigidbody)))
				if (!body.isKinematic) body.Move(Time.deltaTime);
			List<Collider> colliders = Colliders();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!a || !b || a.gameObject == b.gameObject) continue;
					Vector3 pa = a.transform.position, pb = b.transform.position;
					if (Vector3.Distance(pa, pb) >= a.radius + b.radius) continue;
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					bool first = !touching.Contains(pair);
					now.Add(pair);
					// Trigger messages are sent even when neither side has a Rigidbody, and no
					// exit or stay collision message is ever sent. Unity needs a Rigidbody on one
					// of the pair and also sends OnTriggerExit, OnCollisionStay and
					// OnCollisionExit.
					if (a.isTrigger || b.isTrigger)
					{
						if (first) Both(a, b, "OnTriggerEnter", b, a);
						Both(a, b, "OnTriggerStay", b, a);
					}
					else if (first && (Moving(a) || Moving(b)))
					{
						ContactPoint contact = new ContactPoint();
						contact.point = pa + (pb - pa) * (a.radius / (a.radius + b.radius));
						Both(a, b, "OnCollisionEnter", Hit(b, contact), Hit(a, contact));
					}
				}
			touching = now;
		}

		static Collision Hit(Collider other, ContactPoint contact)
		{
			Collision hit = new Collision();
			hit.gameObject = other.gameObject;
			hit.contacts = new ContactPoint[] { contact };
			return hit;
		}

		static void Both(Collider a, Collider b, string message, object toA, object toB)
		{
			if (a && b) Player.Tell(a.gameObject, message, toA);
			if (a && b) Player.Tell(b.gameObject, message, toB);
		}
	}
}
