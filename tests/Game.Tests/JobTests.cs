/*
 * Checks each gameplay job end to end on the booted level by setting inputs and reporting touches,
 * then reading tags, parents, animator flags, texts and playing clips. Each timing rests on Run,
 * which steps round(seconds × 30) frames of 1/30 s, so Run(1f / 30) is one frame and Tap holds a
 * button for three frames. Tests set public fields directly to reach a state, such as a spotted
 * child or a preset multiplier.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of shared/JOBS.md, in its order, on the game level as the start builds it.
/// </summary>
public class JobTests : GameTest
{
	[Fact]
	public void Controls_CopyAxesPulsePressesAndFreezeWhileSpotted()
	{
		PlayerInput t_input = Get<KeyControls>("Jacky").playerInput;
		Input.SetAxis("Vertical1", -.9f);
		// After one frame the input mirrors the axis and shows both isRunning and isAction for the
		// held button.
		Input.Press("Action1");
		Run(1f / 30);
		Assert.Equal(-.9f, t_input.yAxis);
		Assert.True(t_input.isRunning && t_input.isAction);
		// Four or so frames later isAction has dropped though the button is still held, so the
		// action is a pulse.
		Run(.15f);
		Assert.False(t_input.isAction);
		// Once spotted, the zeroed axis is not copied and yAxis stays at -.9.
		Get<KeyControls>("Jacky").m_isSpotted = true;
		Input.SetAxis("Vertical1", 0);
		Run(.1f);
		Assert.Equal(-.9f, t_input.yAxis);
	}

	[Fact]
	public void Move_WalksAndRunsBySignNotWhileSpotted()
	{
		Transform t_jacky = Find("Jacky").transform;
		// Jacky starts at x = -4, as the punishment test shows, so .3 for one second walks 2 units
		// right and -1 then runs 4 units left to -6.
		Input.SetAxis("Horizontal1", .3f);
		Run(1);
		Assert.Equal(-2, t_jacky.position.x, 1);
		Input.SetAxis("Horizontal1", -1);
		Run(1);
		Assert.Equal(-6, t_jacky.position.x, 1);
		Get<Move>("Jacky").m_isSpotted = true;
		Run(1);
		Assert.Equal(-6, t_jacky.position.x, 1);
		// Touching Wall zeroes a velocity set by hand.
		t_jacky.GetComponent<Rigidbody>().velocity = new Vector3(1, 0, 0);
		Host.Enter(Find("Jacky"), Find("Wall"));
		Run(.1f);
		Assert.Equal(Vector3.zero, t_jacky.GetComponent<Rigidbody>().velocity);
	}

	[Fact]
	public void Sprite_EasesAfterTheChildWithWalkRunIdleAndCarryPoses()
	{
		PlayerControl t_sprite = Get<PlayerControl>("JackySprite");
		Input.SetAxis("Horizontal1", 1);
		// Half a second of running right leaves the sprite past -3.9 but at least .1 behind Jacky,
		// with RunRight on the body and Right on the head.
		Run(.5f);
		Assert.InRange(t_sprite.transform.position.x, -3.9f, Find("Jacky").transform.position.x - .1f);
		Assert.True(t_sprite.m_anim.GetBool("RunRight") && t_sprite.m_animhead.GetBool("Right"));
		Input.SetAxis("Horizontal1", .5f);
		Run(.1f);
		Assert.True(t_sprite.m_anim.GetBool("Right") && !t_sprite.m_anim.GetBool("RunRight"));
		Input.SetAxis("Horizontal1", 0);
		Run(.1f);
		Assert.True(t_sprite.m_anim.GetBool("Face") && !t_sprite.m_anim.GetBool("Right"));
		// Parenting a vase under JackyPouch counts as carrying, so CarryIdle replaces Face.
		Find("Vase1").transform.parent = Find("JackyPouch").transform;
		Run(.1f);
		Assert.True(t_sprite.m_anim.GetBool("CarryIdle") && !t_sprite.m_anim.GetBool("Face"));
	}

	[Fact]
	public void Break_TheObjectInReachThenTheCarriedOne()
	{
		Host.Enter(Find("Jacky"), Find("Vase1"));
		Tap("Action1");
		Assert.Equal("Casse", Find("Vase1").tag);
		Assert.Null(Find("Vase1").transform.parent);
		Assert.Contains(Sounds(), s => s.StartsWith("jacky_break"));
		Assert.True(Get<Animator>("Vase1").GetBool("Casse"));
		Host.Exit(Find("Jacky"), Find("Vase1"));
		// The tap right after the first break falls within a cooldown, so the carried Vase2 stays
		// Normal until a second has passed.
		Find("Vase2").transform.parent = Find("JackyPouch").transform;
		Tap("Action1");
		Assert.Equal("Normal", Find("Vase2").tag);
		Run(1);
		Tap("Action1");
		Assert.Equal("Casse", Find("Vase2").tag);
		Assert.Null(Find("Vase2").transform.parent);
	}

	[Fact]
	public void Grab_PutsItInThePouchAndThePressDropsIt()
	{
		// A tap with Vase2 in reach puts it under OctavePouch; a later tap with nothing in reach
		// drops it onto Floor.
		Host.Enter(Find("Octave"), Find("Vase2"));
		Tap("Grab2");
		Assert.Equal("OctavePouch", Find("Vase2").transform.parent.name);
		Host.Exit(Find("Octave"), Find("Vase2"));
		Run(1);
		Tap("Grab2");
		Assert.Equal("Floor", Find("Vase2").transform.parent.name);

		// held on past the cooldown with another object in reach, the grab takes no second one
		Run(1);
		Host.Enter(Find("Octave"), Find("Vase2"));
		// The press counts as a Down only in its first frame, while Vase2 is in reach.
		Input.Press("Grab2");
		Run(.2f);
		Host.Exit(Find("Octave"), Find("Vase2"));
		Host.Enter(Find("Octave"), Find("Vase3"));
		Run(1.2f);
		Assert.Equal(1, Find("OctavePouch").transform.childCount);
	}

	[Fact]
	public void Chest_HidesTheCarriedObject()
	{
		// Holding Grab3 for six frames picks up Vase3; touching Chest then hides it under Chest.
		Host.Enter(Find("Susette"), Find("Vase3"));
		Input.Press("Grab3");
		Run(.2f);
		Host.Exit(Find("Susette"), Find("Vase3"));
		Host.Enter(Find("Susette"), Find("Chest"));
		Run(.2f);
		Assert.False(Find("Vase3").activeSelf);
		Assert.Equal("Chest", Find("Vase3").transform.parent.name);
	}

	[Fact]
	public void Call_MovesTheMarkerAndSendsTheMotherThereThenCoolsDown()
	{
		Find("Jacky").transform.position = new Vector3(-3, 1, 0);
		Tap("Call1");
		Assert.Equal(new Vector3(-3, 1, 0), Find("JackyCall").transform.position);
		Assert.Equal(Find("JackyCall").transform, Get<AgentFollow>("Mommy").m_target);
		Assert.Contains(Sounds(), s => s.StartsWith("mama_call"));
		Assert.True(Get<Animator>("Jacky").GetBool("Call"));
		// The second call comes 1.3 s after the first press and is ignored; the third, 5.4 s after
		// it, moves the marker, so the cooldown lies between those spans.
		Run(1.2f);
		Find("Jacky").transform.position = Vector3.zero;
		Tap("Call1");
		Assert.Equal(new Vector3(-3, 1, 0), Find("JackyCall").transform.position);
		Run(4);
		Tap("Call1");
		Assert.Equal(Vector3.zero, Find("JackyCall").transform.position);
	}

	[Fact]
	public void Taunts_PlayWithinTheClipRange()
	{
		// Heard checks every frame: no octave_taunt in the first 3.8 s after boot, but one within
		// the next 4.2 s.
		Assert.False(Heard("octave_taunt", 3.8f));
		Assert.True(Heard("octave_taunt", 4.2f));
	}

	[Fact]
	public void Patrol_VisitsEveryRoomOnceBeforeAnyRepeats()
	{
		AgentFollow t_follow = Get<AgentFollow>("Mommy");
		// Speed 12 lets her reach four rooms before Time.time hits 15, which bounds the loop.
		Get<NavMeshAgent>("Mommy").speed = 12;
		List<Transform> t_targets = new List<Transform>();
		while (t_targets.Count < 4 && Time.time < 15)
		{
			// Only changes of target are recorded, so four distinct entries under Rooms mean no
			// room repeated.
			if (t_targets.LastOrDefault() != t_follow.m_target)
				t_targets.Add(t_follow.m_target);
			Run(1f / 30);
		}
		Assert.Equal(4, t_targets.Distinct().Count());
		Assert.All(t_targets, t => Assert.Equal("Rooms", t.parent.name));
	}

	[Fact]
	public void Chase_FollowsTheSpottedChildThenPatrols()
	{
		Host.Enter(Find("View"), Find("Octave"));
		// The chase still targets Octave at 2.9 s and is back on a room by 3.1 s.
		Run(2.9f);
		Assert.Equal(Find("Octave").transform, Get<AgentFollow>("Mommy").m_target);
		Run(.2f);
		Assert.Equal("Rooms", Get<AgentFollow>("Mommy").m_target.parent.name);
	}

	[Fact]
	public void Sighting_OfABrokenObjectRaisesTheMultiplierAndMakesHerMad()
	{
		Find("Vase1").tag = "Casse";
		Host.Enter(Find("View"), Find("Vase1"));
		Run(1f / 30);
		Assert.Equal(1, Get<Mommy>("View").m_currentMultiplier);
		Assert.True(Get<Animator>("Mommy").GetBool("Mad"));
		Assert.Equal(Find("Vase1").transform, Get<AgentFollow>("Mommy").m_target);
		Assert.Contains(Sounds(), s => s.StartsWith("mama_break"));
	}

	[Fact]
	public void Sighting_OfAChildPunishesItByTheMultiplier()
	{
		// Seeing Octave writes the multiplier 2 into OctaveText and resets it to 0.
		Get<Mommy>("View").m_currentMultiplier = 2;
		Host.Enter(Find("View"), Find("Octave"));
		Run(1f / 30);
		Assert.Equal("2", Get<Text>("OctaveText").text);
		Assert.Equal(0, Get<Mommy>("View").m_currentMultiplier);
		Assert.Equal(Find("Octave").transform, Get<AgentFollow>("Mommy").m_target);
	}

	[Fact]
	public void Cleanup_HidesTouchedMessThenDestroysItTogether()
	{
		Get<Animator>("Mommy").SetBool("Mad", true);
		Find("Vase1").tag = "Casse";
		Find("Vase2").tag = "Casse";
		GameObject t_vase = Find("Vase1");
		// Vase2 is touched two frames after Vase1; Vase1 is hidden but still exists three frames
		// later, and both are gone three frames after that.
		Host.Enter(Find("Hands"), t_vase);
		Run(1f / 15);
		Host.Enter(Find("Hands"), Find("Vase2"));
		Run(.1f);
		Assert.False(t_vase.activeSelf || Get<Animator>("Mommy").GetBool("Mad"));
		Assert.NotNull(Find("Vase1"));
		Run(.1f);
		Assert.Null(Find("Vase1"));
		Assert.Null(Find("Vase2"));
	}

	[Fact]
	public void Punishment_MakesTheChildCryAndFreezesIt()
	{
		Get<PlayerStats>("Jacky").Spotted(3);
		Assert.True(Get<Animator>("Jacky").GetBool("Cry"));
		Assert.Equal("3", Get<Text>("JackyText").text);
		Input.SetAxis("Horizontal1", 1);
		// Jacky stays at -4 for 1.9 s and moves by 2.1 s, so the freeze ends between the two.
		Run(1.9f);
		Assert.Equal(-4, Find("Jacky").transform.position.x);
		Run(.2f);
		Assert.True(Find("Jacky").transform.position.x > -4);
	}

	[Fact]
	public void Round_CountsDownThenTheLeastPunishedWinsAndATieKeepsTheEarlier()
	{
		// Octave and Susette tie at 1, and Octave, the earlier, wins the drapes.
		Get<PlayerStats>("Jacky").m_punishment = 2;
		Get<PlayerStats>("Octave").m_punishment = 1;
		Get<PlayerStats>("Susette").m_punishment = 1;
		Run(1);
		Assert.Equal("19", Get<Text>("Timer").text);
		Run(19);
		Assert.Equal("0", Get<Text>("Timer").text);
		Assert.True(Find("WinScreen").activeSelf);
		Assert.Equal("Octave", Get<Image>("Drapes").sprite.name);
	}

	[Fact]
	public void End_StopsTheRoundThenRetryLoadsBye()
	{
		// Retry does nothing during the round; 23.2 s later the round is over, the theme has
		// stopped, and Retry loads bye.
		Tap("Retry");
		Assert.Equal("NavMeshTest", Application.loadedLevelName);
		Run(23.2f);
		Assert.False(Find("Jacky").activeSelf || Find("Mommy").activeSelf);
		Assert.DoesNotContain("theme", Sounds());
		Tap("Retry");
		Assert.Equal("bye", Application.loadedLevelName);
		Assert.Contains("theme", Sounds());
	}

	[Fact]
	public void DelayPlay_OnClickSendsItsCallbackOnceAfterTheDelay()
	{
		// With m_chamberStats set to Jacky, SpotPlayer on View raises Jacky's punishment.
		Get<Mommy>("View").m_chamberStats = Get<PlayerStats>("Jacky");
		DelayPlay t_delay = new GameObject("Button").AddComponent<DelayPlay>();
		t_delay.m_delay = 1;
		t_delay.m_callbackMethod = "SpotPlayer";
		t_delay.m_objects = new[] { Find("View") };
		Run(.1f);
		Find("Button").SendMessage("OnClick", null);
		// None at .9 s after the click, one at 1.1 s, still one two seconds later.
		Run(.9f);
		Assert.Equal(0, Get<PlayerStats>("Jacky").m_punishment);
		Run(.2f);
		Assert.Equal(1, Get<PlayerStats>("Jacky").m_punishment);
		Run(2);
		Assert.Equal(1, Get<PlayerStats>("Jacky").m_punishment);
	}

	[Fact]
	public void Sound_PlaysCopiesOfTheSourceAndFinishedOnesGo()
	{
		Assert.Equal(new[] { "theme" }, Sounds());
		Assert.Equal("jacky_call", SoundManager.instance.LoadClip(eMusic.JACKY_CALL).name);
		GameObject t_copy = SoundManager.instance.PlayClip(eMusic.JACKY_CALL);
		Assert.Equal("jacky_call", t_copy.audio.clip.name);
		Assert.False(t_copy.audio.loop);
		Find("Mommy").SendMessage("PlayRandomCryClip", null);
		Assert.Contains(Sounds(), s => s.StartsWith("mama_break"));
		// The copy is destroyed within 1.1 s, leaving only the theme.
		Run(1.1f);
		Assert.True(t_copy == null);
		Assert.Equal(new[] { "theme" }, Sounds());
	}

	[Fact]
	public void MommyLook_FollowsHerMovesAndTheViewMirrors()
	{
		// With the agent off, the position set by hand is kept.
		Get<NavMeshAgent>("Mommy").enabled = false;
		Find("Mommy").transform.position = new Vector3(-1, 0, 0);
		Run(1f / 30);
		Assert.True(Get<Animator>("Mommy").GetBool("Left") && Get<Animator>("MommyHead").GetBool("Left"));
		Find("Mommy").transform.position = new Vector3(-1, 0, 1);
		Run(1f / 30);
		Assert.True(Get<Animator>("Mommy").GetBool("Back") && !Get<Animator>("Mommy").GetBool("Left"));
		Get<HeadTurn>("View").m_isViewLeft = true;
		Run(1f / 30);
		Assert.Equal(-1, Find("View").transform.localPosition.x);
		Assert.Equal(-1.27f, Find("View").transform.localScale.x);
	}

	[Fact]
	public void Movers_CameraKeepsItsOffsetAndTheDrapesStopOnTheirTarget()
	{
		Input.SetAxis("Horizontal1", 1);
		Run(.5f);
		Assert.Equal(new Vector3(0, 10, -10), Find("Camera").transform.position - Find("JackySprite").transform.position);
		Find("WinScreen").SetActive(true);
		Run(2.5f);
		Assert.Equal(Find("DrapesEnd").transform.position, Find("Drapes").transform.position);
	}

	[Fact]
	public void Levels_BootLoadsTheGameAndTheMenusLeadBackToIt()
	{
		// Boot ends on level index 2; LoadLevel applies at frame end, hence each run after it.
		Assert.Equal(2, Application.loadedLevel);
		GameObject t_sound = Find("Sound");
		NavigationManager.instance.ChangeScene(eScenes.SCENE_NONE);
		Run(.1f);
		Assert.Equal("NavMeshTest", Application.loadedLevelName);
		Application.LoadLevel("bye");
		Run(.1f);
		Tap("Retry");
		Assert.Equal("Hello", Application.loadedLevelName);
		Tap("JoystickButton0");
		Assert.Equal("NavMeshTest", Application.loadedLevelName);
		Assert.Same(t_sound, Find("Sound"));
		Assert.NotNull(Find("Navigation"));
	}

	[Fact]
	public void Touch_TheFirstInputManagerTakesTheMoves()
	{
		// The second InputManager is destroyed in its first frame; the first stays the instance.
		new GameObject("Touch2").AddComponent<InputManager>();
		Run(1f / 30);
		Assert.Null(Find("Touch2"));
		Assert.Same(Get<InputManager>("Touch"), InputManager.instance);
		Find("Touch").SendMessage("MoveLeft", null);
		Assert.Equal(-1, InputManager.instance.m_playerInput.xAxis);
		Find("Touch").SendMessage("MoveRelease", null);
		Assert.Equal(0, InputManager.instance.m_playerInput.xAxis);
	}

	[Fact]
	public void Utility_Helpers()
	{
		Assert.Equal(1, Utility.DrawProbas(new[] { 0f, 1f, 0f }));
		Assert.Equal(2, Utility.DrawProbas(new[] { 0f, 0f, 1f }));
		Assert.Equal(new[] { -1f, 0f, 1f }, new[] { -3f, 0f, .2f }.Select(Utility.Sign));
		Utility.SetActiveChildren(false, Find("Mommy").transform);
		Assert.False(Find("View").activeSelf || Find("Hands").activeSelf);
		Assert.Equal("theme", Utility.LoadResource<AudioClip>("Audio/Clips/theme").name);
		AudioSource t_source = Utility.CreateResource<AudioSource>("Audio/Source/AudioSource", 2, Find("Floor").transform);
		Assert.Equal("AudioSource_2", t_source.name);
		Assert.Equal(Find("Floor").transform, t_source.transform.parent);
		Assert.Equal(Vector3.one, t_source.transform.localScale);
	}
}
