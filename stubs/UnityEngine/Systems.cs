// Stand-in for the Unity engine, not the engine: time, input, levels, resources and physics queries,
// with only the members that the game's scripts call. There is no physics solver: the host says
// which objects touch. Members marked "host side" are for the program that runs the frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static double m_time;
		internal static float m_deltaTime;

		public static float time
		{
			get { return (float)m_time; }
		}

		public static float deltaTime
		{
			get { return m_deltaTime; }
		}
	}

	/// <summary>
	/// The engine's log goes to standard error.
	/// </summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public class WaitForSeconds
	{
		internal float m_seconds;

		public WaitForSeconds(float seconds)
		{
			m_seconds = seconds;
		}
	}

	/// <summary>
	/// Axes, buttons and keys are set by the host; a Down is true only in the frame of the press.
	/// </summary>
	public static class Input
	{
		static Dictionary<string, float> m_axes = new Dictionary<string, float>();
		static HashSet<string> m_held = new HashSet<string>();
		internal static HashSet<string> m_down = new HashSet<string>();

		public static float GetAxis(string axisName)
		{
			float t_value;
			m_axes.TryGetValue(axisName, out t_value);
			return t_value;
		}

		public static bool GetButton(string buttonName)
		{
			return m_held.Contains(buttonName);
		}

		public static bool GetButtonDown(string buttonName)
		{
			return m_down.Contains(buttonName);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return m_down.Contains(key.ToString());
		}

		// host side
		public static void SetAxis(string axisName, float value)
		{
			m_axes[axisName] = value;
		}

		// host side: a button or a key, by its name
		public static void Press(string name)
		{
			if (m_held.Add(name))
				m_down.Add(name);
		}

		// host side
		public static void Release(string name)
		{
			m_held.Remove(name);
		}

		internal static void Reset()
		{
			m_axes.Clear();
			m_held.Clear();
			m_down.Clear();
		}
	}

	/// <summary>
	/// A level load happens at the end of the frame, through the host's builder.
	/// </summary>
	public static class Application
	{
		internal static string[] m_levels = new string[0];
		internal static int m_pending = -1;

		public static int loadedLevel { get; internal set; }

		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name)
		{
			LoadLevel(Array.IndexOf(m_levels, name));
		}

		public static void LoadLevel(int index)
		{
			if (index >= 0 && index < m_levels.Length)
				m_pending = index;
		}
	}

	public static class Resources
	{
		static Dictionary<string, Object> m_assets = new Dictionary<string, Object>();

		/// <summary>
		/// The asset registered under that path as that type: a GameObject, one of its components, or
		/// a clip; null when there is none.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object t_asset;
			if (!m_assets.TryGetValue(path, out t_asset))
				return null;
			GameObject t_gameObject = t_asset as GameObject;
			if (t_gameObject != null && typeof(Component).IsAssignableFrom(systemTypeInstance))
				return t_gameObject.GetComponent(systemTypeInstance);
			return systemTypeInstance.IsInstanceOfType(t_asset) ? t_asset : null;
		}

		// host side: a GameObject (without children) becomes an asset and leaves the scene
		public static void Add(string path, Object asset)
		{
			m_assets[path] = asset;
			Host.m_objects.Remove(asset as GameObject);
		}

		internal static void Reset()
		{
			m_assets.Clear();
		}
	}

	public struct LayerMask
	{
		static List<string> m_layers = new List<string> { "Default" };

		/// <summary>
		/// A stable index for each layer name.
		/// </summary>
		public static int NameToLayer(string layerName)
		{
			if (!m_layers.Contains(layerName))
				m_layers.Add(layerName);
			return m_layers.IndexOf(layerName);
		}
	}

	public static class Physics
	{
		/// <summary>
		/// True when the segment crosses the box of an active Collider whose layer is in the mask.
		/// </summary>
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask)
		{
			foreach (GameObject t_object in Host.m_objects)
			{
				Collider t_collider = t_object.GetComponent<Collider>();
				if (t_collider != null && t_object.activeInHierarchy && (layerMask & 1 << t_object.layer) != 0 && t_collider.Crosses(start, end))
					return true;
			}
			return false;
		}
	}

	/// <summary>
	/// A box of the given size around its object's position.
	/// </summary>
	public class Collider : Component
	{
		public bool isTrigger;
		// host side
		public Vector3 size = Vector3.one;

		internal bool Crosses(Vector3 start, Vector3 end)
		{
			float[] t_start = { start.x, start.y, start.z };
			float[] t_step = { end.x - start.x, end.y - start.y, end.z - start.z };
			Vector3 t_center = transform.position;
			float[] t_low = { t_center.x - size.x / 2, t_center.y - size.y / 2, t_center.z - size.z / 2 };
			float[] t_high = { t_center.x + size.x / 2, t_center.y + size.y / 2, t_center.z + size.z / 2 };
			float t_enter = 0;
			float t_exit = 1;
			for (int i = 0; i < 3; i++)
			{
				if (t_step[i] == 0)
				{
					if (t_start[i] < t_low[i] || t_start[i] > t_high[i])
						return false;
					continue;
				}
				float t_a = (t_low[i] - t_start[i]) / t_step[i];
				float t_b = (t_high[i] - t_start[i]) / t_step[i];
				t_enter = Math.Max(t_enter, Math.Min(t_a, t_b));
				t_exit = Math.Min(t_exit, Math.Max(t_a, t_b));
			}
			return t_enter <= t_exit;
		}
	}

	public class Collision
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}
}
