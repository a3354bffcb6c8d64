// Stands in for Unity (UnityEngine): plain physics (boxes, a step, trigger messages, raycasts) and an orthographic camera.
// Not Unity; only what the scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, VelocityChange }

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	/// <summary>
	/// Has no members here, so a hit gives no point, distance or collider, unlike Unity's
	/// RaycastHit, which fills these in.
	/// </summary>
	public struct RaycastHit
	{
	}

	/// <summary>A box of size, centred on its transform; every collider is a trigger.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 size = Vector3.one;

		internal Vector3 Min { get { return transform.position - size / 2; } }
		internal Vector3 Max { get { return transform.position + size / 2; } }

		public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			if (!enabled || !this) return false;
			float near = 0, far = maxDistance;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { Min.x, Min.y, Min.z }, hi = { Max.x, Max.y, Max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-6f) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			return true;
		}

		internal bool Overlaps(Collider other)
		{
			Vector3 a = Min, b = Max, c = other.Min, e = other.Max;
			return a.x < e.x && c.x < b.x && a.y < e.y && c.y < b.y && a.z < e.z && c.z < b.z;
		}
	}

	/// <summary>
	/// Behaves as the same box as Collider and ignores any mesh, unlike Unity, which collides with
	/// the mesh shape.
	/// </summary>
	public class MeshCollider : Collider { }

	/// <summary>
	/// There is no gravity or mass here: Step never pulls bodies down, and Force mode adds force
	/// times step as if the mass were 1, unlike Unity, which applies gravity by default and divides
	/// by mass.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float drag, angularDrag = 0.05f;

		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode) { velocity += mode == ForceMode.Force ? force * Physics.step : force; }
		public void AddTorque(float x, float y, float z) { angularVelocity += new Vector3(x, y, z) * Physics.step; }
	}

	internal static class Physics
	{
		internal const float step = 0.02f;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>Moves every rigidbody (drag, velocity, turn about y), then sends trigger enter and exit messages.</summary>
		internal static void Step(float dt)
		{
			foreach (Rigidbody r in Engine.All<Rigidbody>())
			{
				r.velocity = r.velocity * Math.Max(0, 1 - r.drag * dt);
				r.angularVelocity = r.angularVelocity * Math.Max(0, 1 - r.angularDrag * dt);
				r.transform.position += r.velocity * dt;
				r.transform.rotation = Quaternion.Euler(0, r.angularVelocity.y * dt * Mathf.Rad2Deg, 0) * r.transform.rotation;
			}
			List<Collider> all = Engine.All<Collider>().FindAll(c => c.enabled);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all[i].Overlaps(all[j])) now.Add((all[i], all[j]));
			foreach (var pair in now) if (!touching.Contains(pair)) Tell(pair, "OnTriggerEnter");
			foreach (var pair in touching) if (!now.Contains(pair) && pair.Item1 && pair.Item2 && pair.Item1.enabled && pair.Item2.enabled) Tell(pair, "OnTriggerExit");
			touching = now;
		}

		static void Tell((Collider a, Collider b) pair, string message)
		{
			// As in Unity, disabled scripts get trigger messages too.
			foreach (Component m in pair.a.gameObject.components.ToArray()) if (pair.b) Engine.Send(m, message, pair.b);
			foreach (Component m in pair.b.gameObject.components.ToArray()) if (pair.a) Engine.Send(m, message, pair.a);
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main { get { GameObject o = GameObject.FindGameObjectWithTag("MainCamera"); return o == null ? null : o.GetComponent<Camera>(); } }
		float unit { get { return 2 * orthographicSize / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 offset = new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, 0);
			return new Ray(transform.position + transform.rotation * offset, transform.rotation * Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3(d.x / unit + Screen.width / 2f, d.y / unit + Screen.height / 2f, d.z);
		}
	}
}
