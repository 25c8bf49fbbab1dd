/*
 * On click, destroys the whole top-level hierarchy that contains this object.
 */
using UnityEngine;

public class QueryWindowBtn : MonoBehaviour
{
    void OnClick()
    {
        Destroy(transform.root.gameObject);
    }
}
