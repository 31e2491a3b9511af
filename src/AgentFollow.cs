/*
 * Drives a NavMeshAgent through the child transforms of m_rooms in random order, with no room
 * repeated until the pool runs out and is refilled. It also switches to chasing a given transform
 * when FollowPlayer, FollowObject or Call is invoked. Update steers toward m_target every frame
 * and picks a new room whenever the target is null. m_isCheckingRoom marks a target that is
 * dropped on arrival, and the follow methods set or clear it and stop or restart the ResetFollow
 * timer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AgentFollow : MonoBehaviour 
{
	public eMusic[] m_callClips;
	public eMusic[] m_cryClips;
	public bool m_isCheckingRoom;
	public float m_followCooldown;
	public Transform m_target;
	public NavMeshAgent m_agent;
	public Transform m_rooms;
	public Animator m_animator;



	
	/// <summary>
	/// Rooms not yet visited in the current cycle; PickRandomRoom refills it from m_rooms when it
	/// is empty.
	/// </summary>
	List<Transform> m_remainingRooms = new List<Transform>();
	



	void Start () 
	{
		FillRooms();
	}


	void Update () 
	{


		if (m_isCheckingRoom)
		{
			// Reached once the agent stands within its stopping distance of the target on x and z,
			// ignoring height, in world space whatever the target's parent.
			if (Vector3.Distance(transform.position, new Vector3(m_target.position.x ,transform.position.y, m_target.position.z)) <= m_agent.stoppingDistance)
			{
				m_isCheckingRoom = false;
				m_target = null;
			}
		}


		if (m_target != null)
		{
			// The y is fixed at zero, so the destination is the target projected onto the ground
			// plane.
			Vector3 t_navDestination = new Vector3(m_target.position.x ,0f , m_target.position.z );
			m_agent.SetDestination(t_navDestination);		
		}
		else
		{
			// A null target (reached, timed out or never set) makes the agent pick the next room
			// at once.
			PickRandomRoom();
		}
	}



	IEnumerator ResetFollow()
	{
		// After m_followCooldown seconds the chase ends, and the next Update falls back to picking
		// a room.
		yield return new WaitForSeconds(m_followCooldown);
		m_target = null;
	}



	void PickRandomRoom()
	{
		if (m_remainingRooms.Count == 0)
		{
			FillRooms();
		}

		// Range with int arguments excludes the upper bound, so with 4 rooms left the index is 0
		// to 3.
		int t_randRoom = UnityEngine.Random.Range(0, m_remainingRooms.Count);
		m_target = m_remainingRooms[t_randRoom];

		// Removing the chosen room keeps it from being picked again until the pool is refilled.
		m_remainingRooms.Remove(m_target);
		m_isCheckingRoom = true;
	}



	void FillRooms()
	{

		//copy
		foreach (Transform t_room in m_rooms)
		{
			m_remainingRooms.Add(t_room);
		}
	}



	//call behaviors

	public void FollowPlayer(Transform target)
	{
		m_isCheckingRoom = false;
		m_target = target;

		// Stopping by name before starting restarts the cooldown, so a new sighting extends the
		// chase instead of ending at the old timer.
		StopCoroutine("ResetFollow");
		StartCoroutine("ResetFollow");
	}



	public void FollowObject(Transform target)
	{
		m_isCheckingRoom = false;
		m_target = target;
		m_animator.SetBool("Mad", true);
		SoundManager.instance.PlayClip(m_cryClips[UnityEngine.Random.Range(0, m_cryClips.Length)]);

		// The timer is only stopped here, so this target has no timeout, and with m_isCheckingRoom
		// false, arrival does not clear it either.
		StopCoroutine("ResetFollow");

	}



	public void Call(Transform target)
	{

		// Unlike the two follow methods, Call sets m_isCheckingRoom, so the agent drops the call
		// point once it reaches it.
		m_isCheckingRoom = true;
		m_target = target;
		SoundManager.instance.PlayClip(m_callClips[UnityEngine.Random.Range(0, m_callClips.Length)]);
	
		StopCoroutine("ResetFollow");
	}
}
