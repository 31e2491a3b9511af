/*
 * Mirrors a view object and a field-of-view object horizontally every frame, according to
 * m_isViewLeft.
 */
using UnityEngine;

public class HeadTurn : MonoBehaviour 
{
    public bool m_isViewLeft; 
    public Transform m_fov; 
    public Transform m_view;

    Vector3 m_baseView;

    void Start()
    {
        m_baseView = m_view.localPosition;
    }



	void Update () 
    {
        FlipView ();
	}



    void FlipView()
    {


        // The view's local position captured in Start is the reference, so repeated flips never
        // accumulate.
        Vector3 t_viewScale = m_baseView;
        t_viewScale.x *= m_isViewLeft? -1 : 1;
        m_view.localPosition = t_viewScale;


        t_viewScale = m_fov.localScale;
        // The fov's x scale is set to plus or minus 1.27 outright rather than multiplied.
        t_viewScale.x = m_isViewLeft? -1.27f : 1.27f;
        m_fov.localScale = t_viewScale;

    }

}
