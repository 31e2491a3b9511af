/*
 * Defines a serializable input snapshot and a scene-wide InputManager that holds one and exposes
 * itself through the static instance.
 */
using UnityEngine;

/// <summary>
/// Serializable lets this snapshot appear and be edited in the Inspector of any component holding
/// it.
/// </summary>
[System.Serializable]
public class PlayerInput 
{
	public bool isAction;
	public bool isRunning;
	public bool isGrab;
	public bool isDrop;
	public bool isCall;
	public float xAxis;
	public float yAxis;
}



public class InputManager : MonoBehaviour 
{
    public PlayerInput m_playerInput;
    static InputManager m_instance;



    public static InputManager instance
    {
        get
        {
            return m_instance;
        }
    }



    void Awake()
    {
        // When Utility.IsSingleton returns false, this instance is not stored as the shared one.
        if (!Utility.IsSingleton<InputManager>(m_instance, gameObject))
        {
            return;
        }
        m_instance = this;
    }
}
