// Stand-in for the Unity engine's built-in components: colliders with box triggers and
// raycasts, and renderer, rigid body, animator and audio parts that only remember what they
// are told. No rendering, no rigid-body simulation, no sound.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A box in the object's space; a disabled collider takes no part in triggers or raycasts.
	/// </summary>
	public abstract class Collider : Behaviour
	{
		public bool isTrigger;

		internal abstract Vector3 boxCenter { get; }
		internal abstract Vector3 boxSize { get; }

		internal bool live
		{
			get { return isActiveAndEnabled; }
		}

		/// <summary>
		/// The world-axis box around the transformed box.
		/// </summary>
		internal void WorldBounds(out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = boxCenter + Vector3.Scale(boxSize * 0.5f,
					new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
				Vector3 w = transform.TransformPoint(corner);
				min = new Vector3(Math.Min(min.x, w.x), Math.Min(min.y, w.y), Math.Min(min.z, w.z));
				max = new Vector3(Math.Max(max.x, w.x), Math.Max(max.y, w.y), Math.Max(max.z, w.z));
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Vector3 boxCenter { get { return center; } }
		internal override Vector3 boxSize { get { return size; } }
	}

	/// <summary>
	/// Collides as the box around its capsule; Move moves the transform.
	/// </summary>
	public class CharacterController : Collider
	{
		public Vector3 center = new Vector3(0f, 1f, 0f);
		public float radius = 0.5f;
		public float height = 2f;

		internal override Vector3 boxCenter { get { return center; } }
		internal override Vector3 boxSize { get { return new Vector3(radius * 2f, height, radius * 2f); } }

		public void Move(Vector3 motion)
		{
			transform.position = transform.position + motion;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
		{
			RaycastHit hit;
			return Raycast(origin, direction, out hit, maxDistance, layerMask);
		}

		/// <summary>
		/// The nearest box on the masked layers within the distance; a box that holds the origin
		/// is not hit.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			hitInfo.distance = float.MaxValue;
			Vector3 dir = direction.normalized;
			foreach (Collider c in Host.Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0)
				{
					continue;
				}
				float d;
				if (HitBox(c, origin, dir, out d) && d <= maxDistance && d < hitInfo.distance)
				{
					hitInfo.collider = c;
					hitInfo.distance = d;
				}
			}
			return hitInfo.collider != null;
		}

		static bool HitBox(Collider c, Vector3 origin, Vector3 dir, out float distance)
		{
			distance = 0f;
			Vector3 o = c.transform.InverseTransformPoint(origin) - c.boxCenter;
			Vector3 e = c.transform.InverseTransformPoint(origin + dir) - c.boxCenter - o;
			Vector3 half = c.boxSize * 0.5f;
			float[] os = { o.x, o.y, o.z };
			float[] es = { e.x, e.y, e.z };
			float[] hs = { half.x, half.y, half.z };
			float enter = float.MinValue;
			float exit = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(es[i]) < 1e-8f)
				{
					if (os[i] < -hs[i] || os[i] > hs[i])
					{
						return false;
					}
					continue;
				}
				float t1 = (-hs[i] - os[i]) / es[i];
				float t2 = (hs[i] - os[i]) / es[i];
				enter = Math.Max(enter, Math.Min(t1, t2));
				exit = Math.Min(exit, Math.Max(t1, t2));
			}
			if (enter > exit || enter < 0f)
			{
				return false;
			}
			distance = enter;
			return true;
		}
	}

	public class Material : Object
	{
		public Material(string name)
		{
			this.name = name;
		}
	}

	public class Renderer : Component
	{
		public Material material;
	}

	/// <summary>
	/// Keeps the forces it is given; nothing moves by them.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 force;

		public void AddForce(Vector3 force)
		{
			this.force = this.force + force;
		}
	}

	/// <summary>
	/// Remembers its float parameters and the state it was last told to play.
	/// </summary>
	public class Animator : Behaviour
	{
		public string state;
		Dictionary<string, float> _floats = new Dictionary<string, float>();

		public void SetFloat(string name, float value)
		{
			_floats[name] = value;
		}

		public float GetFloat(string name)
		{
			float value;
			return _floats.TryGetValue(name, out value) ? value : 0f;
		}

		public void Play(string stateName)
		{
			state = stateName;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	/// <summary>
	/// Remembers its volume, its clip and whether it was told to play.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}
}
