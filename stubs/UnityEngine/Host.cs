// Stand-in for the Unity engine, not the engine: the host's side. It loads the levels through the
// host's builder, runs the frames, delivers the contacts that the host declares and advances the
// coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		class Routine
		{
			public MonoBehaviour m_owner;
			public string m_name;
			public IEnumerator m_routine;
			public double m_wakeTime;
			public bool m_isDone;
		}

		class Contact
		{
			public GameObject m_a;
			public GameObject m_b;
			public bool m_isStaying;
			public bool m_isEnding;
		}

		internal static List<GameObject> m_objects = new List<GameObject>();
		static List<Routine> m_routines = new List<Routine>();
		static List<Contact> m_contacts = new List<Contact>();
		static Dictionary<string, MethodInfo> m_methods = new Dictionary<string, MethodInfo>();
		static Action<int> m_builder;

		/// <summary>
		/// The objects of the scene, in the order they were made.
		/// </summary>
		public static IList<GameObject> objects
		{
			get { return m_objects.AsReadOnly(); }
		}

		/// <summary>
		/// Starts from an empty scene and builds level 0; the builder builds the level of an index.
		/// </summary>
		public static void Start(string[] levels, Action<int> builder)
		{
			m_objects.Clear();
			m_routines.Clear();
			m_contacts.Clear();
			Time.m_time = 0;
			Input.Reset();
			Resources.Reset();
			Random.m_random = new System.Random(0);
			Application.m_levels = levels;
			Application.m_pending = -1;
			m_builder = builder;
			Load(0);
		}

		/// <summary>
		/// The objects start touching: both get Enter once, then Stay every frame.
		/// </summary>
		public static void Enter(GameObject a, GameObject b)
		{
			m_contacts.Add(new Contact { m_a = a, m_b = b });
		}

		/// <summary>
		/// The objects stop touching: both get Exit in the next frame.
		/// </summary>
		public static void Exit(GameObject a, GameObject b)
		{
			foreach (Contact t_contact in m_contacts)
			{
				if (t_contact.m_a == a && t_contact.m_b == b || t_contact.m_a == b && t_contact.m_b == a)
					t_contact.m_isEnding = true;
			}
		}

		public static void Frame(float deltaTime)
		{
			Time.m_time += deltaTime;
			Time.m_deltaTime = deltaTime;
			foreach (Component t_component in Components())
			{
				if (!t_component.m_isAwake && !t_component.m_destroyed)
				{
					t_component.m_isAwake = true;
					Call(t_component, "Awake", null);
				}
			}
			foreach (Component t_component in Components())
			{
				Behaviour t_behaviour = t_component as Behaviour;
				if (t_behaviour != null && t_behaviour.enabled && t_behaviour.m_isAwake && !t_behaviour.m_isStarted && t_behaviour.gameObject.activeInHierarchy)
				{
					t_behaviour.m_isStarted = true;
					Call(t_behaviour, "Start", null);
				}
			}
			Touch();
			foreach (Component t_component in Components())
			{
				Behaviour t_behaviour = t_component as Behaviour;
				if (t_behaviour != null && t_behaviour.enabled && t_behaviour.m_isStarted && t_behaviour.gameObject.activeInHierarchy)
					Call(t_behaviour, "Update", null);
			}
			Advance();
			Input.m_down.Clear();
			if (Application.m_pending >= 0)
			{
				int t_level = Application.m_pending;
				Application.m_pending = -1;
				Load(t_level);
				foreach (Component t_component in Components())
					Call(t_component, "OnLevelWasLoaded", t_level);
			}
		}

		static Component[] Components()
		{
			return m_objects.Where(o => o.activeInHierarchy).SelectMany(o => o.m_components).ToArray();
		}

		static void Load(int level)
		{
			foreach (GameObject t_object in m_objects.ToArray())
			{
				if (t_object.transform.parent == null && !t_object.m_keep)
					Object.Destroy(t_object);
			}
			Application.loadedLevel = level;
			Application.loadedLevelName = Application.m_levels[level];
			m_builder(level);
		}

		/// <summary>
		/// Calls a script's method by name, public or private, with the value when it takes one. As in
		/// the engine, an error in a script is logged and the frame goes on.
		/// </summary>
		internal static object Call(Component target, string methodName, object value)
		{
			string t_key = target.GetType().FullName + "." + methodName;
			MethodInfo t_method;
			if (!m_methods.TryGetValue(t_key, out t_method))
			{
				for (Type t_type = target.GetType(); t_method == null && t_type != null; t_type = t_type.BaseType)
					t_method = t_type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == methodName);
				m_methods[t_key] = t_method;
			}
			if (t_method == null || target is not Behaviour)
				return null;
			try
			{
				return t_method.Invoke(target, t_method.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
				return null;
			}
		}

		/// <summary>
		/// Each side gets the trigger messages, with the other's Collider, when either is a trigger;
		/// else the collision messages. Contacts of an inactive or destroyed object are dropped.
		/// </summary>
		static void Touch()
		{
			foreach (Contact t_contact in m_contacts.ToArray())
			{
				if (!t_contact.m_a.activeInHierarchy || !t_contact.m_b.activeInHierarchy)
				{
					m_contacts.Remove(t_contact);
					continue;
				}
				Collider t_a = t_contact.m_a.GetComponent<Collider>();
				Collider t_b = t_contact.m_b.GetComponent<Collider>();
				bool t_isTrigger = t_a.isTrigger || t_b.isTrigger;
				string t_message = (t_isTrigger ? "OnTrigger" : "OnCollision") + (t_contact.m_isEnding ? "Exit" : t_contact.m_isStaying ? "Stay" : "Enter");
				t_contact.m_a.SendMessage(t_message, t_isTrigger ? t_b : new Collision());
				t_contact.m_b.SendMessage(t_message, t_isTrigger ? t_a : new Collision());
				t_contact.m_isStaying = true;
				if (t_contact.m_isEnding)
					m_contacts.Remove(t_contact);
			}
		}

		/// <summary>
		/// Runs the coroutine up to its first yield.
		/// </summary>
		internal static void Run(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Routine t_routine = new Routine { m_owner = owner, m_name = name, m_routine = routine };
			m_routines.Add(t_routine);
			Step(t_routine);
		}

		internal static void Stop(MonoBehaviour owner, string name)
		{
			foreach (Routine t_routine in m_routines)
			{
				if (t_routine.m_owner == owner && t_routine.m_name == name)
					t_routine.m_isDone = true;
			}
		}

		static void Step(Routine routine)
		{
			try
			{
				routine.m_isDone = !routine.m_routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.Log(e);
				routine.m_isDone = true;
			}
			if (routine.m_isDone)
				return;
			WaitForSeconds t_wait = routine.m_routine.Current as WaitForSeconds;
			routine.m_wakeTime = Time.m_time + (t_wait == null ? 0 : t_wait.m_seconds);
		}

		/// <summary>
		/// A wait ends in the first frame at or after its time; coroutines advance only while their
		/// object is active.
		/// </summary>
		static void Advance()
		{
			foreach (Routine t_routine in m_routines.ToArray())
			{
				if (t_routine.m_owner == null)
					t_routine.m_isDone = true;
				if (!t_routine.m_isDone && t_routine.m_owner.gameObject.activeInHierarchy && Time.m_time + 1e-6 >= t_routine.m_wakeTime)
					Step(t_routine);
			}
			m_routines.RemoveAll(r => r.m_isDone);
		}
	}
}
