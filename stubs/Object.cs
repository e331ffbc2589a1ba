// A stand-in for Unity's object model (UnityEngine): scene objects, components, messages and
// transforms, as far as the game's scripts and the host call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class RequireComponentAttribute : Attribute
	{
		/// <summary>
		/// The required type is ignored, so AddComponent adds nothing for it; Unity adds the
		/// required component along with the script.
		/// </summary>
		public RequireComponentAttribute(Type requiredComponent) { }
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component part = original as Component;
			GameObject copy = Copy(part ? part.gameObject : (GameObject)original, null);
			copy.name += "(Clone)";
			// The clone is always made active here; Unity's Instantiate keeps the original's
			// active state, so an inactive original gives an inactive clone.
			copy.isActive = true;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Awake(copy);
			return part ? copy.GetComponent(part.GetType()) : copy;
		}

		static GameObject Copy(GameObject source, Transform parent)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.isActive = source.isActive;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components)
				if (!(c is Transform))
				{
					// This is a shallow copy: reference fields are shared with the source, and
					// references into the copied hierarchy still point at the source. Unity copies
					// serialized fields and remaps such references to the clone.
					Component clone = (Component)c.MemberwiseClone();
					clone.gameObject = copy;
					copy.components.Add(clone);
				}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, copy.transform);
			return copy;
		}

		static void Awake(GameObject go)
		{
			go.Receive("Awake", null);
			foreach (Transform child in go.transform.children.ToArray())
				Awake(child.gameObject);
		}

		/// <summary>
		/// Destruction happens at once here, so the object tests false straight after the call;
		/// Unity delays it until after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go)
			{
				foreach (Transform child in go.transform.children.ToArray())
					Destroy(child.gameObject);
				foreach (Component c in go.components)
					c.destroyed = true;
				go.transform.parent = null;
				Player.scene.Remove(go);
			}
			obj.destroyed = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			ArrayList found = new ArrayList();
			foreach (GameObject go in Player.scene)
				if (go.active)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c) && c) found.Add(c);
			return (Object[])found.ToArray(type);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal bool isActive = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.scene.Add(this);
		}

		internal bool active { get { return isActive && (transform.parent == null || transform.parent.gameObject.active); } }

		/// <summary>
		/// Only the flag changes; Unity also sends OnEnable or OnDisable to the object's scripts.
		/// </summary>
		public void SetActive(bool value) { isActive = value; }

		/// <summary>
		/// No Awake is sent here; Unity calls Awake at once on a script added to an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && c) return c;
			return null;
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		/// <summary>
		/// Only an exact name matches; Unity's Find also takes a path such as "Base/Dropoff".
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Player.scene)
				if (go.name == name && go.active) return go;
			return null;
		}

		public Animation animation { get { return GetComponent(typeof(Animation)) as Animation; } }
		public AudioSource audio { get { return GetComponent(typeof(AudioSource)) as AudioSource; } }
		public Camera camera { get { return GetComponent(typeof(Camera)) as Camera; } }
		public Renderer renderer { get { return GetComponent(typeof(Renderer)) as Renderer; } }
		public Rigidbody rigidbody { get { return GetComponent(typeof(Rigidbody)) as Rigidbody; } }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Player.Delivered(Receive(methodName, value), methodName, options);
		}

		internal bool Receive(string methodName, object value)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b && b.Receive(methodName, value)) received = true;
			}
			return received;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, value, options);
		}

		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
				received |= t.gameObject.Receive(methodName, value);
			Player.Delivered(received, methodName, options);
		}
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) { Player.Run(this, routine); }

		// Calls the method of that name taking no parameter or one; one returning IEnumerator runs as a coroutine.
		internal bool Receive(string methodName, object value)
		{
			foreach (MethodInfo m in GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
			{
				int count = m.GetParameters().Length;
				if (m.Name != methodName || count > 1) continue;
				object result = m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, count == 0 ? null : new object[] { value }, null);
				if (result is IEnumerator) StartCoroutine((IEnumerator)result);
				return true;
			}
			return false;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		// Turns +z toward the target with world up; looking straight down puts +z at the top of the view.
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
			float yaw = flat < 1e-4f * d.magnitude ? 0 : Mathf.Atan2(d.x, d.z) * 57.29578f;
			rotation = Quaternion.Euler(-Mathf.Atan2(d.y, flat) * 57.29578f, yaw, 0);
		}
	}
}
