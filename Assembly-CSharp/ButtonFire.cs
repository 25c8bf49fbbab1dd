/*
 * Keeps at most one fire effect, instantiated from a prefab, as a child centred at unit scale.
 * CreateFire does nothing while one exists. DeleteFire destroys it and clears the reference so it
 * can be created again.
 */
using UnityEngine;

public class ButtonFire : MonoBehaviour
{
    public GameObject firePrefab;

    private GameObject curfire; 

    public bool m_CreateWhenStart;

    void Start()
    {
        if (m_CreateWhenStart)
        {
            CreateFire();
        }
    }

    public void CreateFire()
    {
        if (curfire == null)
        {
            curfire = GameObject.Instantiate(firePrefab) as GameObject;
            curfire.transform.parent = transform;
            curfire.transform.localPosition = Vector3.zero;
            curfire.transform.localScale = UnityEngine.Vector3.one;
        }
    }

    public void DeleteFire()
    {
        if (curfire != null)
        {
            GameObject.Destroy(curfire);
            curfire = null;
        }
    }
}
