/*
 * Plays configured sounds by eMusic id: PlayClip looks up the matching Music entry, loads its clip
 * and a shared AudioSource prefab from Resources, applies the entry's settings, instantiates the
 * prefab and starts it after m_delay seconds. Only one background track is kept, because a new
 * background clip stops and destroys the previous one. The theme plays at Start and again after
 * every level load.
 */
using UnityEngine;

/// <summary>
/// One configuration entry per sound, edited in the inspector and matched by m_clip.
/// </summary>
[System.Serializable]
public class Music {
	public eMusic m_clip;
	public bool m_is2D;
	public bool m_isLoop;
	public bool m_isBackground;
	public string m_name;
	public float m_volume;
	public float m_startTime;
	public int m_delay;
}

public class SoundManager : MonoBehaviour {

	public Music[] m_musicClips;

	private int m_selection = 0;

	private AudioSource m_currentBackgroundMusic;

	private static SoundManager m_instance;
	public static SoundManager instance {
		get {
			return SoundManager.m_instance;
		}
	}

	void Awake() {
		if (!Utility.IsSingleton<SoundManager>(m_instance, gameObject))
			return;

		m_instance = this;
	}

	void Start() {
		PlayClip(eMusic.THEME);
	}

	void OnLevelWasLoaded(int level) {
		PlayClip(eMusic.THEME);
	}

	Music GetMusic(eMusic musicClip) {
		foreach (Music music in m_musicClips) {
			// First match wins. A missing entry returns null, which InitAudio and PlayClip
			// dereference, so every id that is played needs an entry.
			if (music.m_clip == musicClip)
				return (music);
		}

		return (null);
	}

	private AudioSource LoadAudioSource() {
		string filePath = "Audio/Source/AudioSource";
		return Resources.Load(filePath, typeof(AudioSource)) as AudioSource;
	}

	private AudioClip LoadClip(string musicName) {
		string filePath = "Audio/Clips/" + musicName;
		return Resources.Load(filePath, typeof(AudioClip)) as AudioClip;
	}

	private AudioSource InitAudio(eMusic musicClip) {
		// Find music informations
		Music music = GetMusic(musicClip);

		AudioClip clip = LoadClip(music.m_name);
		// Settings are written to the loaded prefab and carried into the clone by Instantiate in
		// PlayClip.
		AudioSource source = LoadAudioSource();

		// 2D or 3D
		source.panLevel = music.m_is2D ? 0 : 1;
		source.volume = music.m_volume;
		source.loop = music.m_isLoop;
		source.time = music.m_startTime;

		// Set Clip
		source.clip = clip;
		return (source);
	}

	public AudioClip LoadClip(eMusic musicClip) {
		Music mus = GetMusic(musicClip);
		if (mus != null)
			return LoadClip(mus.m_name);

		return (null);
	}

	public GameObject PlayClip(eMusic musicClip) {

		// Initialize the audio with the give music clip
		AudioSource src = InitAudio(musicClip);
		GameObject instance = Instantiate(src.gameObject) as GameObject;

		Music mus = GetMusic(musicClip);
		if (mus.m_isBackground) {

			if (m_currentBackgroundMusic != null) {
				m_currentBackgroundMusic.Stop();
				Destroy(m_currentBackgroundMusic.gameObject);
			}

			m_currentBackgroundMusic = instance.audio;
		}

		instance.audio.PlayDelayed(mus.m_delay);

		return instance;
	}

	public void StopBackgroundMusic() {
		if (m_currentBackgroundMusic != null)
			m_currentBackgroundMusic.Stop();
	}
}
