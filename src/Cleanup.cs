/*
 * Hides each object tagged "Casse" that enters this trigger and queues it for destruction. It
 * calms Mommy's Mad animation and punishes the chamber's player if Mommy is in a chamber.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Cleanup : MonoBehaviour 
{
	public List<GameObject> m_mess;
	public Mommy m_mommy;


	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Casse")
		{

			Debug.Log("Mamman a rangé un objet cassé");
			if (m_mommy.m_isInChamber)
			{
				m_mommy.SpotPlayer();
			}

			m_mommy.m_agent.m_animator.SetBool("Mad", false);
			col.gameObject.SetActive(false);
			m_mess.Add(col.gameObject);

			// Restarting the coroutine on each entry means a burst of objects is destroyed
			// together, 0.1 seconds after the last one.
			StopCoroutine("CleanMess");
			StartCoroutine("CleanMess");
		}
	}



	IEnumerator CleanMess()
	{
		yield return new WaitForSeconds(.1f);
		foreach (GameObject t_mess in m_mess)
		{
			Destroy(t_mess);
		}
		m_mess.Clear();
	}
}
