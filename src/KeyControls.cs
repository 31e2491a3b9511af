/*
 * Copies Unity input axes and buttons, named in the Inspector, into a PlayerInput every frame
 * unless the player is spotted. Axes, running and grab are rewritten each frame. Action, drop and
 * call are one-shot flags: each is raised on its press frame and lowered by a coroutine 0.1
 * seconds later, giving scripts that poll in Update a short window to see them.
 */
using UnityEngine;
using System.Collections;

public class KeyControls : MonoBehaviour 
{
	public bool m_isSpotted;
	public float m_runThreshold;
	public string m_horizontalAxis;
	public string m_verticalAxis;
	public string m_actionTrigger;
	public string m_grabTrigger;
	public string m_callTrigger;
	public PlayerInput m_playerInput;



	public PlayerInput playerInput
	{
		get {return m_playerInput;}
	}



	void Awake()
	{
	}



	void Update () 
	{
		// While spotted, no input is read and PlayerInput keeps its last values; flags already
		// raised are still lowered by their running coroutines.
		if (m_isSpotted)
		{
			return;
		}


		TriggerControls();
	}



	void TriggerControls()
	{
		m_playerInput.xAxis = Input.GetAxis(m_horizontalAxis);
		m_playerInput.yAxis = Input.GetAxis(m_verticalAxis);
		
		// Running means either axis exceeds m_runThreshold in magnitude; for example, with a
		// threshold of 0.8, an xAxis of -0.9 counts.
		m_playerInput.isRunning = Mathf.Abs(m_playerInput.xAxis) > m_runThreshold || Mathf.Abs(m_playerInput.yAxis) > m_runThreshold;
		m_playerInput.isGrab = Input.GetButton(m_grabTrigger);

		if (Input.GetButtonDown(m_actionTrigger))
		{
			m_playerInput.isAction = true;
			StopCoroutine("ResetAction");
			StartCoroutine("ResetAction");
		}

		if (Input.GetButtonDown(m_grabTrigger))
		{
			// The grab button sets isGrab for as long as it is held and also raises isDrop briefly
			// on its press frame.
			m_playerInput.isDrop = true;
			StopCoroutine("ResetDrop");
			StartCoroutine("ResetDrop");
		}
		
		if (Input.GetButtonDown(m_callTrigger))
		{
			m_playerInput.isCall = true;
			StopCoroutine("ResetCall");
			StartCoroutine("ResetCall");
		}
	}



	IEnumerator ResetAction()
	{
		yield return new WaitForSeconds(.1f);
		m_playerInput.isAction = false;
	}



	IEnumerator ResetDrop()
	{
		yield return new WaitForSeconds(.1f);
		m_playerInput.isDrop = false;
	}



	IEnumerator ResetCall()
	{
		yield return new WaitForSeconds(.1f);
		m_playerInput.isCall = false;
	}
}
