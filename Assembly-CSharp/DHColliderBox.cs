/*
 * Base collider box. Awake caches the BoxCollider, Start finds the DHCharacter under the parent,
 * and Size writes through to the collider once it is cached.
 */
using UnityEngine;

public class DHColliderBox : MonoBehaviour {

    protected DHCharacter character;

    protected BoxCollider   boxCollider;

    private Vector3 m_size = Vector3.zero;

    public Vector3 Size
    {
        get { return m_size; }
        // Setting Size before Awake only stores the value.
        set { m_size = value;
              if(boxCollider != null)
              {
                  boxCollider.size = m_size;
              }
        }
    }

	void Awake()
	{
		if(boxCollider == null)
		{
			boxCollider = GetComponent<BoxCollider>();
		}
	}

	// Use this for initialization
	void Start () {
        character = gameObject.transform.parent.GetComponentInChildren<DHCharacter>();
	}
}
