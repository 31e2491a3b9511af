using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and boots into the game level as the start does, with the
/// scripts' statics cleared as the engine clears them at each play.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Console.SetError(TextWriter.Null);
		foreach (FieldInfo t_field in typeof(SoundManager).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.NonPublic)))
			t_field.SetValue(null, null);
		Host.Start(Levels.m_names, Levels.Build);
		Run(.1f);
	}

	protected static void Run(float seconds)
	{
		for (int i = (int)Math.Round(seconds * 30); i > 0; i--)
			Host.Frame(1f / 30);
	}

	protected static void Tap(string button)
	{
		Input.Press(button);
		Run(.1f);
		Input.Release(button);
	}

	protected static GameObject Find(string name)
	{
		return Levels.Find(name);
	}

	protected static T Get<T>(string name) where T : Component
	{
		return Levels.Find(name).GetComponent<T>();
	}

	protected static string[] Sounds()
	{
		return Host.objects.Where(o => o.audio != null && o.audio.isPlaying).Select(o => o.audio.clip.name).ToArray();
	}

	/// <summary>
	/// Runs for the given time and tells whether a clip whose name starts so played meanwhile.
	/// </summary>
	protected static bool Heard(string prefix, float seconds)
	{
		bool t_isHeard = false;
		for (int i = (int)Math.Round(seconds * 30); i > 0; i--)
		{
			Host.Frame(1f / 30);
			t_isHeard |= Sounds().Any(s => s.StartsWith(prefix));
		}
		return t_isHeard;
	}
}
