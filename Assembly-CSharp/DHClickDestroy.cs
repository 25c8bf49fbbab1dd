/*
 * Responds to an NGUI click on its own object by acting on m_Target. The target is destroyed when
 * m_Type is Destroy and deactivated otherwise; nothing happens when no target is set.
 */
using UnityEngine;

/// <summary>
/// 点击
/// </summary>
public class DHClickDestroy : MonoBehaviour {

    public enum Type
    {
        Destroy,
        UnActive,
    }

    public GameObject m_Target;

    public Type m_Type;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        if (m_Target != null)
        {
            if(m_Type == Type.Destroy)
                Destroy(m_Target);
            else
                m_Target.SetActive(false);
        }
    }
}
