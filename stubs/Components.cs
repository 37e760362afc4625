// Stand-in for Unity's built-in components (Camera, Physics and colliders, NavMeshAgent, Animation,
// AudioSource, renderers, GUIText) and their assets (AudioClip, Texture, Material). Plain: nothing
// is drawn or heard; colliders are spheres and axis-aligned boxes, an agent walks in a straight line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float aspect = (float)Screen.width / Screen.height;

		// The enabled camera tagged "MainCamera" on an active object.
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Host.objects)
					if (g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled)
						return c;
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(fieldOfView * Math.PI / 360);
			Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * tan * aspect, (position.y / Screen.height * 2 - 1) * tan, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Collision
	{
		public Transform transform;
	}

	public class Rigidbody : Component
	{
	}

	public abstract class Collider : Behaviour
	{
		public bool isTrigger;

		// The half size of the box, or the radius of the sphere in x.
		internal abstract bool box { get; }
		internal abstract Vector3 half { get; }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override bool box { get { return false; } }
		internal override Vector3 half { get { return new Vector3(radius, radius, radius); } }
	}

	// Taken as a sphere of its radius.
	public class CapsuleCollider : SphereCollider
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		internal override bool box { get { return true; } }
		internal override Vector3 half { get { return size / 2; } }
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo);
		}

		// The nearest enabled collider on an active object; one the ray starts inside is passed over.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				float t = Cast(c, origin, d);
				if (t >= 0 && t < best)
				{
					best = t;
					hitInfo.point = origin + d * t;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}

		static List<Collider> Colliders()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject g in Host.objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is Collider k && k.enabled)
							all.Add(k);
			return all;
		}

		static float Cast(Collider c, Vector3 o, Vector3 d)
		{
			Vector3 center = c.transform.position, half = c.half;
			if (!c.box)
			{
				Vector3 oc = o - center;
				float b = Vector3.Dot(oc, d), cc = Vector3.Dot(oc, oc) - half.x * half.x;
				float disc = b * b - cc;
				if (cc < 0 || disc < 0)
					return -1;
				return -b - (float)Math.Sqrt(disc);
			}
			float near = float.MinValue, far = float.MaxValue;
			float[] os = { o.x - center.x, o.y - center.y, o.z - center.z }, ds = { d.x, d.y, d.z }, hs = { half.x, half.y, half.z };
			bool inside = true;
			for (int i = 0; i < 3; i++)
			{
				inside &= Math.Abs(os[i]) < hs[i];
				if (Math.Abs(ds[i]) < 1e-9f)
				{
					if (Math.Abs(os[i]) > hs[i])
						return -1;
					continue;
				}
				float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return inside || near > far || near < 0 ? -1 : near;
		}

		static bool Overlap(Collider a, Collider b)
		{
			if (a.box && b.box)
			{
				Vector3 d = a.transform.position - b.transform.position, s = a.half + b.half;
				return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
			}
			if (a.box)
				return Overlap(b, a);
			Vector3 p = a.transform.position, q = b.transform.position, h = b.half;
			if (b.box)
				q = new Vector3(Mathf.Clamp(p.x, q.x - h.x, q.x + h.x), Mathf.Clamp(p.y, q.y - h.y, q.y + h.y), Mathf.Clamp(p.z, q.z - h.z, q.z + h.z));
			return (p - q).magnitude < a.half.x + (b.box ? 0 : h.x);
		}

		// A pair that starts to overlap: OnTriggerEnter to both when either is a trigger, else
		// OnCollisionEnter.
		internal static void Step()
		{
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (Overlap(all[i], all[j]))
					{
						now.Add((all[i], all[j]));
						if (!touching.Contains((all[i], all[j])))
							entered.Add((all[i], all[j]));
					}
			touching = now;
			foreach ((Collider a, Collider b) in entered)
			{
				// Unlike Unity, neither collider needs a Rigidbody here; Unity sends neither
				// message when both objects lack one.
				if (a.isTrigger || b.isTrigger)
				{
					Host.Send(a.gameObject, "OnTriggerEnter", b);
					Host.Send(b.gameObject, "OnTriggerEnter", a);
				}
				else
				{
					Host.Send(a.gameObject, "OnCollisionEnter", new Collision { transform = b.transform });
					Host.Send(b.gameObject, "OnCollisionEnter", new Collision { transform = a.transform });
				}
			}
		}
	}

	// Walks to its destination in a straight line at its speed and stops exactly on it.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 target;
		bool moving;

		public Vector3 destination
		{
			get { return target; }
			set
			{
				target = value;
				moving = true;
			}
		}

		internal void Step()
		{
			if (!moving)
				return;
			Vector3 d = target - transform.position;
			float step = speed * Time.deltaTime;
			if (d.magnitude <= step)
			{
				transform.position = target;
				moving = false;
			}
			else
				transform.position = transform.position + d / d.magnitude * step;
		}
	}

	// Records the clip it was last told to play.
	public class Animation : Behaviour
	{
		public string lastPlayed;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState state))
					states[name] = state = new AnimationState();
				return state;
			}
		}

		public bool Play(string animation)
		{
			lastPlayed = animation;
			// True here even for a clip name never added, whereas Unity returns false when the
			// animation cannot be played.
			return true;
		}

		public void CrossFade(string animation)
		{
			lastPlayed = animation;
		}

		internal override Component Clone()
		{
			Animation k = (Animation)base.Clone();
			k.states = new Dictionary<string, AnimationState>();
			return k;
		}
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			// Nothing clears isPlaying in this stub, so it stays true; in Unity it turns false
			// once the clip ends.
			isPlaying = true;
		}
	}

	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Behaviour
	{
		public Material[] materials = { new Material() };
		/// <summary>
		/// Reading this getter gives the shared first entry, unlike Unity's renderer.material,
		/// which hands this renderer its own instance.
		/// </summary>
		public Material material { get { return materials[0]; } set { materials[0] = value; } }

		// Each copy gets materials of its own, as Unity's renderer.materials gives.
		internal override Component Clone()
		{
			Renderer k = (Renderer)base.Clone();
			k.materials = Array.ConvertAll(materials, m => new Material { name = m.name, mainTexture = m.mainTexture });
			return k;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class GUIText : Behaviour
	{
		public string text;
	}
}
