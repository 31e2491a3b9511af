/*
 * Exposes one public PlayerStats field and has no behaviour.
 */
using UnityEngine;

public class Chamber : MonoBehaviour {

	public PlayerStats m_player;

}
