/*
 * Builds every level by hand from the game's components: Build maps a level index to one builder,
 * and Host.Load calls it after clearing the scene's unkept root objects. Make places a root or
 * child object at a local offset, and MakeCollider and MakeText add common parts to it. BuildBoot
 * registers the audio prefab and clips and makes the managers. BuildGame lays out the house, the
 * mother, three children from MakeChild, the props and the round, and wires them together through
 * fields. Find resolves objects by name, which is how Program's commands reach them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The editor's part: the levels in build order, each built from the game's own classes and wired
/// as the inspector wires them. Art and sound are blank placeholders.
/// </summary>
public static class Levels
{
	/// <summary>
	/// Indexed by level: Host.Load names the loaded level from this array, then passes the same
	/// index to Build.
	/// </summary>
	public static readonly string[] m_names = { "Boot", "Hello", "NavMeshTest", "bye" };

	/// <summary>
	/// An index outside 0 to 3 builds nothing.
	/// </summary>
	public static void Build(int level)
	{
		if (level == 0)
			BuildBoot();
		if (level == 1)
			Make("Title", null, 0, 0, 0).AddComponent<PressA>();
		if (level == 2)
			BuildGame();
		if (level == 3)
			Make("Credits", null, 0, 0, 0).AddComponent<GoMain>();
	}

	/// <summary>
	/// Returns the first object in creation order whose name matches exactly, or null. Removed
	/// objects leave Host.objects, so they are never found, and "Jacky" never matches
	/// "JackySprite".
	/// </summary>
	public static GameObject Find(string name)
	{
		foreach (GameObject t_object in Host.objects)
		{
			if (t_object.name == name)
				return t_object;
		}
		return null;
	}

	/// <summary>
	/// The parent is set before localPosition because the parent setter keeps the world position.
	/// In the other order the offset would be read as a world position and would end up as (x, y,
	/// z) minus the parent's position.
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x, float y, float z)
	{
		GameObject t_object = new GameObject(name);
		t_object.transform.parent = parent == null ? null : parent.transform;
		t_object.transform.localPosition = new Vector3(x, y, z);
		return t_object;
	}

	/// <summary>
	/// Host.Touch sends OnTrigger messages for a contact when either side has isTrigger set, and
	/// OnCollision messages otherwise.
	/// </summary>
	static Collider MakeCollider(GameObject target, bool isTrigger, float x, float y, float z)
	{
		Collider t_collider = target.AddComponent<Collider>();
		t_collider.isTrigger = isTrigger;
		t_collider.size = new Vector3(x, y, z);
		return t_collider;
	}

	/// <summary>
	/// The object is always made at the root. Program.Status prints every active Text as name=text,
	/// so these names appear in each status line.
	/// </summary>
	static Text MakeText(string name, string text)
	{
		Text t_text = Make(name, null, 0, 0, 0).AddComponent<Text>();
		t_text.text = text;
		return t_text;
	}

	static void BuildBoot()
	{
		GameObject t_source = new GameObject("AudioSource");
		t_source.AddComponent<AudioSource>();
		t_source.AddComponent<AudioHandler>();
		Resources.Add("Audio/Source/AudioSource", t_source);

		List<Music> t_musics = new List<Music>();
		// Relies on eMusic's declared order: each value from THEME to JACKY_TAUNT_2 gets a clip of
		// length 1, named by its lowercase name, and a Music entry. Only THEME loops and is marked
		// as background.
		for (eMusic t_clip = eMusic.THEME; t_clip <= eMusic.JACKY_TAUNT_2; t_clip++)
		{
			string t_name = t_clip.ToString().ToLower();
			Resources.Add("Audio/Clips/" + t_name, new AudioClip(t_name, 1));
			t_musics.Add(new Music { m_clip = t_clip, m_name = t_name, m_volume = 1, m_isLoop = t_clip == eMusic.THEME, m_isBackground = t_clip == eMusic.THEME });
		}

		GameObject t_sound = Make("Sound", null, 0, 0, 0);
		t_sound.AddComponent<SoundManager>().m_musicClips = t_musics.ToArray();
		t_sound.AddComponent<Persistant>();

		GameObject t_navigation = Make("Navigation", null, 0, 0, 0);
		// Scene indices are positions in m_names: SCENE_MAIN is 1 ("Hello") and SCENE_GAME is 2
		// ("NavMeshTest"), the title level and the house.
		t_navigation.AddComponent<NavigationManager>().m_scenes = new Scene[] {
			new Scene { m_scene = eScenes.SCENE_MAIN, m_sceneIndex = 1 },
			new Scene { m_scene = eScenes.SCENE_GAME, m_sceneIndex = 2 } };
		t_navigation.AddComponent<Persistant>();

		GameObject t_touch = Make("Touch", null, 0, 0, 0);
		t_touch.AddComponent<InputManager>().m_playerInput = new PlayerInput();
		t_touch.AddComponent<TouchControls>();
		t_touch.AddComponent<Persistant>();
	}

	static void BuildGame()
	{
		// The four rooms are children of Rooms at the corners (±10, 0, ±10), and the Rooms
		// transform goes to AgentFollow below.
		GameObject t_floor = Make("Floor", null, 0, 0, 0);
		GameObject t_rooms = Make("Rooms", null, 0, 0, 0);
		Make("Kitchen", t_rooms, -10, 0, 10);
		Make("Bathroom", t_rooms, 10, 0, 10);
		Make("Bedroom", t_rooms, -10, 0, -10);
		Make("Garage", t_rooms, 10, 0, -10);
		GameObject t_wall = Make("Wall", null, 6, 0, 0);
		t_wall.layer = LayerMask.NameToLayer("Wall");
		MakeCollider(t_wall, false, 1, 4, 30);

		GameObject t_mommy = Make("Mommy", null, 0, 0, 0);
		NavMeshAgent t_agent = t_mommy.AddComponent<NavMeshAgent>();
		t_agent.speed = 3;
		t_agent.stoppingDistance = .5f;
		Animator t_body = t_mommy.AddComponent<Animator>();
		// AgentFollow and PlayRandom receive these same two array instances.
		eMusic[] t_calls = { eMusic.MAMA_CALL_1, eMusic.MAMA_CALL_2 };
		eMusic[] t_cries = { eMusic.MAMA_BREAK_1, eMusic.MAMA_BREAK_2, eMusic.MAMA_BREAK_3, eMusic.MAMA_BREAK_4, eMusic.MAMA_BREAK_5 };
		AgentFollow t_follow = t_mommy.AddComponent<AgentFollow>();
		t_follow.m_callClips = t_calls;
		t_follow.m_cryClips = t_cries;
		t_follow.m_followCooldown = 3;
		t_follow.m_agent = t_agent;
		t_follow.m_rooms = t_rooms.transform;
		t_follow.m_animator = t_body;
		MommyAnimation t_animation = t_mommy.AddComponent<MommyAnimation>();
		t_animation.anim = t_body;
		t_animation.animhead = Make("MommyHead", t_mommy, 0, 1, 0).AddComponent<Animator>();
		PlayRandom t_random = t_mommy.AddComponent<PlayRandom>();
		t_random.m_cryClips = t_cries;
		t_random.m_callClips = t_calls;

		// View sits at local (1, 0, 0) with a 2 by 2 by 2 trigger. WallHit under it lands at x = 4
		// in the world while Mommy stands at the origin.
		GameObject t_view = Make("View", t_mommy, 1, 0, 0);
		MakeCollider(t_view, true, 2, 2, 2);
		Mommy t_eyes = t_view.AddComponent<Mommy>();
		t_eyes.m_multiplyFactor = 1;
		t_eyes.m_agent = t_follow;
		t_eyes.m_wallHit = Make("WallHit", t_view, 3, 0, 0).transform;
		HeadTurn t_headTurn = t_view.AddComponent<HeadTurn>();
		t_headTurn.m_view = t_view.transform;
		t_headTurn.m_fov = t_view.transform;
		GameObject t_hands = Make("Hands", t_mommy, 0, 0, 0);
		MakeCollider(t_hands, true, 1, 1, 1);
		Cleanup t_cleanup = t_hands.AddComponent<Cleanup>();
		t_cleanup.m_mess = new List<GameObject>();
		t_cleanup.m_mommy = t_eyes;

		PlayerStats[] t_players = {
			MakeChild("Jacky", "Gro Jacky", 1, -4, new[] { eMusic.JACKY_BREAK_1, eMusic.JACKY_BREAK_2, eMusic.JACKY_BREAK_3 }, new[] { eMusic.JACKY_TAUNT_1, eMusic.JACKY_TAUNT_2 }, t_follow),
			MakeChild("Octave", "Mr. Octave", 2, 0, new[] { eMusic.OCTAVE_BREAK_1, eMusic.OCTAVE_BREAK_2, eMusic.OCTAVE_BREAK_3 }, new[] { eMusic.OCTAVE_TAUNT_1, eMusic.OCTAVE_TAUNT_2 }, t_follow),
			MakeChild("Susette", "Susette", 3, 4, new[] { eMusic.BREAK_1, eMusic.BREAK_2, eMusic.BREAK_3 }, new[] { eMusic.SUZETTE_TAUNT_1, eMusic.SUZETTE_TAUNT_2, eMusic.SUZETTE_TAUNT_3 }, t_follow) };
		// Index 2 is Susette, the only child with m_isRunDestroy set. The Player tag goes only to
		// Jacky's sprite, found by the name MakeChild gave it.
		t_players[2].GetComponent<PlayerActions>().m_isRunDestroy = true;
		Find("JackySprite").tag = "Player";
		Make("Camera", null, 0, 10, -10).AddComponent<FollowPlayer>().offset = new Vector3(0, 10, -10);

		for (int i = 1; i <= 3; i++)
		{
			GameObject t_vase = Make("Vase" + i, null, 4 * i - 8, 2, 0);
			MakeCollider(t_vase, true, 1, 1, 1);
			ObjectStatus t_status = t_vase.AddComponent<ObjectStatus>();
			t_status.anim = t_vase.AddComponent<Animator>();
			t_status.m_dropTarget = t_floor.transform;
		}
		GameObject t_chest = Make("Chest", null, 8, 0, 0);
		t_chest.tag = "Coffre";
		MakeCollider(t_chest, true, 1, 1, 1);
		for (int i = 0; i < 3; i++)
		{
			// x = 10i - 10 gives -10, 0 and 10, all at z = 20. Each room is named after its child
			// and linked to that child's PlayerStats.
			GameObject t_room = Make(t_players[i].gameObject.name + "Room", null, 10 * i - 10, 0, 20);
			t_room.tag = "Chamber";
			MakeCollider(t_room, true, 8, 4, 8);
			t_room.AddComponent<Chamber>().m_player = t_players[i];
		}

		GameObject t_launch = Make("LaunchWin", null, 0, 0, 0);
		GameObject t_winScreen = Make("WinScreen", null, 0, 0, 0);
		// Host.Frame wakes, starts and updates components only on active objects. So DelayPlay
		// here and GoDown on the child Drapes stay idle until WinScreen is activated.
		t_winScreen.SetActive(false);
		DelayPlay t_delay = t_winScreen.AddComponent<DelayPlay>();
		t_delay.m_isStartsAutomatically = true;
		t_delay.m_delay = 3;
		t_delay.m_callbackMethod = "SendEnd";
		t_delay.m_objects = new[] { t_launch };
		GameObject t_drapes = Make("Drapes", t_winScreen, 0, 10, 0);
		GoDown t_goDown = t_drapes.AddComponent<GoDown>();
		t_goDown.target = Make("DrapesEnd", null, 0, 0, 0).transform;
		t_goDown.speed = 5;

		Round t_round = Make("Round", null, 0, 0, 0).AddComponent<Round>();
		t_round.m_duration = 20;
		t_round.m_retryButton = "Retry";
		t_round.m_players = t_players;
		t_round.m_winScreen = t_winScreen;
		t_round.m_timer = MakeText("Timer", "20");
		t_round.m_drapes = t_drapes.AddComponent<Image>();
		// The sprite order follows t_players. The exact-name lookups in m_disable give the child
		// objects, not their sprites.
		t_round.m_textures = new[] { new Sprite { name = "Jacky" }, new Sprite { name = "Octave" }, new Sprite { name = "Susette" } };
		t_round.m_disable = new[] { Find("Jacky"), Find("Octave"), Find("Susette"), t_mommy };
		t_launch.AddComponent<LaunchWin>().m_round = t_round;
	}

	/// <summary>
	/// number is appended to the input names, so child 1 reads Horizontal1, Vertical1, Action1,
	/// Grab1 and Call1. These are the names that Program's axis, press and release commands pass to
	/// Input. The returned PlayerStats is how the caller reaches the child's other components.
	/// </summary>
	static PlayerStats MakeChild(string name, string fullName, int number, float x, eMusic[] breakClips, eMusic[] tauntClips, AgentFollow follow)
	{
		GameObject t_child = Make(name, null, x, 0, 0);
		t_child.tag = "Spotted";
		t_child.AddComponent<Collider>();
		t_child.AddComponent<Rigidbody>();
		Animator t_anim = t_child.AddComponent<Animator>();

		KeyControls t_keys = t_child.AddComponent<KeyControls>();
		t_keys.m_runThreshold = .8f;
		t_keys.m_horizontalAxis = "Horizontal" + number;
		t_keys.m_verticalAxis = "Vertical" + number;
		t_keys.m_actionTrigger = "Action" + number;
		t_keys.m_grabTrigger = "Grab" + number;
		t_keys.m_callTrigger = "Call" + number;
		t_keys.m_playerInput = new PlayerInput();

		Move t_move = t_child.AddComponent<Move>();
		t_move.m_walkSpeed = 2;
		t_move.m_runSpeed = 4;
		t_move.m_keyControls = t_keys;

		PlayerActions t_actions = t_child.AddComponent<PlayerActions>();
		t_actions.m_breakClips = breakClips;
		t_actions.m_tauntClips = tauntClips;
		t_actions.anim = t_anim;
		t_actions.m_callCooldown = 5;
		t_actions.m_clipRange = new Vector2(4, 8);
		t_actions.controls = t_keys;
		t_actions.m_pouch = Make(name + "Pouch", t_child, 0, 1, 0).transform;
		// The call marker and the sprite stand at the root: under the child the marker would move with it.
		t_actions.m_call = Make(name + "Call", null, x, 0, 0).transform;
		t_actions.m_follow = follow;

		PlayerStats t_stats = t_child.AddComponent<PlayerStats>();
		t_stats.m_spottedCooldown = 2;
		t_stats.m_name = fullName;
		t_stats.m_punishmentText = MakeText(name + "Text", "0");
		t_stats.m_move = t_move;
		t_stats.m_keys = t_keys;
		t_stats.animpleure = t_anim;

		GameObject t_sprite = Make(name + "Sprite", null, x, 0, 0);
		PlayerControl t_control = t_sprite.AddComponent<PlayerControl>();
		t_control.m_moveSpeed = 5;
		t_control.m_anim = t_sprite.AddComponent<Animator>();
		t_control.m_animhead = Make(name + "Head", t_sprite, 0, 1, 0).AddComponent<Animator>();
		t_control.m_target = t_child.transform;
		t_control.keycontrol = t_keys;
		t_control.playeractions = t_actions;
		return t_stats;
	}
}
