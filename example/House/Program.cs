using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the levels on the stand-in engine and plays a script of input read from
/// standard input, one command a line.
/// </summary>
public static class Program
{
	const float m_frame = 1f / 30;

	public static void Main()
	{
		// The invariant culture makes float.TryParse and the F2 formatting use a dot as the
		// decimal separator, whatever the machine's settings.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Host.Start(Levels.m_names, Levels.Build);
		string t_line;
		while ((t_line = Console.ReadLine()) != null)
		{
			string[] t_words = t_line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (t_words.Length > 0 && !t_words[0].StartsWith("#") && !Run(t_words))
				Console.Error.WriteLine("unknown: " + t_line);
		}
	}

	static bool Run(string[] words)
	{
		float t_value;
		if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], out t_value))
		{
			// The wait in seconds becomes a whole number of 1/30 s frames: wait 1 runs 30 frames,
			// while wait 0.01 rounds to 0 frames and only prints the status.
			for (int i = (int)Math.Round(t_value / m_frame); i > 0; i--)
				Host.Frame(m_frame);
			Console.WriteLine(Status());
		}
		else if (words[0] == "axis" && words.Length == 3 && float.TryParse(words[2], out t_value))
			Input.SetAxis(words[1], t_value);
		else if (words[0] == "press" && words.Length == 2)
			Input.Press(words[1]);
		else if (words[0] == "release" && words.Length == 2)
			Input.Release(words[1]);
		else
			return Act(words, words.Length > 1 ? Levels.Find(words[1]) : null, words.Length > 2 ? Levels.Find(words[2]) : null);
		return true;
	}

	static bool Act(string[] words, GameObject a, GameObject b)
	{
		if (words[0] == "show" && words.Length == 2 && a != null)
			Console.WriteLine(Show(a));
		else if (words[0] == "send" && words.Length == 3 && a != null)
			a.SendMessage(words[2], null);
		else if (words[0] == "enter" && words.Length == 3 && a != null && b != null)
			Host.Enter(a, b);
		else if (words[0] == "exit" && words.Length == 3 && a != null && b != null)
			Host.Exit(a, b);
		else
			return false;
		return true;
	}

	/// <summary>
	/// The time, the level, each active Text and Image, and the clips playing.
	/// </summary>
	static string Status()
	{
		string t_status = "t=" + Time.time.ToString("F2") + " level=" + Application.loadedLevelName;
		foreach (GameObject t_object in Host.objects.Where(o => o.activeInHierarchy))
		{
			Text t_text = t_object.GetComponent<Text>();
			Image t_image = t_object.GetComponent<Image>();
			if (t_text != null)
				t_status += " " + t_object.name + "=" + t_text.text;
			if (t_image != null)
				t_status += " " + t_object.name + "=" + (t_image.sprite == null ? "" : t_image.sprite.name);
		}
		return t_status + " sounds=" + string.Join(",", Host.objects.Where(o => o.audio != null && o.audio.isPlaying).Select(o => o.audio.clip.name));
	}

	static string Show(GameObject target)
	{
		Animator t_animator = target.GetComponent<Animator>();
		Text t_text = target.GetComponent<Text>();
		Image t_image = target.GetComponent<Image>();
		Transform t_parent = target.transform.parent;
		KeyControls t_keys = target.GetComponent<KeyControls>();
		InputManager t_manager = target.GetComponent<InputManager>();
		// KeyControls takes precedence over InputManager when an object has both. With neither, no
		// input section is printed.
		PlayerInput t_input = t_keys != null ? t_keys.playerInput : t_manager != null ? t_manager.m_playerInput : null;
		return target.name + " position=" + target.transform.position + " active=" + target.activeInHierarchy + " tag=" + target.tag
			+ " parent=" + (t_parent == null ? "none" : t_parent.name)
			+ (t_animator == null ? "" : " on=" + string.Join(",", t_animator.on))
			+ (t_text == null ? "" : " text=" + t_text.text)
			+ (t_image == null || t_image.sprite == null ? "" : " sprite=" + t_image.sprite.name)
			+ (t_input == null ? "" : string.Format(" input=x:{0},y:{1},running:{2},action:{3},grab:{4},drop:{5},call:{6}",
				t_input.xAxis, t_input.yAxis, t_input.isRunning, t_input.isAction, t_input.isGrab, t_input.isDrop, t_input.isCall));
	}
}
