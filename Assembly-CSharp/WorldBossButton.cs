/*
 * Holds editor references to a count marker object and its label; its methods leave them
 * unchanged.
 */
using UnityEngine;

public class WorldBossButton : MonoBehaviour
{
    public GameObject acount;
    public UILabel lblCount;

    void Start()
    {
    }

    public void SetCount(int count)
    {
    }
}
