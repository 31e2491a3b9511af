using UnityEngine;

public class PressA : MonoBehaviour {
	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
		// Joystick button 0 loads "NavMeshTest".
		if (Input.GetKeyDown(KeyCode.JoystickButton0))
			Application.LoadLevel("NavMeshTest");

	}
}
