// Stand-in for the core of the Unity engine (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, WaitForSeconds and the component attributes): a scene of objects with
// components, messages called by name, coroutines and repeating invokes. Host (Host.cs) runs it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		internal float destroyAt = float.MaxValue;

		// Copies a GameObject with its components and children into the scene, at the root.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject survives this cast; a component passed in throws, whereas Unity
			// copies its whole object and returns the copied component.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Activated();
			return copy;
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0);
		}

		// The earliest schedule wins; the object goes at the end of the frame that reaches it.
		public static void Destroy(Object obj, float t)
		{
			if (!obj)
				return;
			obj.destroyAt = Math.Min(obj.destroyAt, Time.time + t);
			Host.doomed.Add(obj);
		}

		// As in Unity, a destroyed object compares equal to null and tests false.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		public override string ToString()
		{
			// Gives the bare name, whereas Unity appends the type in parentheses.
			return name;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.owner = this;
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value || destroyed)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (was && !value)
				Walk(Host.Sleep, true);
			else if (!was && activeInHierarchy)
				Activated();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.type) == null)
					AddComponent(required.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			// The object's name is copied once, so renaming the object later leaves the
			// component's name behind; in Unity a component's name always reads as its object's.
			c.name = name;
			components.Add(c);
			if (activeInHierarchy && !Host.building)
				Host.Wake(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			return GetComponent(typeof(T)) as T;
		}

		public T[] GetComponents<T>() where T : class
		{
			return components.OfType<T>().ToArray();
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		// Only objects active in the hierarchy are found, as in Unity.
		public static GameObject Find(string name)
		{
			foreach (GameObject g in Host.objects)
				if (g.name == name && g.activeInHierarchy)
					return g;
			return null;
		}

		internal void Activated()
		{
			if (activeInHierarchy && !Host.building)
				Walk(Host.Wake, false);
		}

		internal void Walk(Action<Component> act, bool self)
		{
			if (!active && !self)
				return;
			foreach (Component c in components.ToArray())
				act(c);
			foreach (Transform t in transform.children.ToArray())
				t.gameObject.Walk(act, false);
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.active = active;
			copy.transform.SetParent(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				Component k = c.Clone();
				k.owner = copy;
				copy.components.Add(k);
			}
			foreach (Transform t in transform.children)
				t.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken, started;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }

		public T GetComponent<T>() where T : class
		{
			return owner.GetComponent<T>();
		}

		public void SendMessage(string methodName)
		{
			Host.Send(owner, methodName, null);
		}

		// A copy for Instantiate: the same field values, with the engine's own state fresh.
		internal virtual Component Clone()
		{
			Component k = (Component)MemberwiseClone();
			k.awoken = k.started = k.destroyed = false;
			k.destroyAt = float.MaxValue;
			return k;
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				if (awoken && owner.activeInHierarchy)
					Host.Send(this, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal List<Routine> routines = new List<Routine>();
		internal List<Repeat> repeats = new List<Repeat>();

		// Runs to the first yield at once, as in Unity.
		public void StartCoroutine(IEnumerator routine)
		{
			Routine r = new Routine { body = routine };
			if (r.Step(this))
				routines.Add(r);
		}

		public void StopAllCoroutines()
		{
			routines.Clear();
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			repeats.Add(new Repeat { method = methodName, at = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			repeats.RemoveAll(r => r.method == methodName);
		}

		internal override Component Clone()
		{
			MonoBehaviour k = (MonoBehaviour)base.Clone();
			k.routines = new List<Routine>();
			k.repeats = new List<Repeat>();
			return k;
		}
	}

	internal class Routine
	{
		internal IEnumerator body;
		int wakeFrame;
		float wakeTime;

		internal bool Ready { get { return Host.frame >= wakeFrame && Time.time >= wakeTime - 1e-4f; } }

		// False once the coroutine has ended (or thrown).
		internal bool Step(MonoBehaviour owner)
		{
			try
			{
				if (!body.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Host.Report(owner, e);
				return false;
			}
			wakeFrame = Host.frame + 1;
			wakeTime = body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			return true;
		}
	}

	internal class Repeat
	{
		internal string method;
		internal float at, rate;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		Transform parentT;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Scale is kept but does not reach the children's positions: nothing here draws.
		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.position + parentT.rotation * localPosition; }
			set { localPosition = parentT == null ? value : parentT.rotation.inverse * (value - parentT.position); }
		}

		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : parentT.rotation.inverse * value; }
		}

		public Vector3 eulerAngles { set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public int childCount { get { return children.Count; } }

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParent(Transform value)
		{
			if (parentT != null)
				parentT.children.Remove(this);
			parentT = value;
			if (value != null)
				value.children.Add(this);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform FindChild(string name)
		{
			foreach (Transform t in children)
				if (t.gameObject.name == name)
					return t;
			return null;
		}

		public void LookAt(Vector3 target)
		{
			Vector3 d = target - position;
			double yaw = Math.Atan2(d.x, d.z) * 180 / Math.PI;
			double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI;
			rotation = Quaternion.Euler((float)pitch, (float)yaw, 0);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
