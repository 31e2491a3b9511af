/*
 * Runs a timed round: a coroutine counts down once per second, then shows the win screen with the
 * drapes sprite of the least-punished player. End disables the listed objects, stops background
 * music and arms the retry button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Round : MonoBehaviour {

	public bool m_isEnded = false;
	public float m_duration;
	public string m_retryButton;
	public PlayerStats[] m_players;
	public GameObject m_winScreen;
	public Text m_timer;
	public Image m_drapes;
	public Sprite[] m_textures;
	public GameObject[] m_disable;
	
	private float m_timeRemaining;

	void Start() {
		m_timeRemaining = m_duration;
		StartCoroutine(Tick());
	}

	void Update() {
		if (m_isEnded && Input.GetButtonDown(m_retryButton)) {
			Application.LoadLevel("bye");
		}
	}

	private void SetText() {
		m_timer.text = m_timeRemaining.ToString();
	}

	private IEnumerator Tick() {
		// Decrementing before the wait means an m_duration of 3 displays 2, 1, 0 and calls Win
		// after about three seconds.
		while(m_timeRemaining > 0) {
			m_timeRemaining--;
			yield return new WaitForSeconds(1);
			SetText();
		}

		Win();
	}

	private void Win() {
		PlayerStats winner = m_players[0];
		for (int i = 1; i < m_players.Length; i++) {
			// Strict less-than keeps the earlier player on ties.
			if (m_players[i].m_punishment < winner.m_punishment)
				winner = m_players[i];
		}

		List<string> playerNames = new List<string>();
		playerNames.Add("Gro Jacky");
		playerNames.Add("Mr. Octave");
		playerNames.Add("Susette");
		// m_textures must follow this name order.
		int winnerIndex = playerNames.IndexOf(winner.m_name);
		m_drapes.sprite = m_textures[winnerIndex];
		m_winScreen.SetActive(true);
	}

	public void End() {
		m_isEnded = true;

		foreach (GameObject gameObject in m_disable) {
			gameObject.SetActive(false);
		}

		// On arrête la musique en cours
		SoundManager.instance.StopBackgroundMusic();
	}
}
