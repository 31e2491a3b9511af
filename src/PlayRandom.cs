/*
 * Plays a uniformly chosen entry from the cry or call list through SoundManager; each list needs
 * at least one entry.
 */
using UnityEngine;

public class PlayRandom : MonoBehaviour {

	public eMusic[] m_cryClips;
	public eMusic[] m_callClips;

	public void PlayRandomCryClip() {
		SoundManager.instance.PlayClip(m_cryClips[Random.Range(0, m_cryClips.Length)]);
	}

	public void PlayRandomCallClip() {
		SoundManager.instance.PlayClip(m_callClips[Random.Range(0, m_callClips.Length)]);
	}
}
