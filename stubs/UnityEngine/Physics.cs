// Stand-in for Unity's physics: colliders with world bounds from their transform, rays, lines and spheres tested
// against the bounds of enabled colliders on active objects, layers and masks. There are no dynamics: a
// Rigidbody holds its values (forces change its velocity and nothing moves it), a CharacterController moves
// its transform as told.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Queries test rays, lines and spheres against the axis-aligned bounds of enabled colliders.
	/// Hits come back sorted by distance, and Raycast returns the nearest one.
	/// </summary>
	public struct LayerMask
	{
		static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };
		static readonly List<string> added = new List<string>();
		internal static void ResetNames() => added.Clear();

		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };

		/// <summary>Unity's built-in layers have their numbers; each new name takes the next free number from 8 (-1 past 31).</summary>
		public static int NameToLayer(string layerName)
		{
			int i = Array.IndexOf(builtIn, layerName);
			if (i >= 0 || string.IsNullOrEmpty(layerName)) return string.IsNullOrEmpty(layerName) ? -1 : i;
			// A name that is not built in is defined on its first use. In Unity, NameToLayer gives
			// -1 for any name not set up among the project's layers.
			if (!added.Contains(layerName)) { if (added.Count >= 24) return -1; added.Add(layerName); }
			return 8 + added.IndexOf(layerName);
		}
		public static int GetMask(params string[] layerNames) => layerNames.Select(NameToLayer).Where(l => l >= 0).Aggregate(0, (m, l) => m | 1 << l);
	}

	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
	[Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider { get; internal set; }
		public Transform transform => collider == null ? null : collider.transform;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts = new ContactPoint[0];
		public Transform transform => collider == null ? null : collider.transform;
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
		public Vector3 ClosestPointOnBounds(Vector3 position) => bounds.ClosestPoint(position);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		public override Bounds bounds => Bounds.Around(transform, center, size);
	}

	public class CharacterController : Collider
	{
		public float height = 2f, radius = 0.5f, skinWidth = 0.08f;
		public Vector3 center;
		public Vector3 velocity { get; private set; }
		public bool isGrounded { get; private set; }
		public CollisionFlags collisionFlags { get; private set; }
		public override Bounds bounds => Bounds.Around(transform, center, new Vector3(2f * radius, Mathf.Max(height, 2f * radius), 2f * radius));

		/// <summary>Moves the transform by motion; it is grounded when it moved down onto another collider's top.</summary>
		public CollisionFlags Move(Vector3 motion)
		{
			// The full motion is applied whatever lies in the way, and only Below is ever
			// reported. Unity's CharacterController stops and slides at colliders.
			transform.position += motion;
			velocity = Time.deltaTime > 0f ? motion / Time.deltaTime : Vector3.zero;
			Bounds b = bounds;
			Vector3 foot = new Vector3(b.center.x, b.min.y + skinWidth, b.center.z);
			isGrounded = motion.y <= 0f && Physics.RaycastAll(new Ray(foot, Vector3.down), 2f * skinWidth + Mathf.Abs(motion.y))
				.Any(h => h.collider != this && !h.collider.isTrigger);
			collisionFlags = isGrounded ? CollisionFlags.Below : CollisionFlags.None;
			return collisionFlags;
		}
		/// <summary>
		/// No gravity is applied here, only the horizontal part of speed. Unity's SimpleMove
		/// applies gravity itself.
		/// </summary>
		public bool SimpleMove(Vector3 speed) { Move(new Vector3(speed.x, 0f, speed.z) * Time.deltaTime); return isGrounded; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1f;
		public bool useGravity = true, isKinematic, freezeRotation;

		Vector3 Change(Vector3 f, ForceMode mode) =>
			mode == ForceMode.Force ? f * Time.fixedDeltaTime / mass : mode == ForceMode.Acceleration ? f * Time.fixedDeltaTime : mode == ForceMode.Impulse ? f / mass : f;
		public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
		public void AddForce(Vector3 force, ForceMode mode) { if (!isKinematic) velocity += Change(force, mode); }
		public void AddRelativeForce(Vector3 force) => AddForce(transform.TransformDirection(force));
		public void AddForceAtPosition(Vector3 force, Vector3 position) => AddForceAtPosition(force, position, ForceMode.Force);
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
		{
			AddForce(force, mode);
			AddTorque(Vector3.Cross(position - transform.position, force), mode);
		}
		public void AddTorque(Vector3 torque) => AddTorque(torque, ForceMode.Force);
		public void AddTorque(float x, float y, float z) => AddTorque(new Vector3(x, y, z), ForceMode.Force);
		public void AddTorque(Vector3 torque, ForceMode mode) { if (!isKinematic && !freezeRotation) angularVelocity += Change(torque, mode); }
		public void AddRelativeTorque(Vector3 torque) => AddTorque(transform.TransformDirection(torque));
		public void AddRelativeTorque(float x, float y, float z) => AddRelativeTorque(new Vector3(x, y, z));
		// Unity's falloff: the full force at the centre, none at the radius; a radius of 0 reaches any distance.
		public void AddExplosionForce(float force, Vector3 explosionPosition, float radius) => AddExplosionForce(force, explosionPosition, radius, 0f, ForceMode.Force);
		public void AddExplosionForce(float force, Vector3 explosionPosition, float radius, float upwardsModifier) =>
			AddExplosionForce(force, explosionPosition, radius, upwardsModifier, ForceMode.Force);
		public void AddExplosionForce(float force, Vector3 explosionPosition, float radius, float upwardsModifier, ForceMode mode)
		{
			Vector3 from = explosionPosition - Vector3.up * upwardsModifier, d = transform.position - from;
			float dist = d.magnitude;
			if (radius > 0f && dist > radius) return;
			float scale = radius > 0f ? 1f - dist / radius : 1f;
			AddForce((dist > 1e-5f ? d / dist : Vector3.up) * force * scale, mode);
		}
		public void Sleep() { velocity = angularVelocity = Vector3.zero; }
	}

	[Serializable]
	public struct SoftJointLimit
	{
		public float limit, bounciness, spring, damper;
	}

	public class Joint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 anchor, axis = Vector3.right;
	}

	public class CharacterJoint : Joint
	{
		public Vector3 swingAxis = Vector3.up;
		public SoftJointLimit lowTwistLimit, highTwistLimit, swing1Limit, swing2Limit;
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2, DefaultRaycastLayers = ~IgnoreRaycastLayer;
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		internal static void ResetState() { gravity = new Vector3(0f, -9.81f, 0f); ignored.Clear(); }

		/// <summary>Recorded only: there are no collisions to ignore.</summary>
		public static void IgnoreCollision(Collider a, Collider b) => IgnoreCollision(a, b, true);
		public static void IgnoreCollision(Collider a, Collider b, bool ignore)
		{
			if (a == null || b == null) return;
			if (ignore) ignored.Add((a, b)); else { ignored.Remove((a, b)); ignored.Remove((b, a)); }
		}
		public static bool GetIgnoreCollision(Collider a, Collider b) => ignored.Contains((a, b)) || ignored.Contains((b, a));

		static IEnumerable<Collider> Colliders(int layerMask) =>
			Engine.SceneObjects().Where(g => g.activeInHierarchy && (layerMask & 1 << g.layer) != 0)
				.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed);

		internal static bool Hit(Collider c, Ray ray, float maxDistance, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Bounds b = c.bounds;
			// A ray that starts inside a collider's bounds hits it at distance 0 here. Unity's
			// raycasts do not detect a collider that contains the ray's origin.
			if (!b.IntersectRay(ray, out float d) || d > maxDistance) return false;
			Vector3 p = ray.GetPoint(d), rel = p - b.center, n = Vector3.zero;
			int axis = 0;
			float best = -1f;
			for (int i = 0; i < 3; i++)
			{
				float e = b.extents[i] > 0f ? Mathf.Abs(rel[i]) / b.extents[i] : 1f;
				if (e > best) { best = e; axis = i; }
			}
			n[axis] = rel[axis] >= 0f ? 1f : -1f;
			if (d == 0f) n = -ray.direction;
			hit = new RaycastHit { point = p, normal = n, distance = d, collider = c };
			return true;
		}

		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) => RaycastAll(ray, maxDistance, DefaultRaycastLayers);
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Colliders(layerMask))
				if (Hit(c, ray, maxDistance, out RaycastHit h)) hits.Add(h);
			return hits.OrderBy(h => h.distance).ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask);
			hitInfo = hits.FirstOrDefault();
			return hits.Length > 0;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) =>
			Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) => Linecast(start, end, out hitInfo, DefaultRaycastLayers);
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) =>
			Raycast(new Ray(start, end - start), out hitInfo, (end - start).magnitude, layerMask);

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) =>
			Colliders(layerMask).Where(c => c.bounds.SqrDistance(position) <= radius * radius).ToArray();
	}
}
