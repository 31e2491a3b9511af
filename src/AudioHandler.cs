/*
 * Destroys its own GameObject as soon as its AudioSource stops playing.
 */
using UnityEngine;

public class AudioHandler : MonoBehaviour {

	void Update () {
		if (!audio.isPlaying)
			Destroy(gameObject);
	}
}
