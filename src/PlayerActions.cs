/*
 * Handles breaking, grabbing, dropping, storing and calling, all driven by the PlayerInput from
 * KeyControls. The object in m_pouch, which counts as carried when it is the only child, can be
 * dropped or broken. Objects in range tagged "Normal" or "Casse" can be broken or picked up, and a
 * "Coffre" takes the carried object. Most actions set a shared one-second cooldown, and calling
 * the agent also locks further calls for m_callCooldown seconds. Taunt sounds loop for the
 * component's lifetime.
 */
using UnityEngine;
using System.Collections;

public class PlayerActions : MonoBehaviour 
{
	public eMusic[] m_breakClips;
	public eMusic[] m_tauntClips;
	public bool m_isRunDestroy;
	public Animator anim;
	public float m_callCooldown;
	public Vector2 m_clipRange;
	public KeyControls controls;
	public Transform m_pouch;
	public Transform m_call;
	public AgentFollow m_follow;


	bool m_isCooldown;
	public bool m_canCall = true;



	void Start()
	{
		StartCoroutine("GoTaunt");
	}



	IEnumerator GoTaunt()
	{
		while (true)
		{
			// Each wait is random between m_clipRange.x and m_clipRange.y seconds, for example
			// between 5 and 15.
			yield return new WaitForSeconds(Random.Range(m_clipRange.x, m_clipRange.y));
			SoundManager.instance.PlayClip(m_tauntClips[Random.Range(0, m_tauntClips.Length)]);
		}
	}



	void Break()
	{
		SoundManager.instance.PlayClip(m_breakClips[Random.Range(0, m_breakClips.Length)]);
	}



    void Update()
    {
        // Only exactly one child counts as carrying.
        if (m_pouch.childCount == 1)
        {
            Transform t_target = m_pouch.GetChild(0);

            if (controls.playerInput.isDrop && !m_isCooldown)
            {
                t_target.GetComponent<ObjectStatus>().DropTarget();
                m_isCooldown = true;
                StartCoroutine("ResetCooldown");
            }

            if (controls.playerInput.isAction && !m_isCooldown)
            {
                // Retagging to "Casse" makes the item something Mommy and Cleanup react to, and
                // unparenting takes it out of the pouch.
                t_target.gameObject.tag = "Casse";
                t_target.parent = null;
                m_isCooldown = true;
				Break();
                StartCoroutine("ResetCooldown");
            }
        }

		if (controls.playerInput.isCall && !m_isCooldown && m_canCall)
		{
			anim.SetTrigger("Call");

			m_canCall = false;
			m_isCooldown = true;
			// The call marker is moved to the player before the agent is sent to it.
			m_call.position = transform.position;
			m_follow.Call(m_call);
			StartCoroutine("ResetCooldown");
			StartCoroutine("ResetCall");
		}
    }



    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Coffre")
        {
            if (controls.playerInput.isGrab && m_pouch.childCount == 1)
            {
                // The carried object is hidden and reparented to the chest, which empties the
                // pouch.
                m_pouch.GetChild(0).gameObject.SetActive(false);
                m_pouch.GetChild(0).parent = col.transform;
            }

            if (controls.playerInput.isGrab && col.gameObject.transform.childCount == 1)
            {
                Debug.Log("c'est full");
            }
        }



        if (col.gameObject.tag == "Normal" || col.gameObject.tag == "Casse")
        {
            Debug.Log("tu peux casser un objet");
			// Because && binds tighter than ||, an action press alone breaks the object, while
			// running breaks it only if m_isRunDestroy is set and the pouch is empty; either way
			// the cooldown must be off.
			if ((controls.playerInput.isAction || m_isRunDestroy && m_pouch.childCount == 0 && controls.playerInput.isRunning) && !m_isCooldown)
            {
                col.gameObject.tag = "Casse";
                col.transform.parent = null;
                m_isCooldown = true;
				Break();
                StartCoroutine("ResetCooldown");
            }



            if (controls.playerInput.isGrab && m_pouch.childCount == 0 && !m_isCooldown)
            {
                col.gameObject.GetComponent<ObjectStatus>().PickTarget(m_pouch);
                m_isCooldown = true;
                StartCoroutine("ResetCooldown");
            }
        }
    }



    /// <summary>
    /// One second after any cooldown-setting action, actions are allowed again.
    /// </summary>
    IEnumerator ResetCooldown()
    {
        yield return new WaitForSeconds(1f);
        m_isCooldown = false;
    }



	IEnumerator ResetCall()
    {
		yield return new WaitForSeconds(m_callCooldown);
        m_canCall = true;
    }
}
