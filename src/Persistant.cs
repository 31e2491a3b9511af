using UnityEngine;

public class Persistant : MonoBehaviour
{    
	// Use this for initialization
	void Awake () {
		// Keeps this object alive across scene loads.
		DontDestroyOnLoad(gameObject);
	}
}
