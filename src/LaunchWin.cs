/*
 * Forwards SendEnd to End on the assigned Round.
 */
using UnityEngine;

public class LaunchWin : MonoBehaviour
{
	public Round m_round;
	
	public void SendEnd() {
		m_round.End();
	}
}
