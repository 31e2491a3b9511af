/*
 * Sets the Animator's Casse flag from the GameObject's tag each frame and handles reparenting:
 * DropTarget marks the object dropped so Update keeps it under m_dropTarget, and PickTarget
 * parents it to a given Transform.
 */
using UnityEngine;

public class ObjectStatus : MonoBehaviour {

	public bool m_isDropped = false;
	public Animator anim;
	public Transform m_dropTarget;

	void Start()
	{
		gameObject.tag = "Normal";
	}

	void Update ()
	{
		Debug.Log ("l'objet est: " + gameObject.tag);
		if(gameObject.tag == "Casse") {
			anim.SetBool("Casse", true);
		}
		if(gameObject.tag == "Normal") {
			anim.SetBool("Casse", false);
		}

		if(m_isDropped) {
			transform.parent = m_dropTarget;
		}
	}

	public void DropTarget() {
		m_isDropped = true;
	}

	public void PickTarget(Transform target) {
		transform.parent = target;
		m_isDropped = false;
	}
}
