/*
 * Derives Mommy's facing from how her local position changed since the last frame and sets
 * matching bools on a body Animator and a head Animator. The checks run in a fixed order and later
 * ones overwrite earlier ones. For the single directions, sideways movement wins over vertical
 * movement, and the diagonal blocks at the end decide the final state when both axes move.
 */
using UnityEngine;

    public class MommyAnimation : MonoBehaviour
    {
	    public bool m_isDown; 
	    public bool m_isUp; 
	    public bool m_isLeft;
	    public bool m_isRight;
	    public Animator anim;
	    public Animator animhead;
	
	    public Vector3 m_dir;
	    public Vector3 m_prevPos;

	
	    void Start () 
	    {
		    m_prevPos = transform.localPosition;
	    }
	    
	    void Update () 
	    {
		    // Normalizing a zero vector gives zero, so when she stands still no flag is true and
		    // both animators keep their last state.
		    m_dir = Vector3.Normalize(transform.localPosition - m_prevPos);
		
		
		    //flip horizontal				
		    m_isRight = m_dir.x > 0; 
		    m_isLeft = m_dir.x < 0;
					
		    //flip vertical				
		    m_isUp= m_dir.z > 0; 
		    // The z axis serves as screen vertical here, and y motion is ignored.
		    m_isDown = m_dir.z < 0;
		
		    //back to store position
		    m_prevPos = transform.localPosition;


		    // Moving toward positive z shows the Back state on both animators.
		    if (m_isUp)
		    {
			    anim.SetBool("Back", true);
			    anim.SetBool("Walk", false);
			    anim.SetBool("Right", false);
			    anim.SetBool("Left", false);
			    
			    animhead.SetBool("Face", false);
			    animhead.SetBool("Back", true);        
			    animhead.SetBool("Right", false);
			    animhead.SetBool("Left", false);
		    }
		
		
		
		    // Moving toward negative z uses the body's Walk state and the head's Face state.
		    if (m_isDown)
		    {
			    anim.SetBool("Walk", true);
			    anim.SetBool("Back", false);
			    anim.SetBool("Right", false);
			    anim.SetBool("Left", false);
			
			    animhead.SetBool("Face", true);
			    animhead.SetBool("Back", false);
			    animhead.SetBool("Right", false);
			    animhead.SetBool("Left", false);
		    }
		
		
		    // The side checks run after the vertical ones, so when both axes move they first
		    // overwrite the body with Right or Left until the diagonal blocks below.
		    if (m_isRight)
		    {
			    anim.SetBool("Right", true);
			    anim.SetBool("Back", false);
			    anim.SetBool("Walk", false);
			    anim.SetBool("Left", false);
			
			    animhead.SetBool("Right", true);
			    animhead.SetBool("Left", false);
			    animhead.SetBool("Face", false);
			    animhead.SetBool("Back", false);       
		    }
		    
		    if (m_isLeft)
		    {
			    anim.SetBool("Left", true);
			    anim.SetBool("Back", false);
			    anim.SetBool("Walk", false);
			    anim.SetBool("Right", false);		
			
			    animhead.SetBool("Right", false);
			    animhead.SetBool("Left", true);
			    animhead.SetBool("Face", false);
			    animhead.SetBool("Back", false);       
		    }
		    
		    
		    // Diagonal movement away from the camera keeps the body in Back while the head turns
		    // to the side.
		    if (m_isUp && m_isLeft)
		    {
			    anim.SetBool("Back", true);
			    anim.SetBool("Walk", false);
			    anim.SetBool("Right", false);
			    anim.SetBool("Left", false);
			
			    animhead.SetBool("Left", true);
			    animhead.SetBool("Right", false);
			    animhead.SetBool("Face", false);
			    animhead.SetBool("Back", false);
		    }
		
		    if (m_isUp && m_isRight)
		    {
			    anim.SetBool("Back", true);
			    anim.SetBool("Walk", false);
			    anim.SetBool("Right", false);
			    anim.SetBool("Left", false);
			
			    animhead.SetBool("Right", true);
			    animhead.SetBool("Left", false);
			    animhead.SetBool("Face", false);
			    animhead.SetBool("Back", false);
		    }
		
		    // For example, dir (-0.7, 0, -0.7) sets isDown and isLeft, so the body ends in Walk
		    // and the head in Left.
		    if (m_isDown && m_isLeft)
		    {
			    anim.SetBool("Walk", true);
			    anim.SetBool("Back", false);
			    anim.SetBool("Right", false);
			    anim.SetBool("Left", false);
			
			    animhead.SetBool("Face", false);
			    animhead.SetBool("Back", false);
			    animhead.SetBool("Right", false);
			    animhead.SetBool("Left", true);       
		    }
		    
		    if (m_isDown && m_isRight)
		    {
			    anim.SetBool("Walk", true);
			    anim.SetBool("Back", false);
			    anim.SetBool("Right", false);
			    anim.SetBool("Left", false);
			
			    animhead.SetBool("Face", false);
			    animhead.SetBool("Back", false);
			    animhead.SetBool("Right", true);
			    animhead.SetBool("Left", false);       
		    }
	    }
	
	
    }
