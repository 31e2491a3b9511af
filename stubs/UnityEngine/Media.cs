// Stand-in for the Unity engine, not the engine: animators, the navigation agent, sound and UI,
// with only the members that the game's scripts call. Nothing is drawn or heard: an animator keeps
// its parameters, an agent walks straight to its destination, a source tells whether it plays.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps its parameters; a trigger stays set, as no state machine consumes it.
	/// </summary>
	public class Animator : Behaviour
	{
		Dictionary<string, bool> m_bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			m_bools[name] = value;
		}

		public void SetTrigger(string name)
		{
			m_bools[name] = true;
		}

		public bool GetBool(string name)
		{
			bool t_value;
			m_bools.TryGetValue(name, out t_value);
			return t_value;
		}

		// host side: the parameters that are on
		public IEnumerable<string> on
		{
			get
			{
				foreach (KeyValuePair<string, bool> t_pair in m_bools)
				{
					if (t_pair.Value)
						yield return t_pair.Key;
				}
			}
		}
	}

	/// <summary>
	/// Every frame moves its object straight toward the destination at its speed, until it stands
	/// within stoppingDistance of it.
	/// </summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed;
		public float stoppingDistance;
		Vector3 m_destination;
		bool m_hasDestination;

		public void SetDestination(Vector3 target)
		{
			m_destination = target;
			m_hasDestination = true;
		}

		void Update()
		{
			if (m_hasDestination && Vector3.Distance(transform.position, m_destination) > stoppingDistance)
				transform.position = Vector3.MoveTowards(transform.position, m_destination, speed * Time.deltaTime);
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		// host side
		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class Sprite : Object
	{
	}

	/// <summary>
	/// Plays from PlayDelayed until the delay and the rest of the clip after time have passed, always
	/// while looping, never with no clip or after Stop.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public float time;
		public float panLevel = 1;
		bool m_isPlaying;
		double m_end;

		public bool isPlaying
		{
			get { return m_isPlaying && clip != null && (loop || Time.m_time < m_end); }
		}

		public void PlayDelayed(float delay)
		{
			m_isPlaying = true;
			m_end = Time.m_time + delay + (clip == null ? 0 : clip.length - time);
		}

		public void Stop()
		{
			m_isPlaying = false;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
