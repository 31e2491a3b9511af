/*
 * Moves this object toward target at speed units per second and stops on it, since MoveTowards
 * never overshoots.
 */
using UnityEngine;

public class GoDown : MonoBehaviour 
{
    public Transform target;
    public float speed;

	void Start () 
    {
	}

    void Update()
    {
        float step = speed * Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, target.position, step);
    }
}
