/*
 * Moves the player by easing toward m_target each frame and sets body and head animator bools from
 * the axes in the shared PlayerInput. Movement and animation are independent: the position follows
 * m_target, and the states come only from the input. One set of states is used when the pouch in
 * playeractions holds exactly one child and another set otherwise. Within each set the checks run
 * in a fixed order, and later ones overwrite earlier ones, so horizontal states win when both axes
 * are nonzero.
 */
using UnityEngine;

public class PlayerControl : BaseObject 
{
    public bool m_isAlternate;
    public float m_moveSpeed;
    public Animator m_anim;
    public Animator m_animhead;
    /// <summary>
    /// Tracks facing; it starts true and is toggled by Flip.
    /// </summary>
    private bool m_isRight = true;
    /// <summary>
    /// The player eases toward this transform every frame; this script reads it but never moves it.
    /// </summary>
    public Transform m_target;
    
    public KeyControls keycontrol;
    public PlayerActions playeractions;



	void Update () 
    {
        //movement implementation
		Vector3 pos = cachedTransform.position;
        // Lerp covers m_moveSpeed * deltaTime of the remaining gap each frame. For example, a
        // speed of 5 at 60 fps moves about 8% of the way per frame, so the approach slows near the
        // target, and a fraction above 1 is clamped to land on it.
        pos = Vector3.Lerp(pos, m_target.position, m_moveSpeed * Time.deltaTime);
		cachedTransform.position = pos;



        //animation
        if (playeractions.m_pouch.childCount != 1)
        {
            // When the pouch does not hold exactly one child, the carry bools are cleared first so
            // no carry pose remains after the object leaves.
            m_anim.SetBool("CarryBack", false);
            m_anim.SetBool("CarryRight", false);
            m_anim.SetBool("CarryLeft", false);

            //walk back
            if (keycontrol.m_playerInput.yAxis > 0 && keycontrol.m_playerInput.yAxis < 0.8)
            {
                // Walking back needs a yAxis strictly between 0 and 0.8; at exactly 0.8 neither
                // this branch nor the run branch fires, so the previous state stays.
                m_anim.SetBool("Back", true);
                m_anim.SetBool("Face", false);
                m_anim.SetBool("Front", false);
                m_anim.SetBool("Right", false);
                m_anim.SetBool("Left", false);
                m_anim.SetBool("RunBack", false);
                m_anim.SetBool("RunFront", false);
                m_anim.SetBool("RunRight", false);
                m_anim.SetBool("RunLeft", false);
                m_anim.SetBool("CarryIdle", false);

                // The head gets only Back, Face, Right or Left here, so walking and running share
                // a head state.
                m_animhead.SetBool("Back", true);
                m_animhead.SetBool("Face", false);
                m_animhead.SetBool("Right", false);
                m_animhead.SetBool("Left", false);
            }

            //Run back
            if (keycontrol.m_playerInput.yAxis > 0.8)
            {
                // Running back starts above 0.8, so a yAxis of 0.9 sets RunBack while 0.5 sets
                // Back; this cutoff is separate from KeyControls' m_runThreshold.
                m_anim.SetBool("Back", false);
                m_anim.SetBool("Face", false);
                m_anim.SetBool("Front", false);
                m_anim.SetBool("Right", false);
                m_anim.SetBool("Left", false);
                m_anim.SetBool("RunBack", true);
                m_anim.SetBool("RunFront", false);
                m_anim.SetBool("RunRight", false);
                m_anim.SetBool("RunLeft", false);
                m_anim.SetBool("CarryIdle", false);

                m_animhead.SetBool("Back", true);
                m_animhead.SetBool("Face", false);
                m_animhead.SetBool("Right", false);
                m_animhead.SetBool("Left", false);
            }


            //Idle
            if (keycontrol.m_playerInput.yAxis == 0 && keycontrol.m_playerInput.xAxis == 0)
            {
                // Idle needs both axes to be exactly zero; for example, a yAxis of 0.01 still
                // counts as walking back.
                m_anim.SetBool("Face", true);
                m_anim.SetBool("Back", false);
                m_anim.SetBool("Front", false);
                m_anim.SetBool("Right", false);
                m_anim.SetBool("Left", false);
                m_anim.SetBool("RunBack", false);
                m_anim.SetBool("RunFront", false);
                m_anim.SetBool("RunRight", false);
                m_anim.SetBool("RunLeft", false);
                m_anim.SetBool("CarryIdle", false);

                m_animhead.SetBool("Face", true);
                m_animhead.SetBool("Back", false);
                m_animhead.SetBool("Right", false);
                m_animhead.SetBool("Left", false);
            }

            //walk front
            if (keycontrol.m_playerInput.yAxis < 0 && keycontrol.m_playerInput.yAxis > -0.8)
            {
                // Negative y selects the front-facing states, and the head shows Face for both
                // walking and running.
                m_anim.SetBool("Front", true);
                m_anim.SetBool("Face", false);
                m_anim.SetBool("Back", false);
                m_anim.SetBool("Right", false);
                m_anim.SetBool("Left", false);
                m_anim.SetBool("RunBack", false);
                m_anim.SetBool("RunFront", false);
                m_anim.SetBool("RunRight", false);
                m_anim.SetBool("RunLeft", false);
                m_anim.SetBool("CarryIdle", false);

                m_animhead.SetBool("Face", true);
                m_animhead.SetBool("Back", false);
                m_animhead.SetBool("Right", false);
                m_animhead.SetBool("Left", false);
            }

            //Run front
            if (keycontrol.m_playerInput.yAxis < -0.8)
            {
                // Below -0.8 only RunFront is on; at exactly -0.8 the previous state is kept.
                m_anim.SetBool("Back", false);
                m_anim.SetBool("Face", false);
                m_anim.SetBool("Front", false);
                m_anim.SetBool("Right", false);
                m_anim.SetBool("Left", false);
                m_anim.SetBool("RunBack", false);
                m_anim.SetBool("RunFront", true);
                m_anim.SetBool("RunRight", false);
                m_anim.SetBool("RunLeft", false);
                m_anim.SetBool("CarryIdle", false);

                m_animhead.SetBool("Face", true);
                m_animhead.SetBool("Back", false);
                m_animhead.SetBool("Right", false);
                m_animhead.SetBool("Left", false);
            }


            //walk right
            if (keycontrol.m_playerInput.xAxis > 0 && keycontrol.m_playerInput.xAxis < 0.8)
            {
                // The horizontal checks come after the vertical ones and overwrite them, so input
                // (0.5, 0.5) ends in Right, not Back.
                m_anim.SetBool("Right", true);
                m_anim.SetBool("Front", false);
                m_anim.SetBool("Face", false);
                m_anim.SetBool("Back", false);
                m_anim.SetBool("Left", false);
                m_anim.SetBool("RunBack", false);
                m_anim.SetBool("RunFront", false);
                m_anim.SetBool("RunRight", false);
                m_anim.SetBool("RunLeft", false);
                m_anim.SetBool("CarryIdle", false);

                m_animhead.SetBool("Right", true);
                m_animhead.SetBool("Face", false);
                m_animhead.SetBool("Back", false);
                m_animhead.SetBool("Left", false);
            }

            //Run right
            if (keycontrol.m_playerInput.xAxis > 0.8)
            {
                // Running right sets RunRight on the body, while the head uses its plain Right
                // state.
                m_anim.SetBool("Right", false);
                m_anim.SetBool("Front", false);
                m_anim.SetBool("Face", false);
                m_anim.SetBool("Back", false);
                m_anim.SetBool("Left", false);
                m_anim.SetBool("RunBack", false);
                m_anim.SetBool("RunFront", false);
                m_anim.SetBool("RunRight", true);
                m_anim.SetBool("RunLeft", false);
                m_anim.SetBool("CarryIdle", false);

                m_animhead.SetBool("Right", true);
                m_animhead.SetBool("Face", false);
                m_animhead.SetBool("Back", false);
                m_animhead.SetBool("Left", false);
            }

            //walk left
            if (keycontrol.m_playerInput.xAxis < 0 && keycontrol.m_playerInput.xAxis > -0.8)
            {
                // The left side mirrors the right side's thresholds, so an xAxis of -0.5 walks
                // left and -0.9 runs left.
                m_anim.SetBool("Left", true);
                m_anim.SetBool("Right", false);
                m_anim.SetBool("Front", false);
                m_anim.SetBool("Face", false);
                m_anim.SetBool("Back", false);
                m_anim.SetBool("RunBack", false);
                m_anim.SetBool("RunFront", false);
                m_anim.SetBool("RunRight", false);
                m_anim.SetBool("RunLeft", false);
                m_anim.SetBool("CarryIdle", false);

                m_animhead.SetBool("Left", true);
                m_animhead.SetBool("Right", false);
                m_animhead.SetBool("Face", false);
                m_animhead.SetBool("Back", false);
            }

            //Run left
            if (keycontrol.m_playerInput.xAxis < -0.8)
            {
                m_anim.SetBool("Left", false);
                m_anim.SetBool("Right", false);
                m_anim.SetBool("Front", false);
                m_anim.SetBool("Face", false);
                m_anim.SetBool("Back", false);
                m_anim.SetBool("RunBack", false);
                m_anim.SetBool("RunFront", false);
                m_anim.SetBool("RunRight", false);
                m_anim.SetBool("RunLeft", true);
                m_anim.SetBool("CarryIdle", false);

                m_animhead.SetBool("Left", true);
                m_animhead.SetBool("Right", false);
                m_animhead.SetBool("Face", false);
                m_animhead.SetBool("Back", false);
            }
        }



		//for carry animation
		if (playeractions.m_pouch.childCount == 1)
		{
			//walk back carry
			if (keycontrol.m_playerInput.yAxis > 0)
			{
                // Carrying has no run or front states: any positive y gives CarryBack whatever its
                // size, and negative y with zero x matches no branch, so the previous state is
                // kept.
                m_anim.SetBool("CarryBack", true);
                m_anim.SetBool("CarryIdle", false);
                m_anim.SetBool("Left", false);
                m_anim.SetBool("Right", false);
                m_anim.SetBool("Front", false);
                m_anim.SetBool("Face", false);
                m_anim.SetBool("Back", false);
                m_anim.SetBool("RunBack", false);
                m_anim.SetBool("RunFront", false);
                m_anim.SetBool("RunRight", false);
                m_anim.SetBool("RunLeft", false);

                // The head faces away while carrying backward, as it does in the free-handed back
                // states.
                m_animhead.SetBool("Back", true);
                m_animhead.SetBool("Face", false);
                m_animhead.SetBool("Right", false);
                m_animhead.SetBool("Left", false);
			}

			//IdleCarry
			if (keycontrol.m_playerInput.yAxis == 0)
			{
                // Only y is tested, so with y at zero and x nonzero this sets CarryIdle and the
                // horizontal block below replaces it in the same frame.
                m_anim.SetBool("CarryIdle", true);
                m_anim.SetBool("Left", false);
                m_anim.SetBool("Right", false);
                m_anim.SetBool("Front", false);
                m_anim.SetBool("Face", false);
                m_anim.SetBool("Back", false);
                m_anim.SetBool("RunBack", false);
                m_anim.SetBool("RunFront", false);
                m_anim.SetBool("RunRight", false);
                m_anim.SetBool("RunLeft", false);
                m_anim.SetBool("CarryBack", false);
                m_anim.SetBool("CarryRight", false);
                m_anim.SetBool("CarryLeft", false);

                m_animhead.SetBool("Back", false);
                m_animhead.SetBool("Face", true);
                m_animhead.SetBool("Right", false);
                m_animhead.SetBool("Left", false);
			}

			//walk right carry
			if (keycontrol.m_playerInput.xAxis > 0)
			{
                // The horizontal carry checks run last, so diagonal input such as (1, 1) ends in
                // CarryRight rather than CarryBack.
                m_anim.SetBool("CarryRight", true);
                m_anim.SetBool("CarryIdle", false);
                m_anim.SetBool("Left", false);
                m_anim.SetBool("Right", false);
                m_anim.SetBool("Front", false);
                m_anim.SetBool("Face", false);
                m_anim.SetBool("Back", false);
                m_anim.SetBool("RunBack", false);
                m_anim.SetBool("RunFront", false);
                m_anim.SetBool("RunRight", false);
                m_anim.SetBool("RunLeft", false);
                m_anim.SetBool("CarryBack", false);
                m_anim.SetBool("CarryLeft", false);

                m_animhead.SetBool("Right", true);
				m_animhead.SetBool("Face", false);
				m_animhead.SetBool("Back", false);
				m_animhead.SetBool("Left", false);
			}
			
			//walk left carry
			if (keycontrol.m_playerInput.xAxis < 0)
			{
                // Since x has only one sign per frame, at most one of the two horizontal carry
                // blocks runs.
                m_anim.SetBool("CarryLeft", true);
                m_anim.SetBool("CarryRight", false);
                m_anim.SetBool("CarryIdle", false);
                m_anim.SetBool("Left", false);
                m_anim.SetBool("Right", false);
                m_anim.SetBool("Front", false);
                m_anim.SetBool("Face", false);
                m_anim.SetBool("Back", false);
                m_anim.SetBool("RunBack", false);
                m_anim.SetBool("RunFront", false);
                m_anim.SetBool("RunRight", false);
                m_anim.SetBool("RunLeft", false);
                m_anim.SetBool("CarryBack", false);

				m_animhead.SetBool("Right", false);
				m_animhead.SetBool("Face", false);
				m_animhead.SetBool("Back", false);
				m_animhead.SetBool("Left", true);
			}			
		}


    }



    /// <summary>
    /// Mirrors the player by negating the x scale and toggles m_isRight; calling it twice restores
    /// the original scale.
    /// </summary>
    void Flip()
    {
        m_isRight = !m_isRight;
        Vector3 scale = cachedTransform.localScale;
        scale.x *= -1;
        cachedTransform.localScale = scale;
    }
}
