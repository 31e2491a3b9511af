/*
 * After OnClick, or at Start when m_isStartsAutomatically is set, waits m_delay seconds, sends
 * m_callbackMethod with argument true to each object in m_objects, then disables itself.
 */
using UnityEngine;

public class DelayPlay : MonoBehaviour {

	public bool m_isStartsAutomatically;
	public float m_delay;
	public string m_callbackMethod;
	public GameObject[] m_objects;
	
	private bool m_isClicked = false;
	private float m_delayCounter;

	void Start() {
		if (m_isStartsAutomatically)
			OnClick();
	}

	void Update() {

		if (m_isClicked) {
			if (Time.time - m_delayCounter > m_delay) {

				foreach (GameObject obj in m_objects) {
					obj.SendMessage(m_callbackMethod, true);
				}

				// Update stops running until OnClick re-enables the component.
				enabled = false;
				m_isClicked = false;
			}
		}
	}

	void OnClick() {
		enabled = true;
		m_isClicked = true;
		m_delayCounter = Time.time;
	}
}
