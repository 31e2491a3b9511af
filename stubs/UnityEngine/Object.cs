// Stand-in for the Unity engine, not the engine: objects, components and the scene, with only the
// members that the game's scripts call. Members marked "host side" are for the program that builds
// the levels and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool m_destroyed;

		/// <summary>
		/// A destroyed object compares equal to null, as in the engine.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool t_aNull = (object)a == null || a.m_destroyed;
			bool t_bNull = (object)b == null || b.m_destroyed;
			return t_aNull && t_bNull || (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Removes the object and its children at once, unlike Unity, which destroys at the end of
		/// the frame. A Component passed here is left in place, where Unity would remove it.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject t_gameObject = obj as GameObject;
			if (t_gameObject != null)
				t_gameObject.Remove();
		}

		/// <summary>
		/// A copy of a GameObject with its children and a fresh copy of each component, put in the scene.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			return ((GameObject)original).Copy(null);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).m_keep = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool m_keep;
		bool m_active = true;
		internal List<Component> m_components = new List<Component>();
		Transform m_transform;

		// host side
		public GameObject(string name)
		{
			this.name = name;
			m_transform = AddComponent<Transform>();
			Host.m_objects.Add(this);
		}

		public Transform transform
		{
			get { return m_transform; }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public bool activeSelf
		{
			get { return m_active; }
		}

		public bool activeInHierarchy
		{
			get { return !m_destroyed && m_active && (m_transform.parent == null || m_transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only sets the flag, whereas Unity also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value)
		{
			m_active = value;
		}

		// host side
		public T AddComponent<T>() where T : Component, new()
		{
			// Awake is not called here, unlike Unity, which calls it at once on an active object.
			// Host.Frame calls it on the next frame instead.
			T t_component = new T();
			t_component.m_gameObject = this;
			m_components.Add(t_component);
			return t_component;
		}

		public T GetComponent<T>() where T : Component
		{
			return GetComponent(typeof(T)) as T;
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component t_component in m_components)
			{
				if (type.IsInstanceOfType(t_component))
					return t_component;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject t_object in Host.m_objects)
			{
				if (t_object.tag == tag && t_object.activeInHierarchy)
					return t_object;
			}
			return null;
		}

		/// <summary>
		/// Calls the method on every script of this object, with the value when the method takes one.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			// A method that no script has is skipped silently, where Unity's default logs an error
			// for a message with no receiver.
			foreach (Component t_component in m_components.ToArray())
				Host.Call(t_component, methodName, value);
		}

		internal void Remove()
		{
			if ((object)m_transform.parent != null)
				m_transform.parent.m_children.Remove(m_transform);
			foreach (Transform t_child in m_transform)
				t_child.gameObject.Remove();
			m_destroyed = true;
			foreach (Component t_component in m_components)
				t_component.m_destroyed = true;
			Host.m_objects.Remove(this);
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject t_copy = new GameObject(parent == null ? name + "(Clone)" : name);
			t_copy.tag = tag;
			t_copy.layer = layer;
			t_copy.m_active = m_active;
			foreach (Component t_component in m_components)
			{
				if (t_component != m_transform)
					t_copy.m_components.Add(t_component.Clone(t_copy));
			}
			t_copy.transform.parent = parent;
			t_copy.transform.localPosition = m_transform.localPosition;
			t_copy.transform.localScale = m_transform.localScale;
			foreach (Transform t_child in m_transform)
				t_child.gameObject.Copy(t_copy.transform);
			return t_copy;
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;
		internal bool m_isAwake;
		internal bool m_isStarted;

		public GameObject gameObject
		{
			get { return m_gameObject; }
		}

		public override string name
		{
			get { return m_gameObject.name; }
			set { m_gameObject.name = value; }
		}

		public Transform transform
		{
			get { return m_gameObject.transform; }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return m_gameObject.GetComponent<T>();
		}

		internal Component Clone(GameObject owner)
		{
			Component t_clone = (Component)MemberwiseClone();
			t_clone.m_gameObject = owner;
			t_clone.m_isAwake = false;
			t_clone.m_isStarted = false;
			return t_clone;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(string methodName)
		{
			Host.Run(this, (IEnumerator)Host.Call(this, methodName, null), methodName);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Host.Run(this, routine, null);
		}

		public void StopCoroutine(string methodName)
		{
			Host.Stop(this, methodName);
		}
	}

	public enum Space { Self }

	/// <summary>
	/// No rotation: the position is the parent's position plus localPosition.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		Transform m_parent;
		internal List<Transform> m_children = new List<Transform>();

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
			set { localPosition = m_parent == null ? value : value - m_parent.position; }
		}

		/// <summary>
		/// Setting it keeps the world position.
		/// </summary>
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				Vector3 t_position = position;
				if (m_parent != null)
					m_parent.m_children.Remove(this);
				m_parent = value;
				if (value != null)
					value.m_children.Add(this);
				position = t_position;
			}
		}

		public int childCount
		{
			get { return m_children.Count; }
		}

		public Transform GetChild(int index)
		{
			return m_children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return m_children.ToArray().GetEnumerator();
		}

		public void Translate(float x, float y, float z, Space relativeTo)
		{
			localPosition = localPosition + new Vector3(x, y, z);
		}
	}
}
