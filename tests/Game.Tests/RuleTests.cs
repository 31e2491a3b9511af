/*
 * Checks edge rules behind the jobs, stepping frames and reporting touches as the job tests do.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void Mommy_AWallBlocksTheSightOfMessAndChildren()
	{
		Get<NavMeshAgent>("Mommy").enabled = false;
		Find("Mommy").transform.position = new Vector3(3, 0, 0);
		Find("Vase1").tag = "Casse";
		// One frame lets the new position take effect before anything enters the view.
		Run(1f / 30);
		Host.Enter(Find("View"), Find("Vase1"));
		Host.Enter(Find("View"), Find("Octave"));
		Run(1f / 30);
		Assert.Equal(0, Get<Mommy>("View").m_currentMultiplier);
		Assert.Equal("0", Get<Text>("OctaveText").text);
	}

	[Fact]
	public void Mommy_InAChamberTheOwnerPaysWhileOtherTriggersStay()
	{
		// While the view holds SusetteRoom, seeing Octave punishes Susette, and a broken vase the
		// hands touch still counts against her.
		Host.Enter(Find("View"), Find("SusetteRoom"));
		Host.Enter(Find("View"), Find("Vase2"));
		Run(.1f);
		Host.Enter(Find("View"), Find("Octave"));
		Run(1f / 30);
		Assert.Equal("0", Get<Text>("OctaveText").text);
		Assert.True(Get<Animator>("Susette").GetBool("Cry"));
		Find("Vase1").tag = "Casse";
		Host.Enter(Find("Hands"), Find("Vase1"));
		Run(1f / 30);
		Assert.Equal(1, Get<PlayerStats>("Susette").m_punishment);
	}

	[Fact]
	public void Running_BreaksOncePerCooldownOnlyWithRunDestroyAndEmptyHands()
	{
		// Both children run with a vase in reach: only Vase3 breaks, with one break clip; once
		// Susette carries Vase2, the restored Vase3 survives another second.
		Input.SetAxis("Horizontal1", 1);
		Input.SetAxis("Horizontal3", 1);
		Host.Enter(Find("Jacky"), Find("Vase1"));
		Host.Enter(Find("Susette"), Find("Vase3"));
		Run(.5f);
		Assert.Equal("Normal", Find("Vase1").tag);
		Assert.Equal("Casse", Find("Vase3").tag);
		Assert.Single(Sounds(), s => s.StartsWith("break"));
		Find("Vase2").transform.parent = Find("SusettePouch").transform;
		Find("Vase3").tag = "Normal";
		Run(1);
		Assert.Equal("Normal", Find("Vase3").tag);
	}

	[Fact]
	public void SoundManager_ANewBackgroundClipReplacesTheLastAndStopBackgroundMusicStopsIt()
	{
		GameObject t_first = Host.objects.Single(o => o.audio != null && o.audio.clip.name == "theme");
		// Playing the theme again destroys the first theme object.
		SoundManager.instance.PlayClip(eMusic.THEME);
		Assert.True(t_first == null);
		Assert.Single(Sounds(), s => s == "theme");
		SoundManager.instance.StopBackgroundMusic();
		Assert.Empty(Sounds());
	}
}
