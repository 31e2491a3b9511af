/*
 * Stores the component's transform in Awake, or lazily in the getter if it is read first, so
 * subclasses can use cachedTransform.
 */
using UnityEngine;

public class BaseObject : MonoBehaviour
{
	Transform m_cachedTransform;
	
	public Transform cachedTransform
	{
		get
		{
			if( m_cachedTransform == null )
			{
				m_cachedTransform = transform; 
			}
			return m_cachedTransform;
		}
	}



	public virtual void Awake()
	{
		m_cachedTransform = transform;
	}
}
