/*
 * Applies a punishment when the player is spotted. It adds the multiplier to a running total shown
 * in a UI text, fires the cry trigger, and freezes movement and key input for m_spottedCooldown
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class PlayerStats : MonoBehaviour 
{
	public float m_punishment;
	public float m_spottedCooldown;
	public string m_name;
	public UnityEngine.UI.Text m_punishmentText;
	public Move m_move;
	public KeyControls m_keys;
	public Animator animpleure;

	IEnumerator ResetSpotted()
	{
		yield return new WaitForSeconds(m_spottedCooldown);
		m_move.m_isSpotted = false;
		m_keys.m_isSpotted = false;
	}



	public void Spotted(float multiplier)
	{
		animpleure.SetTrigger("Cry");
		m_punishment += multiplier;
		m_punishmentText.text = m_punishment.ToString();
		m_move.m_isSpotted = true;
		m_keys.m_isSpotted = true;
		// Restarting the coroutine resets the freeze timer, so a new sighting during a freeze
		// extends it.
		StopCoroutine("ResetSpotted");
		StartCoroutine("ResetSpotted");
	}
}
