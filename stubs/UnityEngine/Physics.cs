// Stand-in for Unity's physics: box colliders and triggers, rigidbodies, joints, wheel colliders and raycasts.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Unity also has Impulse and VelocityChange modes; this stub offers only Force and
	/// Acceleration.
	/// </summary>
	public enum ForceMode { Force, Acceleration }

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger;
	}

	/// <summary>An axis-aligned box of size around its object's position plus center.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		/// <summary>
		/// The box ignores the object's rotation and scale, unlike Unity, where a BoxCollider turns
		/// and scales with its transform.
		/// </summary>
		Vector3 Min => transform.position + center - size / 2;
		Vector3 Max => transform.position + center + size / 2;
		internal bool Overlaps(BoxCollider o)
		{
			Vector3 a0 = Min, a1 = Max, b0 = o.Min, b1 = o.Max;
			return a0.x < b1.x && b0.x < a1.x && a0.y < b1.y && b0.y < a1.y && a0.z < b1.z && b0.z < a1.z;
		}
		internal bool Intersect(Ray ray, out float distance, out Vector3 normal)
		{
			distance = 0; normal = Vector3.zero;
			Vector3 lo = Min, hi = Max;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			int axis = -1;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i];
				if (Math.Abs(d) < 1e-8f) { if (o < lo[i] || o > hi[i]) return false; continue; }
				float t1 = (lo[i] - o) / d, t2 = (hi[i] - o) / d;
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				if (t1 > near) { near = t1; axis = i; }
				far = Math.Min(far, t2);
			}
			if (near > far || near < 0 || axis < 0) return false;
			distance = near;
			normal[axis] = ray.direction[axis] > 0 ? -1 : 1;
			return true;
		}
	}

	public class WheelCollider : Collider { public float suspensionDistance = 0.2f; }

	/// <summary>Velocity moves the object each physics step unless kinematic; drag slows it; no gravity.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f, drag;
		public bool isKinematic;
		[NonSerialized] Vector3 pendingChange;
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			pendingChange += (mode == ForceMode.Acceleration ? force : force / mass) * Time.fixedDeltaTime;
		}
		internal void Step(float dt)
		{
			if (isKinematic) { pendingChange = Vector3.zero; return; }
			velocity = (velocity + pendingChange) / (1 + drag * dt);
			pendingChange = Vector3.zero;
			transform.position += velocity * dt;
		}
	}

	/// <summary>
	/// These joints only store connectedBody and hold no bodies together, unlike Unity's joints.
	/// </summary>
	public class Joint : Component { public Rigidbody connectedBody; }
	public class ConfigurableJoint : Joint { }
	public class SpringJoint : Joint { }
	public class CharacterJoint : Joint { }

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity) =>
			EngineHost.Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity) =>
			EngineHost.Raycast(ray, out hitInfo, maxDistance);
	}
}
