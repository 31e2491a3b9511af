/*
 * Translates the player along its own x and y axes at walk or run speed, and does nothing while
 * spotted.
 */
using UnityEngine;

public class Move : BaseObject 
{
	public bool m_isSpotted;
    public float m_walkSpeed;
    public float m_runSpeed;
    public KeyControls m_keyControls;



    void OnCollisionStay(Collision collision) 
    {
        // Any sustained contact zeroes the rigidbody velocity, so collisions do not keep pushing
        // the player.
        rigidbody.velocity = Vector3.zero;
    }



	void Update () 
    {
		if (m_isSpotted)
		{
			return;
		}

        // Each axis passes through Utility.Sign before scaling, while the speed is chosen
        // separately from isRunning.
        float t_moveXDir = Utility.Sign(m_keyControls.playerInput.xAxis);
        float t_moveYDir = Utility.Sign(m_keyControls.playerInput.yAxis);
        float t_speed = (m_keyControls.playerInput.isRunning)? m_runSpeed : m_walkSpeed;

		cachedTransform.Translate (t_moveXDir * t_speed * Time.deltaTime,
						           t_moveYDir * t_speed * Time.deltaTime,
						           0, 
						           Space.Self);
	}
}
