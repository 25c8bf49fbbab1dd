using UnityEngine;

/// <summary>
/// Placeholder behaviour for the name input on character select; Start and Update are empty.
/// </summary>
public class DHCharSelectWindowNameInput : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
