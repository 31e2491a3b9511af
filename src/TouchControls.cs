/*
 * Maps touch callbacks onto the shared InputManager's x axis: left writes -1, right writes 1 and
 * release writes 0. Every call returns early while no InputManager instance exists.
 */
using UnityEngine;

public class TouchControls : MonoBehaviour 
{
    void ChangeXAxis(float direction)
    {
        if( InputManager.instance == null )
        {
            return;
        }
		
        InputManager.instance.m_playerInput.xAxis = direction;
    }

	/// <summary>
	/// Apart from the null check, Jump changes no input.
	/// </summary>
	void Jump(bool isPress)
	{
		if(InputManager.instance == null)
			return;
	}

    void MoveLeft()
    {      
        ChangeXAxis(-1);
    }

    void MoveRight()
    {
        ChangeXAxis(1);
    }

    void MoveRelease()
    {
        ChangeXAxis(0);
    }

	void JumpPress()
	{
		Jump(true);
	}

	void JumpRelease()
	{
		Jump(false);
	}
}
