/*
 * Watches Mommy's trigger for broken objects and the player, but only while no wall lies on the
 * line to m_wallHit. Each broken object she sees raises a punishment multiplier and sends the
 * agent after it. Spotting the player spends the multiplier on the player's stats, or on the
 * chamber's player while she is inside a chamber, and starts a chase. Chamber membership is
 * tracked through trigger stay and exit.
 */
using UnityEngine;

public class Mommy : MonoBehaviour 
{
    public bool m_isWall;
    public bool m_isInChamber;
    public float m_multiplyFactor;
    public float m_currentMultiplier;
    public AgentFollow m_agent;
	public PlayerStats m_chamberStats;
    public Transform m_wallHit;
	

	void Update () 
    {
        // The linecast only tests the "Wall" layer, so colliders on other layers do not block
        // sight.
        m_isWall = Physics.Linecast(transform.position, m_wallHit.position, 1 << LayerMask.NameToLayer("Wall"));
	}



	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Casse" && !m_isWall)
		{
			Debug.Log("Mamman a vu un object cassé");
			// Sightings accumulate; for example, a factor of 1.5 seen twice leaves 3 to apply at
			// the next punishment.
			m_currentMultiplier += m_multiplyFactor;
            m_agent.FollowObject(col.gameObject.transform);
		}


        if (col.gameObject.tag == "Spotted" && !m_isWall)
        {
            Debug.Log("Player spotted");
			// Inside a chamber, the punished stats come from the Chamber component rather than
			// from the collider that entered.
			PlayerStats t_playerStat = (m_isInChamber)? m_chamberStats : col.GetComponent<PlayerStats>();
			t_playerStat.Spotted(m_currentMultiplier);
			// Resetting to zero means each punishment counts only the objects seen since the
			// previous one.
			m_currentMultiplier = 0;

            m_agent.FollowPlayer(col.gameObject.transform);
        }
	}



    void OnTriggerStay(Collider col)
	{
		if (col.gameObject.tag == "Chamber")
		{
			m_isInChamber = true;
			m_chamberStats = col.gameObject.GetComponent<Chamber>().m_player;
		}
    }



	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Chamber")
		{
			m_isInChamber = false;
			m_chamberStats = null;
		}
	}



	public void SpotPlayer()
	{
		// One factor is added before punishing; for example, a factor of 2 on a current value of 4
		// applies 6.
		m_currentMultiplier += m_multiplyFactor;
		m_chamberStats.Spotted(m_currentMultiplier);
		m_currentMultiplier = 0;
	}
}
