/*
 * Each frame, loads the scene named Hello when the Retry button goes down.
 */
using UnityEngine;

public class GoMain : MonoBehaviour
{
	void Update ()
	{
		if(Input.GetButtonDown("Retry")){
			Application.LoadLevel("Hello");
		}
	}
}
